<%@ Page Title="Untitled Page" Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" Inherits="Trnsport_ExpenditureHeads" Codebehind="ExpenditureHeads.aspx.cs" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">

<fieldset >
        <legend align="center" >Expenditure Heads</legend>



 
    <script type="text/javascript" src="ExpenditureHeads.js"></script>
    <input type="button" value="Add New" onclick="OnNewClick()" />
    <div id="divExpenditures" style="height: 400px; overflow:scroll; scrollbar-3dlight-color:#003763;
     scrollbar-arrow-color:#003763; scrollbar-base-color:#FBFBFB; 
     scrollbar-darkshadow-color:#FBFBFB; scrollbar-face-color:#E7E7E7; 
        scrollbar-highlight-color:#E7E7E7; scrollbar-shadow-color:#003763;">
    </div>
    <table id="tblExpenditureForm" style="display:none">
        <tr><td>Expenditure Name</td><td><input type="text" id="txtExpenditure" /></td></tr>
        <tr><td></td><td><input type="button" value="Save" onclick="onSaveExpenditureClick()" />
            <input type="button" value="Cancel" onclick="$('#tblExpenditureForm').hide()" /></td></tr>
    </table>

    </fieldset>

</asp:Content>
