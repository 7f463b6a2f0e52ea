<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="finesreport.aspx.cs" Inherits="Accounts_finesreport" Title="Fines Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="finesreport.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">ATTENDANCE FINES PAID</td></tr>
        <tr>
            <td align="center">From <input type="text" id="txtFromDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFromDate', this); return false">pick</a>
                To <input type="text" id="txtToDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtToDate', this); return false">pick</a>
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divReport"></div></td></tr>
    </table>
</asp:Content>
