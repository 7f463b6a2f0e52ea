<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="BankWithdrawls.aspx.cs" Inherits="Accounts_BankWithdrawls" Title="BankWithdrawls" %>
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">

  <script>
       function ValidateAmount(o,e)
       {
           ResizeIFrame();
           var txtAmt=document.getElementById( '<%= txtamount.ClientID %>');
           e.IsValid = parseFloat(txtAmt.value) > 0;
       }
       function ValidateCHDD(o,e)
       {
           var rbCash=document.getElementById('<%= rbcash.ClientID %>');
           var txtChDD=document.getElementById('<%= txtChDD.ClientID %>');
           e.IsValid = rbCash.checked || txtChDD.value.trim() != "";
       }
       $(function () { if (!document.getElementById('<%= rbcash.ClientID %>').checked) $("#trCHDD").show(); });
  </script>
                <table>
                    <tr>
                        <td class="MainHead" colspan="3">BANK WITHDRAWL</td>
                    </tr>
                    <tr>
                        <td>Account</td>
                        <td colspan="2">
                            <asp:DropDownList ID="ddlAccNos" runat="server"></asp:DropDownList>
                        </td>
                    </tr>
                    <tr>
                        <td>Mode</td>
                        <td colspan="2">
                            <asp:RadioButton ID="rbcash" runat="server" Checked="True" Text="Cash" GroupName="Mode" />
                            <asp:RadioButton ID="rbcheque" runat="server" Text="Cheque / DD" GroupName="Mode" />
                        </td>
                    </tr>
                    <tr>
                        <td>Amount</td>
                        <td colspan="2">
                            <asp:TextBox ID="txtamount" runat="server"></asp:TextBox><asp:CustomValidator ID="cvAmount" runat="server" ClientValidationFunction="ValidateAmount"
                                ControlToValidate="txtamount" ValidateEmptyText="True" Display="Dynamic" ErrorMessage="Amount not entered"></asp:CustomValidator>
                        </td>
                    </tr>
                    <tr id="trCHDD" style="display:none">
                        <td>Cheque/DD No</td>
                        <td colspan="2">
                            <asp:TextBox ID="txtChDD" runat="server"></asp:TextBox><asp:CustomValidator ID="cvCHDD" runat="server" ClientValidationFunction="ValidateCHDD"
                                ControlToValidate="txtChDD" ValidateEmptyText="True" Display="Dynamic" ErrorMessage="Cheque/DD not entered"></asp:CustomValidator>
                        </td>
                    </tr>
                    <tr>
                        <td>Date</td>
                        <td colspan="2">
                            <input id="txtDDate" runat="server" style="width: 75px;" tabindex="-1" type="text" name="txtDDate" /><a onclick="if(self.Pop)Pop.PopCalendar(<%= txtDDate.ClientID %>, this);" href="javascript:void(0)">pick</a> (dd/mm/yyyy)
                        </td>
                    </tr>
                    <tr>
                        <td>Narration</td>
                        <td colspan="2">
                            <asp:TextBox ID="txtNarration" runat="server" TextMode="MultiLine"></asp:TextBox>
                        </td>
                    </tr>
                    <tr>
                        <td colspan="3" align="center" >
                            <asp:Label ID="lblmsg" runat="server"></asp:Label>
                        </td>
                    </tr>
                    <tr>
                        <td>
                        </td>
                        <td colspan="2">
                            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
                        </td>
                    </tr>
                </table>
</asp:Content>
