<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" Trace="false" CodeFile="Receipts.aspx.cs" Inherits="Accounts_Receipts" Title="Receipts" Debug="true" %>

<asp:Content ID="Content1" runat="server" ContentPlaceHolderID="CapPlaceHolder">
    <table class="gvStyle" width="100%">
        <tr>
            <td class="MainHead">
                RECEIPT VOUCHER</td>
        </tr>
        <tr>
            <td>
            Select Bank&nbsp; &nbsp;
               <select id="drpBank" runat="server"></select> 
            </td>
        </tr>
        <tr>
            <td>
            
            
            
                                <div id="content">
                                    <div id="shellpos">
                                        <div id="shellsub">
                                        
                                        </div>
                                    </div>
                                </div>
            
            
            </td>
        </tr>
        <tr>
            <td>
            </td>
        </tr>
        
        
    </table>
</asp:Content>
