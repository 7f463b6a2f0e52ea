/*
 * Lists received cheques that are waiting to be deposited and records a deposit for the ones the
 * user ticks, both through Ajax methods. ShowReceivedCheques renders an HTML table whose row
 * checkboxes carry each cheque's sno. UpdateChequeDetails takes an array of such numbers with a
 * deposit date and an account number. It writes them back in one update statement, which it builds
 * itself and runs through CAPEmpDAL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using NsCAPDAL;
using System.Text;

public partial class Accounts_chequedeposit : System.Web.UI.Page
{
    #region Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration runs on every request, so the client proxies for both Ajax types are always
        // available.
        Utility.RegisterTypeForAjax(typeof(Accounts_chequedeposit));     //Registers the methods marked with [AjaxMethod]
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }
    #endregion

    #region Methods
    [Ajax.AjaxMethod]
    public string ShowReceivedCheques(bool allownew)
    {
        StringBuilder sb = new StringBuilder();
        objdal = new CAPEmpDAL();
        // A null table and an empty one are handled apart: null shows an error message, while a
        // table with no rows shows "No cheques to deposit".
        DataTable dt = objdal.GetReceivedCheques();
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {

                sb.Append("<table id='tblcheques' class='popupTable' cellpadding='2' cellspacing='0' width='95%'>");
                sb.Append("<tr class='gvHeaderStyle'>");
                sb.Append("<td>Sl.No</td>");
                sb.Append("<td><input type='checkbox' onclick=\"OnClickHeaderCheckBox('tblcheques',1,this)\"/></td>");
                sb.Append("<td align='left'>Receipt.No</td>");
                sb.Append("<td align='left'>Receipt Date</td>");
                sb.Append("<td align='left'>DD.No</td>");
                sb.Append("<td align='left'>Bank</td>");
                sb.Append("<td align='right'>Amount</td>");
                sb.Append("<td align='center'>Received From</td>");
                sb.Append("</tr>");
                int serno = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td>" + serno + "</td>");
                    // The checkbox value is the sno column, the same key that UpdateChequeDetails
                    // matches in its IN list.
                    sb.Append("<td><input type='checkbox' onclick=\"OnClickRowCheckBox('tblcheques',1)\" value='"+dr["sno"].ToString()+"'/></td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["receiptno"].ToString()) + "</td>");
                    sb.Append("<td align='left'>" + dr["receiptdate"].ToString() + "</td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["ddno"].ToString()) + "</td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["bankname"].ToString()) + "</td>");
                    sb.Append("<td align='right'>" + dr["amount"].ToString() + "</td>");
                    sb.Append("<td align='center'>" + HttpUtility.HtmlEncode(dr["receivedfrom"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    serno++;
                }
                // The Deposit button is rendered only when allownew is true; its colspan of 8
                // matches the eight header columns.
                if (allownew)
                {
                    sb.Append("<tr>");
                    sb.Append("<td colspan='8' align='center'><input type='button' value='Deposit' class='buttonStyle' onclick='onDepositSaveClick()'/></td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table>");
            }
            else
            {
                sb.Append("<span class='style24'>No cheques to deposit</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Error when getting data</span>");
        }
        return sb.ToString();
    }
    /// <summary>
    /// ReadWrite session access lets the method read Session["UserId"]. Without a positive user id
    /// it returns "SE" and updates nothing.
    /// </summary>
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.ReadWrite)]
    public string UpdateChequeDetails(int[] arrslno, string depositedon, string accountno)
    {
        string retval = string.Empty;
        int userId = 0;
        if (Session["UserId"] != null)
        {
            userId = Convert.ToInt32(Session["UserId"]);
        }
        if (userId > 0)
        {
            try
            {
                // Single quotes are doubled so the date and account number stay inside their SQL
                // string literals; a null value becomes an empty string.
                string safeDepositedOn = (General.DateConversion(depositedon) ?? string.Empty).Replace("'", "''");
                string safeAccountNo = (accountno ?? string.Empty).Replace("'", "''");
                StringBuilder sb = new StringBuilder();
                // The IN list starts with -1 so it is never empty. With arrslno {4, 7} it reads
                // "in(-1,4,7)", and with an empty array the statement still parses.
                sb.Append("update tblAccReceivedCheques set DepositedOn='" + safeDepositedOn + "',depositedaccno='" + safeAccountNo + "',DepositedBy=" + userId + ",Encashed=1 where sno in(-1");
                for (int i = 0; i < arrslno.Length; i++)
                {
                    sb.Append("," + arrslno[i]);
                }
                sb.Append(")");
                objdal = new CAPEmpDAL();
                // The string returned by UpdateReceivedChequesDetails is passed back to the caller
                // unchanged.
                retval = objdal.UpdateReceivedChequesDetails(sb.ToString());
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null arrslno, is caught and its message is
                // returned as the result.
                retval = ex.Message;
            }
        }
        else
        {
            retval = "SE";
        }
        return retval;
    }
    #endregion
    #region Objects
    CAPEmpDAL objdal;
    #endregion
}
