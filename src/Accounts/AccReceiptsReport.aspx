<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="AccReceiptsReport.aspx.cs" Inherits="AccReceiptsReport" Title="Receipts Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="AccReceiptsReport.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">RECEIPTS REPORT</td></tr>
        <tr>
            <td align="center">From <input type="text" id="txtFromDate" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFromDate', this); return false">pick</a>
                To <input type="text" id="txtToDate" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtToDate', this); return false">pick</a>
                Head <select id="ddlHead"><option value="">All</option></select>
                Course <select id="ddlCourse"><option value="0">All</option></select>
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divReport"></div></td></tr>
    </table>
</asp:Content>
