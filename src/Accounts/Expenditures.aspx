<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Expenditures.aspx.cs" Inherits="Accounts_Expenditures" Title="Expenditures" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="CapPlaceHolder">
<script type="text/javascript" src="Expenditures.js"></script>
    <table class="gvStyle" width="100%">
        <tr>
            <td class="MainHead">EXPENDITURE VOUCHER</td>
        </tr>
        <tr>
            <td>
                <table id="tblExpenditureForm">
                    <tr><td>Head</td><td><asp:DropDownList ID="ddlExpHead" runat="server"></asp:DropDownList></td></tr>
                    <tr><td>Amount</td><td><input type="text" id="txtAmount" onkeypress="return validate(event)" /></td></tr>
                    <tr><td>Date</td><td><input type="text" id="txtDate" readonly="readonly" style="width:80px" /> <a href="#" onclick="Pop.PopCalendar('txtDate', this); return false">pick</a></td></tr>
                    <tr><td>Pay Method</td><td><select id="ddlPayMethod" onchange="onPayMethodChange()"><option value="CA">Cash</option><option value="CH">Cheque</option><option value="DD">DD</option></select></td></tr>
                    <tr class="trBankDetails"><td>Account</td><td><select id="drpBank" runat="server"></select></td></tr>
                    <tr class="trBankDetails"><td>DD/Cheque No</td><td><input type="text" id="txtDDNo" /></td></tr>
                    <tr class="trBankDetails"><td>Branch</td><td><input type="text" id="txtBranch" /></td></tr>
                    <tr class="trBankDetails"><td>DD Date</td><td><input type="text" id="txtDDDate" readonly="readonly" style="width:80px" /> <a href="#" onclick="Pop.PopCalendar('txtDDDate', this); return false">pick</a></td></tr>
                    <tr><td>Narration</td><td><textarea id="txtNarration" rows="2" cols="40"></textarea></td></tr>
                    <tr><td>Paid To</td><td><input type="text" id="txtPaidTo" /></td></tr>
                    <tr><td></td><td><input type="button" id="btnSave" value="Save" class="buttonStyle" onclick="onSaveExpenditureClick()" /></td></tr>
                </table>
                <div id="divMessage"></div>
                <div id="divVoucher"></div>
                <input type="button" id="btnPrint" value="Print" class="buttonStyle" style="display:none" onclick="PrintReport()" />
            </td>
        </tr>
    </table>
</asp:Content>
