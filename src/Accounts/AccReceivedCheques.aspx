<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true"
    CodeBehind="AccReceivedCheques.aspx.cs" Inherits="Accounts_AccReceivedCheques" Title="Untitled Page" %>
    
    
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">

    <script type="text/javascript" src="../Accounts/AccReceivedCheques.js"></script>
    <asp:UpdatePanel ID="updGv" runat="server">
        <ContentTemplate>
            <table width="100%" align="center">
                <tr>
                    <td>
                        <asp:GridView ID="gv" runat="server" AutoGenerateColumns="False" DataSourceID="sds"
                            AllowPaging="True" 
                            PageSize="5" Width="100%" DataKeyNames="CheqId" onrowdatabound="gv_RowDataBound" 
                            CssClass="gvStyle" onpageindexchanging="gv_PageIndexChanging">
                            <Columns>
                                <asp:TemplateField>
                                    <ItemTemplate>
                                        <asp:CheckBox ID="cb" runat="server" ToolTip='<%#Eval("CheqId") %>' />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="ChequeType" HeaderText="TYPE" SortExpression="ChequeType" />
                                <asp:BoundField DataField="ChequeDate" HeaderText="CHEQUE DATE" SortExpression="ChequeDate"
                                    DataFormatString="{0:dd-MM-yyyy}" />
                                <asp:BoundField DataField="ChequeNumber" HeaderText="CHEQUE NO" SortExpression="ChequeNumber" />
                                <asp:TemplateField HeaderText="BANK">
                                    <ItemTemplate>
                                        <asp:DropDownList ID="ddl" runat="server" ToolTip='<%#Eval("BankName") %>'>
                                            <asp:ListItem Text="--Select Bank--"></asp:ListItem>
                                            <asp:ListItem Text="SBI"></asp:ListItem>
                                            <asp:ListItem Text="HYDERABAD SBH"></asp:ListItem>
                                            <asp:ListItem Text="VISAKAHAPATNAM SBH"></asp:ListItem>
                                            <asp:ListItem Text="TEJGAON SBG"></asp:ListItem>
                                            <asp:ListItem Text="GANDHINAGAR SBSB"></asp:ListItem>
                                            <asp:ListItem Text="NGO COLONY SCOBS"></asp:ListItem>
                                            <asp:ListItem Text="CANARA"></asp:ListItem>
                                            <asp:ListItem Text="INDIAN KOTAK MAHINDRA BANK LTD"></asp:ListItem>
                                            <asp:ListItem Text="STATE BANK OF HYDERABAD - SAGAR"></asp:ListItem>
                                            
                                        </asp:DropDownList>
                                        <asp:TextBox ID="tb" runat="server" Text=""></asp:TextBox>
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:BoundField DataField="CompanyName" HeaderText="PARTY NAME" SortExpression="CompanyName" />
                                <asp:BoundField DataField="ChequeAmount" HeaderText="CHEQUE AMOUNT" SortExpression="ChequeAmount" ItemStyle-HorizontalAlign="Right" />
                                <asp:BoundField DataField="Narration" HeaderText="NARRATION" SortExpression="Narration" />
                            </Columns>
                        </asp:GridView>
                    </td>
                </tr>
                <tr>
                    <td align="center">
                        <asp:Button ID="btn" runat="server" Text="Save" CssClass="buttonstyle" 
                            onclick="btn_Click" /> &nbsp; &nbsp;
                        
                    </td>
                </tr>
                <tr>
                  <td align="center">
                    <asp:Label CssClass="error" ID="lblmsg" runat="server"></asp:Label>
                  </td>    
                </tr>
                 

            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:SqlDataSource ID="sds" runat="server" ConnectionString="<%$ ConnectionStrings:MyConnectionString %>" ProviderName="Npgsql"
        SelectCommand="SELECT CheqId, ChequeType, ChequeDate, ChequeNumber, BankName, CompanyName, ChequeAmount,Narration FROM AccReceivedCheques where CheqStatus='NotCleared'">
    </asp:SqlDataSource>
</asp:Content>
