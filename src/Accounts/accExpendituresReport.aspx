<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="accExpendituresReport.aspx.cs" Inherits="AccExpendituresReport" Title="Expenditures Report" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="accExpendituresReport.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">EXPENDITURES REPORT</td></tr>
        <tr>
            <td align="center">From <input type="text" id="txtFromDate" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFromDate', this); return false">pick</a>
                To <input type="text" id="txtToDate" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtToDate', this); return false">pick</a>
                Head <asp:DropDownList ID="ddlheads" runat="server"></asp:DropDownList>
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick('<%= ddlheads.ClientID %>')" />
            </td>
        </tr>
        <tr><td align="center"><div id="divreport"></div></td></tr>
    </table>
</asp:Content>
