<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="ProfitNLoss.aspx.cs" Inherits="ProfitNLoss" title="Profit / Loss A/c" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
    <script>
       function VerifyToDate(sender,e)
       {
            var flag1=DateCheckIxdatix('<%=txtToDate.ClientID%>', '', true ); // future date not allowed
            if(flag1==false) { e.IsValid=false; sender.errormessage = sender.innerText = 'To Date cannot be greater than Current Date'; return; }            
            var flag2=CompareDatesIxdatix('<%=txtFromDate.ClientID%>', '<%=txtToDate.ClientID%>', false );
            if(flag2==false) { e.IsValid=false; sender.errormessage = sender.innerText = 'To Date should be greater than From Date'; return; }
       } 
    </script>
    <table style="width: 386px; height: 113px;">
        <tr>
            <td colspan='3'>
                <table style="width: 386px; height: 113px;">
                    <tr>
                        <td align="left">
                            From Date&nbsp;
                            <input id="txtFromDate" readonly="readonly" type="text" runat="server" style="width: 75px" tabindex="-1" /></td>
                            <td align="left">
                                <a onclick="if(self.Pop)Pop.PopCalendar(<%=txtFromDate.ClientID%>,this)"><img border="0" src="../Images/popCalendar.gif" align="middle" /></a></td>
                        <td>
                            To Date&nbsp;
                            <input id="txtToDate" readonly="readonly" type="text" runat="server" style="width: 75px" tabindex="-1" /></td>
                            <td style="width: 100px" align="left">
                                <a onclick="if(self.Pop)Pop.PopCalendar(<%=txtToDate.ClientID%>,this)"><img border="0" src="../Images/popCalendar.gif" align="middle" /></a>&nbsp;&nbsp;
                            <asp:Button ID="btn" runat="server" OnClick="btn_Click" Text="Go" CssClass="buttonStyle" /></td>
        </tr>
        <tr>
            <td colspan='3' align="center">
                     <asp:CustomValidator ID="cvToDate" runat="server" ClientValidationFunction="VerifyToDate"
                                ControlToValidate="txtToDate" ErrorMessage="*" Display="Dynamic"></asp:CustomValidator><br />
                             <% Response.Write(General.ReportHead("Profit Loss statement for date range : " + txtFromDate.Value + "   to   " + txtToDate.Value)); %>
                        </td>
                    </tr>
                    <tr>
                        <td align="center" colspan="3">
                            <asp:Label ID="lblmsg" runat="server" CssClass="reportHeading1"></asp:Label><br />
                            <asp:GridView ID="dvRec" runat="server" DataSourceID="sdsRec" AutoGenerateColumns="False"
                                BorderWidth="0px" OnDataBound="dvRec_DataBound" ShowFooter="True">
                                <RowStyle CssClass="reportData1" />
                                <AlternatingRowStyle CssClass="reportData1" />
                                <HeaderStyle CssClass="reportHeading2" />
                                <Columns>
                                    <asp:BoundField DataField="RevenueHead" HeaderText="RevenueHead">
                                        <HeaderStyle HorizontalAlign="Left" />
                                        <ItemStyle HorizontalAlign="Left" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="TotalAmount" HeaderText="TotalAmount" DataFormatString="{0:##,##,##,###.00}">
                                        <HeaderStyle HorizontalAlign="Right" />
                                        <ItemStyle HorizontalAlign="Right" />
                                    </asp:BoundField>
                                </Columns>
                            </asp:GridView>
                            <asp:SqlDataSource ID="sdsRec" runat="server" SelectCommandType="StoredProcedure" ProviderName="Npgsql"
                                SelectCommand="uspGetRevenues"  ConnectionString="<%$ ConnectionStrings:CAPCon %>">
                                <SelectParameters>
                                    <asp:ControlParameter Name="FromDate" PropertyName="Value" ControlID="txtFromDate" />
                                    <asp:ControlParameter Name="ToDate" PropertyName="Value" ControlID="txtToDate" />
                                </SelectParameters>
                            </asp:SqlDataSource>
                            <asp:GridView ID="dvExp" runat="server" DataSourceID="sdsExp" AutoGenerateColumns="False"
                                BorderWidth="0px" OnDataBound="dvExp_DataBound" ShowFooter="True">
                                        <RowStyle CssClass="reportData1" HorizontalAlign="Right" />
                                        <AlternatingRowStyle CssClass="reportData1" HorizontalAlign="Right" />
                                        <HeaderStyle CssClass="reportHeading1" />
                                        <FooterStyle HorizontalAlign="Right" />
                                <Columns>
                                    <asp:BoundField DataField="ExpenditureHead" HeaderText="ExpenditureHead">
                                        <HeaderStyle HorizontalAlign="Left" />
                                        <ItemStyle HorizontalAlign="Left" />
                                    </asp:BoundField>
                                    <asp:BoundField DataField="TotalAmount" HeaderText="TotalAmount" DataFormatString="{0:##,##,##,###.00}">
                                        <HeaderStyle HorizontalAlign="Right" />
                                        <ItemStyle HorizontalAlign="Right" />
                                    </asp:BoundField>
                                </Columns>
                            </asp:GridView>
                            <asp:SqlDataSource ID="sdsExp" runat="server" SelectCommandType="StoredProcedure" ProviderName="Npgsql"
                                SelectCommand="uspGetExpenditures"
                                ConnectionString="<%$ ConnectionStrings:CAPCon %>">
                                <SelectParameters>
                                    <asp:ControlParameter Name="FromDate" PropertyName="Value" ControlID="txtFromDate" />
                                    <asp:ControlParameter Name="ToDate" PropertyName="Value" ControlID="txtToDate" />
                                </SelectParameters>
                            </asp:SqlDataSource>
                        </td>
                    </tr>
                    <tr>
                        <td align="right">
                            <asp:Label ID="lblLoss" runat="server"></asp:Label></td>
                        <td>
                            &nbsp;</td>
                        <td>
                            <asp:Label ID="lblProfit" runat="server"></asp:Label></td>
                    </tr>
                    <tr>
                        <td align="right">
                            <asp:Label ID="lblGrandTotalR" runat="server"></asp:Label></td>
                        <td>
                            &nbsp;</td>
                        <td>
                            <asp:Label ID="lblGrandTotalE" runat="server"></asp:Label></td>
                    </tr>
                </table>
        </td>
    </tr>
    </table>
</asp:Content>
