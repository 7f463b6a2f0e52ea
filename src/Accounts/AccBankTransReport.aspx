<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" 
    CodeBehind="AccBankTransReport.aspx.cs" Inherits="Accounts_BankTransReport" title="Daily Bank Report" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
    <!--calendar start here-->
<link href="../Calendar/date-picker/date-picker.css" rel="stylesheet" />    
<script type="text/javascript" src="../Calendar/date-picker/JAttachCal.js"></script>
<script src="../Calendar/date-picker/jquery.min.js"></script>
<script src="../Calendar/date-picker/date-picker.min.js"></script>
<script src="../Calendar/date-picker/main.js"></script> 
<style type="text/css">
.style1
{
    width: 147%;
}
</style>

            <table class="gvStyle" width="60%">
                    <tr>
                    <td  class="MainHead" >
                      Daily Bank Report
                    </td>
                    </tr>
             <tr>
             <td>
              
                    <table width="100%">
                        <tr>
                            <td>
                                From Date
                            </td>
                            <td class="style1">
                                <div class="form-group">					
                                <div class='input-group date' id='datetimepicker1'  >
					          
                                           <input type="text" runat="server" id="txtFromDate" class="datepicker" />
                                      <span class="input-group-addon cal-icon">
							            <span class="fa fa-calendar"></span>
						          </span>
                              
					        </div>
				        </div>
                            </td>
                            
                            <td class="style1">
                                To Date
                            </td>
                            <td  class="style1">
                              <div class="form-group">					
                                <div class='input-group date' id='datetimepicker2'  >
					          
                                            <input type="text" runat="server" id="txtToDate" class="datepicker" />
                                      <span class="input-group-addon cal-icon">
							            <span class="fa fa-calendar"></span>
						          </span>
                              
					        </div>
				        </div>  
                             
                            </td>
                            <td class="style1">
                                <asp:CustomValidator ID="cvToDate" runat="server" ControlToValidate="txtToDate"
                                    Display="Dynamic" ErrorMessage="*"></asp:CustomValidator>
                            </td>
                            <td class="style1">
                                Type
                            </td>
                            <td class="style1">
                                <asp:DropDownList ID="ddlheads" runat="server" 
                                    >
                                    <asp:ListItem Text="All" Value="-1"></asp:ListItem>
                                    <asp:ListItem>Debits</asp:ListItem>
                                    <asp:ListItem>Credits</asp:ListItem>
                                </asp:DropDownList>
                            </td>
                            <td class="style1">
                                AccNo
                            </td>
                            <td class="style1">
                                &nbsp;<asp:DropDownList ID="ddlaccnos" runat="server">
                                </asp:DropDownList>
                            </td>
                            <td>
                                <asp:Button ID="btnShow" runat="server" Text=" Show " OnClick="btnShow_Click" 
                                    CssClass="buttonStyle" />
                            </td>
                        </tr>
                    </table>
               
                </td>
            </tr>
            <tr>
                <td>
                    <asp:GridView 
                        ID="gvResults" runat="server" PageSize="25" 
                        HeaderStyle-CssClass="gvHeader" RowStyle-CssClass="gvRow" AllowPaging="false" 
                        AllowSorting="false" AutoGenerateColumns="false" 
                        AlternatingRowStyle-CssClass="gvAlternateRow" onrowdatabound="gvResults_RowDataBound" 
                        DataSourceID="sds" EmptyDataText="No records found" ShowFooter="true" 
                        ondatabound="gvResults_DataBound">
                        <Columns>
                            <asp:BoundField DataField="RecId" HeaderText="RecId" Visible="False" />
                            <asp:BoundField DataField="AccNo" HeaderText="AccNo" />
                            <asp:BoundField DataField="VchrDate" HeaderText="Date" SortExpression="Date" 
                                DataFormatString="{0:dd/MM/yyyy}" />
                            <asp:BoundField DataField="VchrNo" HeaderText="VchrNo" />
                            <asp:BoundField DataField="Credit" HeaderText="Credit">
                                <FooterStyle HorizontalAlign="Right" />
                                <ItemStyle HorizontalAlign="Right" />
                            </asp:BoundField>
                            <asp:BoundField DataField="Debit" HeaderText="Debit">
                                <FooterStyle HorizontalAlign="Right" />
                                <ItemStyle HorizontalAlign="Right" />
                            </asp:BoundField>
                            <asp:BoundField DataField="Particulars" HeaderText="Particulars" />
                            <asp:TemplateField HeaderText="ReceivedBy">
                                <ItemTemplate>
                                    <asp:Label ID="lblReceivedBy" runat="server" Text='<%# Eval("PaidBy") %>'></asp:Label>
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                        <HeaderStyle CssClass="gvHeader" />
                        <RowStyle CssClass="gvRow" />
                        <AlternatingRowStyle CssClass="gvAlternateRow" />
                    </asp:GridView>
                    <asp:SqlDataSource ID="sds" runat="server" ProviderName="Npgsql" 
                        ConnectionString="<%$ ConnectionStrings:CAPCon %>" 
                        SelectCommand="uspDailyBankReport" SelectCommandType="StoredProcedure">
                        <SelectParameters>
                            <asp:ControlParameter ControlID="txtFromDate" Name="fromDate" PropertyName="Value" Type="DateTime" />
                            <asp:ControlParameter ControlID="txtToDate" Name="toDate" PropertyName="Value" Type="DateTime" />
                            <asp:ControlParameter ControlID="ddlheads" Name="head" PropertyName="SelectedItem.Text" />
                            <asp:ControlParameter ControlID="ddlaccnos" Name="accno" 
                                PropertyName="SelectedValue" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    
                </td>
            </tr>
        </table>
    
</asp:Content>
