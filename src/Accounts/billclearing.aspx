<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="billclearing.aspx.cs" Inherits="billclearing" Title="Bill Clearing" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="billclearing.js"></script>
    <table width="100%" cellspacing="3" cellpadding="0" border="0">
        <tr class="MainHead"><td align="center">BILL CLEARING</td></tr>
        <tr>
            <td align="center">Bill Type
                <select id="ddlBillType" onchange="onBillTypeChange()">
                    <option value="S">General Stores</option>
                    <option value="D">Department Stores</option>
                    <option value="C">Consumables</option>
                    <option value="L">Library</option>
                    <option value="T">Transport</option>
                </select>
                <span id="spnDepartment">Department <asp:DropDownList ID="ddlDepartment" runat="server"></asp:DropDownList></span>
                <input type="button" id="btnShow" value="Show" class="buttonStyle" onclick="onShowClick()" />
            </td>
        </tr>
        <tr><td align="center"><div id="divBills"></div></td></tr>
        <tr id="trsubmit">
            <td align="center">Pay By
                <select id="ddlPayMethod" onchange="onPayMethodChange()">
                    <option value="CA">Cash</option>
                    <option value="CH">Cheque</option>
                    <option value="DD">DD</option>
                </select>
                <span id="spnBankDetails">
                    Bank <select id="drpBank" runat="server"></select>
                    Cheque/DD No <input type="text" id="txtDDNo" maxlength="20" style="width:90px" />
                    Branch <input type="text" id="txtBranch" maxlength="100" style="width:110px" />
                    DD Date <input type="text" id="txtDDDate" readonly="readonly" style="width:90px" />
                    <a href="#" onclick="Pop.PopCalendar('txtDDDate', this); return false">pick</a>
                </span>
                <input type="button" id="btnSubmit" value="Submit" class="buttonStyle" onclick="onSubmitClick()" />
                <input type="button" id="btnClear" value="Clear Bill" class="buttonStyle" onclick="onClearClick()" title="Pays the ticked bill's whole balance in cash" />
            </td>
        </tr>
        <tr><td align="center"><span id="spnMessage" style="color:Red"></span></td></tr>
    </table>
</asp:Content>
