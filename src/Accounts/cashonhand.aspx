<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="cashonhand.aspx.cs" Inherits="Accounts_cashonhand" Title="Cash on Hand" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="cashonhand.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">CASH ON HAND</td></tr>
        <tr><td align="center"><div id="divCashOnHand"></div></td></tr>
    </table>
</asp:Content>
