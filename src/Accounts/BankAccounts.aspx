<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeFile="BankAccounts.aspx.cs" Inherits="Accounts_BankAccounts" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
   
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
      <asp:DropDownList runat="server" id="ddlbank" ></asp:DropDownList>   
</asp:Content>
