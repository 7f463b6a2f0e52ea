<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="rptbankactrans.aspx.cs" Inherits="Accounts_rptbankactrans" Title="" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script src="../AjaxControls/reportmaster.js" type="text/javascript"></script>
<table width="98%">
    <tr>
        <td style="width: 30%" align="right">
            Bank :
        </td>
        <td style="width: 40%;text-align:left" align="left">
                <div id="id_ddlbank">
                <select id="ddlBank">
                    <option value='0'>-Select One-</option>
                </select>
                </div>
        </td>
    </tr>
    <tr>
        <td style="width: 30%" align="right">
            From Date :
        </td>
        <td style="width: 30%;text-align:left" align="left">
            <span class="fltContainer" id="flt_Main">
                <input type="text" id="txtFromDate" validateit="none" validationGroup="emp" message="Please Enter From Date" name="FromDate" style="border: 1px solid #666666" />
                <img src="../Images/cal.gif" alt="Click Here To Pick Up The Date" onclick="DateTimePicker_Show('txtFromDate', false,'top','EditReports')" /></span>
        </td>
    </tr>
    <tr>
        <td style="width: 30%" align="right">
            To Date :
        </td>
        <td style="width: 30%;text-align:left" align="left">
            <span class="fltContainer" id="flt_Main1">
                <input type="text" id="txtToDate" validateit="none" validationGroup="emp" message="Please Enter To Date" name="ToDate" style="border: 1px solid #666666" />
                <img src="../Images/cal.gif" alt="Click Here To Pick Up The Date" onclick="DateTimePicker_Show('txtToDate', false,'top','EditRep')" /></span>
        </td>
    </tr>
    <tr>
        <td style="width: 30%" align="right">
            Cheque No :
        </td>
        <td style="width: 30%;text-align:left" align="left">
            <input type="text" id="txtChequeNum" name="ChequeNum" validateit='none' validationGroup='cheque' message='Please Enter Cheque No' style="border: 1px solid #666666">
        </td>
    </tr>
    <tr>
        <td style="width: 30%" align="right">
            Chq Dep.Slip No :
        </td>
        <td style="width: 30%;text-align:left" align="left">
            <input type="text" id="txtChqDepSlipNo" name="ChequeNum" validateit='none' validationGroup='slip' message='Please Enter Chq Dep.Slip No' style="border: 1px solid #666666">
        </td>
    </tr>
    <tr>
        <td colspan="2" align="center">
            &nbsp;
        </td>
    </tr>
</table>
</asp:Content>
