<%@ Page Title="Revenue Heads" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true"  Inherits="Accounts_RevenueHeads" EnableSessionState="True" Codebehind="RevenueHeads.aspx.cs" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">

    <fieldset  class="StdTableBackColor" 
        style="border: 1 solid #003763; width: 50%; text-align: center;">
        <legend  align="center" style="font-weight: bold">Revenue Heads</legend>

        <script type="text/javascript" src="RevenueHeads.js"></script>
        <div id="divRevenues" style="height: 400px; overflow:scroll; scrollbar-3dlight-color:#003763;
         scrollbar-arrow-color:#003763; scrollbar-base-color:#FBFBFB; 
         scrollbar-darkshadow-color:#FBFBFB; scrollbar-face-color:#E7E7E7; 
            scrollbar-highlight-color:#E7E7E7; scrollbar-shadow-color:#003763;">
        </div>
        <table id="tblRevenueForm" style="display:none">
            <tr><td align="left">Head Name</td><td align="left"><input type="text" id="txtRevenue" /></td></tr>
            <tr><td align="left">Type</td><td align="left"><select id="ddlHeadType">
                <option value="R">Revenue</option><option value="E">Expenditure</option><option value="B">Both</option></select></td></tr>
            <tr><td align="left">Bank Acc.No</td><td align="left"><select id="ddlAccount"><option value="">-None-</option></select></td></tr>
            <tr><td align="left">Display Order</td><td align="left"><input type="text" id="txtDisplayOrder" onkeypress="return validate(event)" /></td></tr>
            <tr><td></td><td align="left"><input type="button" value="Save" onclick="onSaveRevenueClick()" />
                <input type="button" value="Cancel" onclick="$('#tblRevenueForm').hide()" /></td></tr>
        </table>
    </fieldset>
</asp:Content>
