<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="finemaster.aspx.cs" Inherits="Accounts_finemaster" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script src="../AjaxControls/finemaster.js" type="text/javascript"></script>
    <table width="100%" align="center" class="ContentTable" cellspacing="2">
        <tr class="MainHead">
            <td>FINE TYPES</td>
        </tr>
        <tr>
            <td align="center"><div id="divFineTypes"></div></td>
        </tr>
        <tr>
            <td align="center">Fine Type :
                <input type="text" id="txtFineType" maxlength="100" />
                <input type="button" value="New" class="buttonStyle" onclick="_onNewClick()" />
                <input type="button" value="Save" class="buttonStyle" onclick="_onSaveClick()" />
            </td>
        </tr>
    </table>
</asp:Content>
