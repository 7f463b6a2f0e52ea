<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="finereceipt.aspx.cs" Inherits="Accounts_finereceipt" Title="Fine Receipt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="finereceipt.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">ATTENDANCE FINE RECEIPT</td></tr>
        <tr>
            <td align="center">Roll.No <input type="text" id="txtRollNo" maxlength="20" onkeypress="validateNlock(event)" />
                Pay Date <input type="text" id="txtPayDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtPayDate', this); return false">pick</a>
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divFines"></div></td></tr>
    </table>
</asp:Content>
