<%@ Page Title="Revenue Heads" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true"  Inherits="Accounts_RevenueHeads" EnableSessionState="True" Codebehind="RevenueHeads.aspx.cs" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">

    <fieldset  class="StdTableBackColor" 
        style="border: 1 solid #003763; width: 50%; text-align: center;">
        <legend  align="center" style="font-weight: bold">Revenue Heads</legend>

        <div style="height: 400px; overflow:scroll; scrollbar-3dlight-color:#003763;
         scrollbar-arrow-color:#003763; scrollbar-base-color:#FBFBFB; 
         scrollbar-darkshadow-color:#FBFBFB; scrollbar-face-color:#E7E7E7; 
            scrollbar-highlight-color:#E7E7E7; scrollbar-shadow-color:#003763;">

            <asp:GridView ID="gdTransportFees" runat="server" CellPadding="3" 
                Width="100%" CssClass="StdTableBackColor" ForeColor="Black" 
                AutoGenerateColumns="False" DataSourceID="SqlDataSource1" 
                DataKeyNames="RevID" onrowupdating="gdTransportFees_RowUpdating" 
                onrowupdated="gdTransportFees_RowUpdated" 
                onrowediting="gdTransportFees_RowEditing" 
                onrowcancelingedit="gdTransportFees_RowCancelingEdit">
                <Columns>
                    <asp:CommandField ShowEditButton="True" />
                    <asp:BoundField DataField="RevenueName" HeaderText="Fee Name" 
                        SortExpression="RevenueName" />
                    <asp:BoundField DataField="PrintRevID" HeaderText="Print Id" 
                        SortExpression="PrintRevID" />
                    <asp:TemplateField HeaderText="Priority" SortExpression="PriorityID">
                        <EditItemTemplate>
                            <asp:TextBox ID="TextBox1" runat="server" 
                                Text='<%# Bind("Priority") %>'></asp:TextBox>
                        </EditItemTemplate>
                        <ItemTemplate>
                            <asp:Label ID="Label1" runat="server" Text='<%# Bind("Priority") %>'></asp:Label>
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:CheckBoxField DataField="isApplicable" HeaderText="Applicable?" 
                        SortExpression="isApplicable">
                        <ItemStyle HorizontalAlign="Center" />
                    </asp:CheckBoxField>
                    <asp:CheckBoxField DataField="isChecked" HeaderText="Checked?" 
                        SortExpression="isChecked">
                        <ItemStyle HorizontalAlign="Center" />
                    </asp:CheckBoxField>
                    <asp:CheckBoxField DataField="isAdmFee" HeaderText="isAdmFee" 
                        SortExpression="isAdmFee">
                        <ItemStyle HorizontalAlign="Center" />
                    </asp:CheckBoxField>
                    <asp:CheckBoxField DataField="isSaleCol" HeaderText="isSaleCol" 
                        SortExpression="isSaleCol">
                        <ItemStyle HorizontalAlign="Center" />
                    </asp:CheckBoxField>
                    <asp:CheckBoxField DataField="isTranFee" HeaderText="isTranFee" 
                        SortExpression="isTranFee">
                        <ItemStyle HorizontalAlign="Center" />
                    </asp:CheckBoxField>
                </Columns>
                <FooterStyle BackColor="#CCCC99" />
                <HeaderStyle BackColor="#003763" Font-Bold="True" ForeColor="White" />
                <RowStyle BackColor="#F7F7DE" />
            </asp:GridView>
            <asp:SqlDataSource ID="SqlDataSource1" runat="server" 
                ConnectionString="<%$ ConnectionStrings:CAPConnectionString %>" 
                SelectCommand="SP_GetRevenueHeads" SelectCommandType="StoredProcedure">
                <UpdateParameters>
                    <asp:Parameter Name="RevId" Type="Int32" />
                    <asp:Parameter Name="Priority" Type="Int32" />
                    <asp:Parameter Name="IsApplicable" Type="Boolean" />
                    <asp:Parameter Name="IsChecked" Type="Boolean" />
                </UpdateParameters>
            </asp:SqlDataSource>
        </div>
    </fieldset>
</asp:Content>
