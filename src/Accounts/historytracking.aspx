<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="historytracking.aspx.cs" Inherits="Accounts_historytracking" Title="History Tracking" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="historytracking.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">HISTORY TRACKING</td></tr>
        <tr>
            <td align="center">
                <select id="ddlType"><option value="R">Receipts</option><option value="E">Expenditures</option></select>
                From <input type="text" id="txtFromDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFromDate', this); return false">pick</a>
                To <input type="text" id="txtToDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtToDate', this); return false">pick</a>
                <input type="button" id="btnByTransaction" value="By Transaction" class="buttonStyle" onclick="_onShowClick(false)" />
                <input type="button" id="btnByEmployee" value="By Employee" class="buttonStyle" onclick="_onShowClick(true)" />
            </td>
        </tr>
        <tr><td align="center"><div id="divHistory"></div></td></tr>
    </table>
</asp:Content>
