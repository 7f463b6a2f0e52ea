<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="BankDeposits.aspx.cs" Inherits="Accounts_BankDeposits" Title="Untitled Page" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
<script type="text/javascript" src="BankDeposits.js"></script>
    <table>
        <tr>
            <td>
            </td>
            <td colspan="2">
                <asp:DropDownList ID="ddlAccNos" runat="server">
                </asp:DropDownList>
            </td>
        </tr>
        <tr>
            <td>
            </td>
            <td colspan="2">
                <asp:RadioButton ID="rbcash" runat="server" Checked="True" Text="Cash" GroupName="Mode" ValidationGroup="Cash" />
                <asp:RadioButton ID="rbcheque" runat="server" Text="Cheque/DD" GroupName="Mode" ValidationGroup="Chq" />
                <!--<asp:RadioButton ID="rbdd" runat="server" Text="DD" GroupName="Mode" />-->
            </td>
        </tr>
        <tr id="trCA">
            <td>
            </td>
            <td colspan="2">
                <asp:TextBox ID="txtamount" runat="server"></asp:TextBox><asp:CustomValidator ID="cvAmount" runat="server" ClientValidationFunction="ValidateAmount"
                    ControlToValidate="txtamount" Display="Dynamic" ErrorMessage="Amount not entered " SetFocusOnError="True"
                    ValidateEmptyText="True"></asp:CustomValidator>
            </td>
        </tr>
        <tr id="trCHDD">
            <td>
            </td>
            <td colspan="2">
                <asp:UpdatePanel ID="updGrid" runat="server">
                    <ContentTemplate>
                        <asp:CustomValidator ID="cvCHDD" runat="server" ClientValidationFunction="ValidateCHDD"
                            Display="Dynamic" ErrorMessage="No Cheques selected" ValidationGroup="Chq"></asp:CustomValidator>
                        <asp:GridView ID="gvChOrDD" runat="server" AutoGenerateColumns="False" DataSourceID="sds"
                            EmptyDataText="<span id='chqscleared'>All Cheques already entered</span>" CellPadding="4"
                            ForeColor="#333333" GridLines="None" AllowPaging="True" PageSize="5" OnPageIndexChanging="gvChOrDD_PageIndexChanging">
                            <Columns>
                                <asp:TemplateField HeaderText="">
                                    <ItemTemplate>
                                        <asp:CheckBox ID="cbchk" runat="server" name="cbchk" ToolTip='<%# Bind("slno") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="DDorChequeNo" HeaderText="Chq/DD No" />
                                <asp:BoundField DataField="Amount" HeaderText="Amount">
                                    <ItemStyle HorizontalAlign="Right" />
                                    <HeaderStyle HorizontalAlign="Right" />
                                </asp:BoundField>
                                <asp:BoundField DataField="DDorChequeDate" DataFormatString="{0:dd-MM-yyyy}" HeaderText="Date" />
                            </Columns>
                            <RowStyle BackColor="#EFF3FB" />
                            <HeaderStyle BackColor="#7C9FD7" Font-Bold="True" ForeColor="White" />
                            <AlternatingRowStyle BackColor="White" />
                        </asp:GridView>
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:SqlDataSource ID="sds" runat="server" ProviderName="Npgsql" SelectCommand="select DDorChequeNo, amount, DDorChequeDate, slno from tblAccReceipts where PaymentMethod<>'CA' and SLNo not in (select isnull(recid,0) from tblBankDeposits)"
                    ConnectionString="<%$ ConnectionStrings:CAPCon %>"></asp:SqlDataSource>
            </td>
        </tr>
        <tr>
            <td>
            </td>
            <td colspan="2">
                <input id="txtDDate" runat="server" style="width: 75px;" tabindex="-1" type="text" readonly="readonly" name="txtDDate" /><a onclick="if(self.Pop)Pop.PopCalendar(<%= txtDDate.ClientID %>, this);" href="javascript:void(0)">pick</a>
            </td>
        </tr>
        <tr>
            <td>
            </td>
            <td colspan="2">
                <asp:TextBox ID="txtNarration" runat="server" TextMode="MultiLine"></asp:TextBox>
            </td>
        </tr>
        <tr>
            <td colspan="3" align="center">
                <asp:Label ID="lblmsg" runat="server"></asp:Label>
            </td>
        </tr>
        <tr>
            <td>
            </td>
            <td colspan="2">
                <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="buttonStyle" OnClick="btnSubmit_Click" />
            </td>
        </tr>
    </table>
</asp:Content>
