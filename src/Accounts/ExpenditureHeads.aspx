<%@ Page Title="Untitled Page" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" Inherits="Trnsport_ExpenditureHeads" Codebehind="ExpenditureHeads.aspx.cs" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">

<fieldset >
        <legend align="center" >Revenue Heads</legend>



 
    <div style="height: 400px; overflow:scroll; scrollbar-3dlight-color:#003763;
     scrollbar-arrow-color:#003763; scrollbar-base-color:#FBFBFB; 
     scrollbar-darkshadow-color:#FBFBFB; scrollbar-face-color:#E7E7E7; 
        scrollbar-highlight-color:#E7E7E7; scrollbar-shadow-color:#003763;">
        <asp:GridView ID="gdTransportFees" runat="server" CellPadding="4" 
            ForeColor="Black" Width="100%" AutoGenerateColumns="False" 
            DataSourceID="SqlDataSource1" DataKeyNames="RevID">
            <Columns>
                <asp:BoundField DataField="RevenueName" HeaderText="Fee Name" 
                    SortExpression="RevenueName" />
                <asp:BoundField DataField="PrintRevID" HeaderText="Print Id" 
                    SortExpression="PrintRevID" />
                <asp:BoundField DataField="Priority" HeaderText="Priority" 
                    SortExpression="PriorityID" />
                <asp:CheckBoxField DataField="isApplicable" HeaderText="Applicable?" 
                    SortExpression="isApplicable" />
                <asp:CheckBoxField DataField="isChecked" HeaderText="Checked?" 
                    SortExpression="isChecked" />
                <asp:CheckBoxField DataField="isAdmFee" HeaderText="isAdmFee" 
                    SortExpression="isAdmFee" />
                <asp:CheckBoxField DataField="isSaleCol" HeaderText="isSaleCol" 
                    SortExpression="isSaleCol" />
                <asp:CheckBoxField DataField="isTranFee" HeaderText="isTranFee" 
                    SortExpression="isTranFee" />
                <asp:CommandField ShowEditButton="True" />
            </Columns>
            <RowStyle BackColor="#F7F7DE" />
            <FooterStyle BackColor="#CCCC99" />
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
