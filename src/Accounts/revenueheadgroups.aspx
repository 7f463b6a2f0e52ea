<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="revenueheadgroups.aspx.cs" Inherits="Accounts_revenueheadgroups" Title="Revenue Head Groups" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="revenueheadgroups.js"></script>
    <table style="width: 60%;">
        <tr><td class="MainHead" colspan="2">REVENUE HEAD GROUPS</td></tr>
        <tr><td>Group</td><td><span id="spnGroups"></span>
            <input type="button" value="New Group" onclick="onNewGroupClick()" /></td></tr>
        <tr><td>Group Id</td><td><input type="text" id="txtGroupId" onkeypress="return validate(event)" /></td></tr>
        <tr><td>Prefix</td><td><input type="text" id="txtPrefix" maxlength="10" /></td></tr>
        <tr><td>Receipt No</td><td><input type="text" id="txtReceiptNo" onkeypress="return validate(event)" /></td></tr>
        <tr><td colspan="2"><div id="divHeads"></div></td></tr>
    </table>
</asp:Content>
