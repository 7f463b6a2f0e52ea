<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="BankAccounts.aspx.cs" Inherits="Accounts_BankAccounts" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="BankAccounts.js"></script>
   
        <table style="width: 100%;" width="100%" class="gvStyle" id="t1" runat="server">
        <tr>
            <td class="MainHead">
                <span>BANK ACCOUNTS</span></td>
        </tr>
        <tr>
            <td>
                &nbsp;</td>
        </tr>
        <tr>
            <td align="center"><div id="divaccounts"></div></td>
        </tr>
        </table>
      <table id="tblaccountform" style="display:none">
        <tr><td>Acc.No</td><td><input type="text" id="txtaccno" /></td></tr>
        <tr><td>Acc.Holder</td><td><input type="text" id="txtholder" /></td></tr>
        <tr><td>Bank</td><td>
      <asp:DropDownList runat="server" id="ddlbank" ></asp:DropDownList>   
        </td></tr>
        <tr><td>Branch</td><td><input type="text" id="txtbranch" /></td></tr>
        <tr><td>City</td><td><input type="text" id="txtcity" /></td></tr>
        <tr><td>Opening Balance</td><td><input type="text" id="txtopbalance" onkeypress="return validate(event)" /></td></tr>
        <tr><td>Opening Date</td><td><input type="text" id="txtopdate" /> <a href="#" onclick="Pop.PopCalendar('txtopdate', this); return false">pick</a> (dd/mm/yyyy)</td></tr>
        <tr><td></td><td><input type="button" id="btnsave" value="Save" onclick="onSaveAccountClick()" />
            <input type="button" value="Cancel" onclick="$('#tblaccountform').hide()" /></td></tr>
      </table>
</asp:Content>
