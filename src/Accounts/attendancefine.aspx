<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="attendancefine.aspx.cs" Inherits="Accounts_attendancefine" Title="Attendance Fines" %>
<%@ Register Src="~/UserControls/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="attendancefine.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">ATTENDANCE FINES</td></tr>
        <tr><td align="center"><uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" /></td></tr>
        <tr>
            <td align="center">Month
                <select id="ddlMonth" onchange="_onCancel()">
                    <option value="0">Month</option>
                    <option value="1">January</option><option value="2">February</option><option value="3">March</option>
                    <option value="4">April</option><option value="5">May</option><option value="6">June</option>
                    <option value="7">July</option><option value="8">August</option><option value="9">September</option>
                    <option value="10">October</option><option value="11">November</option><option value="12">December</option>
                </select>
                Year <asp:DropDownList ID="ddlYear" runat="server" onchange="_onCancel()" />
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divStudents"></div></td></tr>
    </table>
</asp:Content>
