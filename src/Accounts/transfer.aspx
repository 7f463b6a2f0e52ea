<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="transfer.aspx.cs" Inherits="Accounts_transfer" Title="Fee Refund" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="transfer.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">FEE REFUND</td></tr>
        <tr>
            <td align="center">Roll.No <input type="text" id="txtRollNo" maxlength="20" onkeypress="validateNlock(event)" />
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divPayments"></div></td></tr>
    </table>
</asp:Content>
