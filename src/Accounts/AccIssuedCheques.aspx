<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" Debug="true" 
          CodeBehind="AccIssuedCheques.aspx.cs" Inherits="AccIssuedCheques" Title="AccIssuedCheques" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">

    <table class="gvStyle" width="100%">
      <tr>
            <td class="MainHead">
                ISSUED CHEQUES</td>
        </tr>
        <tr>
            <td>
                <asp:GridView ID="gv" Runat="server" EmptyDataText="No cheques pending" 
                    DataSourceID="sds" AutoGenerateColumns="False" CellPadding="4" 
                    ForeColor="#333333" GridLines="None">
                    <Columns>
                    
                        <asp:TemplateField HeaderText="RecId" Visible="false">
                                              <ItemTemplate> 
                                <asp:Label ID="lblrecid" runat="server" Text='<%#Bind("ExpId") %>'></asp:Label>                                    
                            </ItemTemplate> 
                        </asp:TemplateField> 
                        
                        
                        <asp:BoundField DataField="ChqNo" HeaderText="ChqNo" 
                            ReadOnly="true" />

                        
                        <asp:BoundField DataField="Amount" HeaderText="Amount" ReadOnly="true" />
                        
                        
                        <asp:BoundField DataField="PaidTo" HeaderText="Paid To" ReadOnly="true" />
                        
                        <asp:TemplateField HeaderText="Encashed"> 
                              <ItemTemplate> 
                                <asp:CheckBox ID="cbe" runat="server" 
                                      Checked='<%#Bind("Encashed")%>' 
                                      ToolTip='<%#Bind("ExpId") %>'/>                                    
                            </ItemTemplate> 
                        </asp:TemplateField> 
                        
                        
                    </Columns>
                    <RowStyle BackColor="#EFF3FB" Font-Names="Verdana" Font-Size="12px"/>
                    <HeaderStyle BackColor="#507CD1" Font-Bold="True" ForeColor="White" 
                        Font-Names="Verdana" Font-Size="12px"/>
                    <AlternatingRowStyle BackColor="White" Font-Names="Verdana" 
                        Font-Size="12px"/>
                </asp:GridView>
            </td>
        </tr>
       <tr>
            <td>
                <asp:SqlDataSource ID="sds" Runat="server" 
                    ConnectionString="<%$ ConnectionStrings:CAPCon %>" ProviderName="Npgsql"
                    SelectCommand="uspGetAccIssuedCheques" DataSourceMode="DataSet" 
                    SelectCommandType="StoredProcedure">
                </asp:SqlDataSource>
                &nbsp;
            </td>
       </tr> 
       <tr>
            <td><asp:Label ID="lblmsg" Runat="server"></asp:Label></td>
       </tr>
       <tr>
            <td>
                <asp:Button ID="btn" Runat="server" Text=" Update " 
                    CssClass="buttonStyle" onclick="btn_Click" />
            </td>
       </tr>
    </table>
    
    
    </asp:Content>
