<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptreceipts.aspx.cs" Inherits="rptreceipts" Title="Daily Receipts" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="rptreceipts.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">DAILY RECEIPTS</td></tr>
        <tr>
            <td align="center">Date <input type="text" id="txtDate" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtDate', this); return false">pick</a>
                <input type="radio" name="rbReport" id="rbReceipts" checked="checked" onclick="_onRBClick(this)" /><label for="rbReceipts">Receipts</label>
                <input type="radio" name="rbReport" id="rbFeeParticulars" onclick="_onRBClick(this)" /><label for="rbFeeParticulars">Fee Particulars</label>
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divReceipts"></div></td></tr>
    </table>
</asp:Content>
