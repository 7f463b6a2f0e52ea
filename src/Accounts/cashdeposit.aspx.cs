/*
 * Backs a bank cash deposit and withdrawal page. The ttype query value picks the heading, and
 * client script then calls three Ajax methods to save, search and delete transactions, each
 * through a new CAPEmpDAL. Searching returns an HTML table whose rows carry the serial number and
 * narration, so clicking a row lets script act on that transaction. Saving takes the employee id
 * from the session.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Configuration;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Security.Cryptography;
using NsCAPDAL;
using System.Data.OleDb;
using Ajax;


public class Accounts_cashdeposit : System.Web.UI.Page
{
    protected HtmlGenericControl spnHead;

    CAPEmpDAL objEmp;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Accounts_cashdeposit));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        // Runs only on first load. ttype must be one character or Convert.ToChar throws. The
        // letter is stored in spnHead's name attribute so client script can read the transaction
        // type; D and W set the heading, and any other letter leaves it as it was.
        if (!IsPostBack)
            if (Request.QueryString["ttype"] != null)
            {
                char c = Convert.ToChar(Request.QueryString["ttype"]);
                spnHead.Attributes.Add("name", c.ToString());
                if (c == 'D')
                    spnHead.InnerText = "Cash Deposit";
                else if (c == 'W')
                    spnHead.InnerText = "Cash Withdrawl";
                          
            }
    }

    /// <summary>
    /// ReadWrite session access is requested so the handler can read UserId from the session.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string SaveBankCashTransaction(int serialno, string accountno, string transtype, string transdate, int amount, string narration)
    {
        transdate = General.DateConversion(transdate);
        // Stays 0 when no user is in the session, and 0 is then passed on as the employee id.
        int empId = 0;
        if (HttpContext.Current.Session["UserId"] != null)
        {
            empId = Convert.ToInt32(HttpContext.Current.Session["UserId"]);
        }
        objEmp = new CAPEmpDAL();
        return objEmp.InsertUpdateBankCashTransaction(serialno,accountno, char.Parse(transtype), transdate, amount, narration,empId);
    }

    [AjaxMethod]
    public string SearchBankCashTransactions(string transType, string accountno, string fromDate, string toDate)
    {
        StringBuilder strResult = new StringBuilder();
        // Only non-empty dates are converted; an empty one is passed to the data layer as empty.
        if (fromDate != string.Empty)
            fromDate = General.DateConversion(fromDate);
        if (toDate != string.Empty)
            toDate = General.DateConversion(toDate);

        objEmp = new CAPEmpDAL();
        DataTable dtResult = objEmp.GetBankCashTransactions(char.Parse(transType), accountno, fromDate, toDate);
        if (dtResult != null)
        {
            strResult.Append("<table width='100%' class='popupTable' cellpadding='2' cellspacing='0' id='tblresult'>");
            strResult.Append("<tr class='gvHeaderStyle'>");
            strResult.Append("<td>Sl.No</td>");
            strResult.Append("<td align='left'>Acc.No</td>");
            strResult.Append("<td align='left'>Date</td>");
            strResult.Append("<td align='right'>Amount</td>");
            strResult.Append("</tr>");
            // Displayed row numbers start at 1 and do not depend on the stored serialno.
            int i = 1;
            foreach (DataRow dr in dtResult.Rows)
            {
                // The row's name carries the stored serialno and its tooltip the HTML-encoded
                // narration, for onTransactionRowClick to use.
                strResult.Append("<tr name='" + dr["serialno"].ToString() + "' title='" + HttpUtility.HtmlEncode(dr["narration"].ToString()) + "' onclick=\"onTransactionRowClick(this)\" style='cursor:hand'>");
                strResult.Append("<td>" + i + "</td>");
                strResult.Append("<td align='left'>" + dr["accountno"].ToString() + "</td>");
                strResult.Append("<td align='left'>" + dr["tdate"].ToString() + "</td>");
                strResult.Append("<td align='right'>" + dr["amount"].ToString() + "</td>");
                strResult.Append("</tr>");
                i++;
            }
            strResult.Append("</table>");
        }
        else
        {
            // A null table from the data layer becomes an error message instead of a table.
            strResult.Append("<span class='style24'>Sorry, database error !</span>");
        }
        return strResult.ToString();
    }

    [AjaxMethod]
    public string DeleteCashTransaction(int serialno)
    {
        objEmp = new CAPEmpDAL();
        // Returns the data layer's reply text unchanged.
        return objEmp.DeleteBankCashTransaction(serialno);
    }
}
