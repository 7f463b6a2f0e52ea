<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="budgetamountsmaster.aspx.cs" Inherits="Accounts_budgetamountsmaster" Title="Untitled Page" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script type="text/javascript" src="../Accounts/budgetamountsmaster.js"></script>
    <table  width="100%" align="center" class="ContentTable" cellspacing="2">
        <tr class="MainHead">
            <td>BUDGET AMOUNTS</td>
        </tr>
        <tr>
            <td height="5px"></td>
        </tr>
        <tr>
            <td align="center">Year :
                 <asp:DropDownList ID="ddlYear" runat="server"></asp:DropDownList>
            </td>
        </tr>
        <tr>
        <td height="10px"></td>
        </tr>
        <tr>
            <td>
                <div id="divBudgetDetails">
                </div>
            </td>
        </tr>
    </table>
</asp:Content>
