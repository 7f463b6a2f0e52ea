<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="balancesheet.aspx.cs" Inherits="balancesheet" Title="Balance Sheet" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">BALANCE SHEET</td></tr>
        <tr><td align="center"><div id="divBalanceSheet" runat="server"></div></td></tr>
    </table>
</asp:Content>
