<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="chequedeposit.aspx.cs" Inherits="Accounts_chequedeposit" Title="" %>
    
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="../Scripts/Ajax.js"></script>
<script language="javascript" type="text/javascript" src="../Scripts/popcalendar.js"></script>

<script type="text/javascript" src="chequedeposit.js"></script>

    <table id="Table1" width="100%" border="0">
        <tr>
            <td align="center">
                <div id="divAmount">
                </div>
            </td>
        </tr>
        <tr>
            <td align="center">
                <div id="divAccounts" style="width: 55%;">
                </div>
            </td>
        </tr>
        <tr>
            <td align="center">
                <div id="divCheques">
                </div>
            </td>
        </tr>
    </table>
</asp:Content>
