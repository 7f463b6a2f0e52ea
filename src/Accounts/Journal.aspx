<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Journal.aspx.cs" Inherits="journal" Title="Journal" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="CapPlaceHolder">
<script type="text/javascript" src="Journal.js"></script>
    <table class="gvStyle" width="100%">
        <tr>
            <td class="MainHead">JOURNAL</td>
        </tr>
        <tr>
            <td>
                <table id="tblJournalForm">
                    <tr><td>Type</td><td><select id="ddlTransType" onchange="getSpanTxt()"><option value="D">Debit</option><option value="C">Credit</option></select></td></tr>
                    <tr><td><span id="spnName"></span></td><td><input type="text" id="txtName" /></td></tr>
                    <tr><td>Date</td><td><input type="text" id="txtDate" readonly="readonly" style="width:80px" /> <a href="#" onclick="Pop.PopCalendar('txtDate', this); return false">pick</a></td></tr>
                    <tr><td>Amount</td><td><input type="text" id="txtAmount" onkeypress="return validate(event)" /></td></tr>
                    <tr><td>Narration</td><td><textarea id="txtNarration" rows="2" cols="40"></textarea></td></tr>
                    <tr><td></td><td><input type="button" id="btnSave" value="Save" class="buttonStyle" onclick="onSaveJournalClick()" /></td></tr>
                </table>
                <div id="divMessage"></div>
            </td>
        </tr>
    </table>
</asp:Content>
