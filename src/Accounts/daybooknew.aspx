<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="daybooknew.aspx.cs" Inherits="Accounts_daybooknew" Title="Day Book" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="daybooknew.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">DAY BOOK BETWEEN DATES</td></tr>
        <tr>
            <td align="center">From <input type="text" id="txtFromDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFromDate', this); return false">pick</a>
                To <input type="text" id="txtToDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtToDate', this); return false">pick</a>
                <input type="checkbox" id="chkNarration" /><label for="chkNarration">With narration</label>
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="onShowDayBookClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divdaybook"></div></td></tr>
    </table>
</asp:Content>
