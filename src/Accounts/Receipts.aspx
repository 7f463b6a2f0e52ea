<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" Trace="false" CodeBehind="Receipts.aspx.cs" Inherits="Accounts_Receipts" Title="Receipts" Debug="true" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="CapPlaceHolder">
<script type="text/javascript" src="Receipts.js"></script>
    <table class="gvStyle" width="100%">
        <tr>
            <td class="MainHead">
                RECEIPT VOUCHER</td>
        </tr>
        <tr>
            <td>
            Select Bank&nbsp; &nbsp;
               <select id="drpBank" runat="server"></select> 
            </td>
        </tr>
        <tr>
            <td>
            
            
            
                                <div id="content">
                                    <div id="shellpos">
                                        <div id="shellsub">
                                        
                                        </div>
                                    </div>
                                </div>
            
            
            </td>
        </tr>
        <tr>
            <td>
                <table id="tblReceiptForm">
                    <tr><td>Date</td><td><input type="text" id="txtDate" readonly="readonly" style="width:80px" /> <a href="#" onclick="Pop.PopCalendar('txtDate', this); return false">pick</a></td></tr>
                    <tr><td>Paid by</td><td><label><input type="radio" name="optReceivedBy" value="S" checked="checked" onclick="onReceivedByClick()" />Student</label>
                        <label><input type="radio" name="optReceivedBy" value="O" onclick="onReceivedByClick()" />Others</label></td></tr>
                    <tr><td><span id="spnReceivedFrom">Roll No</span></td><td><input type="text" id="txtReceivedFrom" /></td></tr>
                    <tr><td>Pay Method</td><td><select id="ddlPayMethod" onchange="onPayMethodChange()"><option value="CA">Cash</option><option value="CH">Cheque</option><option value="DD">DD</option></select></td></tr>
                    <tr class="trBankDetails"><td>DD/Cheque No</td><td><input type="text" id="txtDDNo" /></td></tr>
                    <tr class="trBankDetails"><td>Branch</td><td><input type="text" id="txtBranch" /></td></tr>
                    <tr class="trBankDetails"><td>DD Date</td><td><input type="text" id="txtDDDate" readonly="readonly" style="width:80px" /> <a href="#" onclick="Pop.PopCalendar('txtDDDate', this); return false">pick</a></td></tr>
                    <tr><td>Narration</td><td><textarea id="txtNarration" rows="2" cols="40"></textarea></td></tr>
                    <tr><td></td><td><input type="button" id="btnSave" value="Save" class="buttonStyle" onclick="onSaveReceiptClick()" /></td></tr>
                </table>
                <div id="divMessage"></div>
                <div id="divReceipt"></div>
                <input type="button" id="btnPrint" value="Print" class="buttonStyle" style="display:none" onclick="PrintReport()" />
            </td>
        </tr>
        
        
    </table>
</asp:Content>
