<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="transactions.aspx.cs" Inherits="Accounts_transactions" Title="Transactions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="transactions.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">TRANSACTIONS</td></tr>
        <tr>
            <td align="center">
                <select id="ddlType"><option value="R">Receipts</option><option value="E">Expenditures</option></select>
                From <input type="text" id="txtFromDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtFromDate', this); return false">pick</a>
                To <input type="text" id="txtToDate" readonly="readonly" style="width:90px" />
                <a href="#" onclick="Pop.PopCalendar('txtToDate', this); return false">pick</a>
                Roll.No <input type="text" id="txtRollNo" maxlength="20" style="width:90px" onkeypress="validateNlock(event)" />
                Receipt.No <input type="text" id="txtReceiptNo" maxlength="30" style="width:90px" />
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="_onShowClick()" />
            </td>
        </tr>
        <tr>
            <td align="center">
                <div id="divEdit" style="display:none">
                    <table class="popupTable" cellspacing="0" cellpadding="3" width="60%">
                        <tr class="gvHeaderStyle"><td colspan="2" id="tdEditHead">Edit</td></tr>
                        <tr><td align="right" style="width:35%">Amount</td>
                            <td align="left"><input type="text" id="txtAmount" style="text-align:right" onkeypress="validate(event)" onfocus="selectContent(this)" onblur="validateEmpty(this)" /></td></tr>
                        <tr><td align="right">Date</td>
                            <td align="left"><input type="text" id="txtDate" readonly="readonly" style="width:90px" />
                                <a href="#" onclick="Pop.PopCalendar('txtDate', this); return false">pick</a></td></tr>
                        <tr><td align="right">Payment Method</td>
                            <td align="left"><input type="radio" name="optMethod" value="CA" onclick="_onMethodClick()" />Cash
                                <input type="radio" name="optMethod" value="CH" onclick="_onMethodClick()" />Cheque
                                <input type="radio" name="optMethod" value="DD" onclick="_onMethodClick()" />DD</td></tr>
                        <tr class="trBank"><td align="right">Bank</td><td align="left"><asp:DropDownList ID="ddlBank" runat="server" /></td></tr>
                        <tr class="trBank"><td align="right">DD/Cheque No</td><td align="left"><input type="text" id="txtDDNo" maxlength="30" /></td></tr>
                        <tr class="trBank"><td align="right">Branch</td><td align="left"><input type="text" id="txtBranch" maxlength="100" /></td></tr>
                        <tr class="trBank"><td align="right">DD/Cheque Date</td>
                            <td align="left"><input type="text" id="txtDDDate" readonly="readonly" style="width:90px" />
                                <a href="#" onclick="Pop.PopCalendar('txtDDDate', this); return false">pick</a></td></tr>
                        <tr><td align="right">Narration</td><td align="left"><textarea id="txtNarration" rows="3" style="width:100%"></textarea></td></tr>
                        <tr id="trReason"><td align="right">Reason for the change</td><td align="left"><textarea id="txtReason" rows="2" style="width:100%"></textarea></td></tr>
                        <tr><td colspan="2" align="center">
                            <input type="button" id="btnSave" value="Save" class="buttonStyle" onclick="_onSaveClick()" />
                            <input type="button" value="Cancel" class="buttonStyle" onclick="_onCancelEdit()" /></td></tr>
                    </table>
                </div>
                <div id="divVoucher"></div>
                <div id="divTransactions"></div>
            </td>
        </tr>
    </table>
</asp:Content>
