<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="DayBook.aspx.cs" Inherits="Accounts_DayBook" Title="Day Book" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="DayBook.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">DAY BOOK</td></tr>
        <tr>
            <td align="center">Head <div id="divHeads" runat="server" style="display:inline"></div>
                Report <select id="ddlReportType" onchange="$('#divReport').empty();$('#divDetails').empty();ResizeIFrame()">
                    <option value="D">Day Book</option><option value="P">Profit &amp; Loss</option></select>
            </td>
        </tr>
        <tr>
            <td align="center">From <input type="text" id="txtFromDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFromDate', this); return false">pick</a>
                To <input type="text" id="txtToDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtToDate', this); return false">pick</a> (profit &amp; loss)
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="onShowReportClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divReport"></div></td></tr>
        <tr><td align="center"><div id="divDetails"></div></td></tr>
    </table>
</asp:Content>
