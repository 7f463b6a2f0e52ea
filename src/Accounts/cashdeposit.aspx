<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="cashdeposit.aspx.cs" Inherits="Accounts_cashdeposit" Title="Cash Deposit / Withdrawl" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="cashdeposit.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr><td class="MainHead" align="center"><span id="spnHead" runat="server"></span></td></tr>
        <tr>
            <td align="center">
                <table cellspacing="3" cellpadding="0">
                    <tr><td>Account</td><td><select id="ddlAccount"></select></td></tr>
                    <tr><td>Date</td><td><input type="text" id="txtDate" readonly="readonly" style="width:90px" />
                        <a href="#" onclick="Pop.PopCalendar('txtDate', this); return false">pick</a></td></tr>
                    <tr><td>Amount</td><td><input type="text" id="txtAmount" onkeypress="validate(event)" style="text-align:right" /></td></tr>
                    <tr><td>Narration</td><td><textarea id="txtNarration" rows="2" cols="30"></textarea></td></tr>
                    <tr><td></td><td><input type="button" value="Save" class="buttonStyle" onclick="onSaveClick()" />
                        <input type="button" id="btnDelete" value="Delete" class="buttonStyle" onclick="onDeleteClick()" disabled="disabled" />
                        <input type="button" value="New" class="buttonStyle" onclick="clearForm()" /></td></tr>
                </table>
            </td>
        </tr>
        <tr>
            <td align="center">Search: <select id="ddlSearchAccount"><option value="">All accounts</option></select>
                From <input type="text" id="txtFrom" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFrom', this); return false">pick</a>
                To <input type="text" id="txtTo" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtTo', this); return false">pick</a>
                <input type="button" value="Search" class="buttonStyle" onclick="onSearchClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divResult"></div></td></tr>
    </table>
</asp:Content>
