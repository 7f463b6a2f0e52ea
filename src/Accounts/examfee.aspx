<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="examfee.aspx.cs" Inherits="Accounts_examfee" Title="Untitled Page" %>
    
<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" Runat="Server">
<script language="javascript" type="text/javascript" src="../Scripts/popcalendar.js"></script>

<script type="text/javascript" src="examfee.js"></script>

    <table  width="100%" cellspacing="3" cellpadding="0" border="0" class="ContentTable">
                    <tr class="MainHead"> 
                        <td align="center">&nbsp;&nbsp;EXAM FEE RECEIPT</td>
                    </tr>
                    <tr valign="bottom">
                        <td colspan="4" height="5px">
                        </td>
                    </tr>
                    <tr>
                         <td align="center">
                                <div id="examreceipt">
                            <div id="divRoll">
                                <table width="100%" class="gvHeaderStyle2">
                                <tr>
                                    <td align="right">Date</td>
                                    <td> :
                                    <input type="text" runat="server" id="txtDate" name="txtDate" readonly="readonly" style="width: 20%"
                                                tabindex="-1" />
                    <a href="javascript:void(0)" onclick="if(self.Pop)Pop.PopCalendar(<%=txtDate.ClientID %>);return false"
                                                    tabindex="-1">
                                                    <img src="<%=Page.Theme%>/datepicker.gif" alt="date picker" style="border: 0" align="middle" /> </a>
                                                &nbsp; &nbsp;
                                        
                                    </td>
                                </tr>
                                <tr>
                                    <td align="right">Name</td>
                                    <td> :
                                        <input type="text" maxlength="50" id="txtSTName" name="txtStName" style="width: 30%"/>
                                        
                                    </td>
                                </tr>
                                <tr>
                                    <td align="right">Rollno</td>
                                    <td> :
                                    <input onmouseover="Tip('Enter Valid Roll No or Employee No')" onmouseout="UnTip()" type="text" maxlength="20" onkeypress="validateNlock(event)" id="txtRollno" name="txtRollno" style="width: 30%"/>
                                        
                                    </td>
                                </tr>
                                <tr>
                                    <td align="right">Exam</td>
                                    <td> :
                                        <select name='ddlExam' id="ddlExam">
                                                <option value='--Select Exam--'>--Select Exam--</option>
                                                <option value='Sem I'>Sem I</option>
                                                <option value='Sem II'>Sem II</option>
                                                <option value='Sem III'>Sem III</option>
                                                <option value='Sem IV'>Sem IV</option>
                                                <option value='Sem V'>Sem V</option>
                                                <option value='Sem VI'>Sem VI</option>
                                                <option value='Sem VII'>Sem VII</option>
                                                <option value='Sem VIII'>Sem VIII</option>     
                                                 
                                          </select>
                                        
                                    </td>
                                </tr>
                                <tr>
                                    <td align="right">Exam epoca</td>
                                    <td> :
                                        <input onmouseover="Tip('Exam Month and Year')" onmouseout="UnTip()" type="text" maxlength="20" id="txtepoca" name="txtepoca" style="width: 30%"/>
                                        
                                    </td>
                                </tr>
                                <tr>
                                    <td align="right">Branch</td>
                                    <td> :
                                    <input type="text" maxlength="20" id="txtBranch" name="txtBranch" style="width: 30%"/>
                                        
                                    </td>
                                </tr>
                                
                                <tr>
                                    <td align="left" colspan="2">
                                        &nbsp;&nbsp;
                                        <button ID="btnreceipt" type="button" class="buttonStyle" onclick="_generateReceipt(this)"
                                                        title="Generate Receipt"><img src="../Images/Receipt.png" alt="RECEIPT" /><span>&nbsp;Receipt</span></button>&nbsp;&nbsp;
                                        <button ID="Button1" type="button" class="buttonStyle" onclick="_onCancelClick()"
                                            title="Clear form"><img src="../Images/cancel.png" alt="CLEAR" />
                                             <span>&nbsp;Clear</span></button>&nbsp;&nbsp;
                                        
                                    </td>
                                </tr>
                                </table>
                            </div>
                                <div id="despreveiw">
                                </div>
                            </div>
                        </td>
                    </tr>
            </table>
            
            
            
        </asp:Content>
