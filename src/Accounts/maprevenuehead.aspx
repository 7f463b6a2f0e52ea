<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="maprevenuehead.aspx.cs" Inherits="Accounts_maprevenuehead" Title="Map Revenue Heads" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="maprevenuehead.js"></script>
    <div id="divMapHeads"></div>
    <table id="tblMapForm" style="display:none">
        <tr><td>Main Head</td><td>Sub Heads (Ctrl+click to pick several)</td></tr>
        <tr>
            <td valign="top"><asp:ListBox ID="lstMainHead" runat="server" Rows="12"></asp:ListBox></td>
            <td valign="top"><asp:ListBox ID="lstChildHead" runat="server" Rows="12" SelectionMode="Multiple"></asp:ListBox></td>
        </tr>
        <tr><td colspan="2"><input type="button" value="Save" onclick="onSaveMapClick()" />
            <input type="button" value="Cancel" onclick="$('#tblMapForm').hide()" /></td></tr>
    </table>
</asp:Content>
