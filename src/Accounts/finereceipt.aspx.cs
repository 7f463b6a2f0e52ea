/*
 * Builds and records attendance fine receipts for a student through Ajax calls. ShowAttendanceFine
 * loads the student's details and month entries, works out a late fine for each month from the
 * payment date, and returns HTML with a checkbox per month and a grand total. SaveFineReceipt
 * takes back the chosen months, amounts and fines, records the payment through CAPAdminDAL and,
 * when a payment id comes back, returns receipt HTML built by General.ReceiptGeneration. Each Ajax
 * method assigns objAdmin afresh, so no state carries from one call to the next.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using NsCAPDAL;
using Ajax;
public partial class Accounts_finereceipt : System.Web.UI.Page
{
    private CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Accounts_finereceipt));
        // AjaxGeneral is registered as well, so the page script can call its Ajax methods too.
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));

        if (!IsPostBack)
        {
            HtmlGenericControl control = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (control != null)
                control.Attributes.Add("onload", "_onBodyLoad()");
        }
    }

    [AjaxMethod]
    public string ShowAttendanceFine(string rollNo, string payDate)
    {
        StringBuilder strHTML = new StringBuilder();
        objAdmin = new CAPAdminDAL();

        string errorMsg = "";
        // errorMsg is filled by reference. An empty string means success; any other text becomes
        // the whole response in place of the tables.
        DataSet dsFine = objAdmin.GetStudentAttendanceFine(rollNo, ref errorMsg);
        if (errorMsg == "")
        {
            // Expects the student row in table 0 and the month rows in table 1. Only the first
            // student row is read.
            DataTable dtStudent = dsFine.Tables[0];
            DataTable dtMonthYear = dsFine.Tables[1];

            strHTML.Append("<table width='75%' class='popupTable'>");

            DataRow row = dtStudent.Rows[0];
            strHTML.Append("<tr><td style='width:35%' align='right'>Name</td><td style='width:1%'>:</td>" +
                                "<td align='left'><span id='spnName'>" + HttpUtility.HtmlEncode(row["StudentName"].ToString()) + "</span></td></tr>" +
                            "<tr><td align='right'>Branch</td><td>:</td>" +
                                       "<td align='left'><span id='spnBranch'>" + HttpUtility.HtmlEncode(row["Branch"].ToString()) + "</span></td></tr>" +
                            "<tr><td align='right'>Semester</td><td>:</td>" +
                                       "<td align='left'><span id='spnSemester'>" + HttpUtility.HtmlEncode(row["Semester"].ToString()) + "</span></td></tr>");
            strHTML.Append("</table><br/>");
            // LateFine is a per-day rate, multiplied by the number of days overdue below, and it
            // must fit in Int16.
            int lateFine = Convert.ToInt16(row["LateFine"]);

            if (dtMonthYear.Rows.Count > 0)
            {
                // The date string passes through General.DateConversion before DateTime.Parse,
                // which reads it under the current culture.
                payDate = General.DateConversion(payDate);
                DateTime pdate = DateTime.Parse(payDate);

                // The table's title attribute carries the StudentId.
                strHTML.Append("<table width='75%' class='popupTable' cellspacing='0' id='tblFines' title='" + row["StudentId"].ToString() + "'>");

                strHTML.Append("<tr class='gvHeaderStyle'>" +
                                    "<td style='width:10%'></td>" +
                                    "<td style='width:15%' align='left'>Month-Year</td>");

                strHTML.Append("<td align='right' style='width:10%'>Amount</td>" +
                               "<td align='right' style='width:10%'>Fine</td>" +
                               "<td align='right'>Total</td></tr>");

                double Totalsum = 0;
              
                foreach (DataRow myRow in dtMonthYear.Rows)
                {
                    double fine = 0;
                    // With a LateFine of 5 and a payment date 12 days after DueDate, tspan.Days is
                    // 12 and the fine is 60. A null DueDate, or a payment on or before the due
                    // date, leaves the fine at 0. Days counts whole days only, so any part of a
                    // day is dropped.
                    if (myRow["DueDate"] != DBNull.Value)
                    {
                        DateTime dueDate = Convert.ToDateTime(myRow["DueDate"]);
                        if (pdate > dueDate)
                        {
                            TimeSpan tspan = pdate - dueDate;
                            fine = lateFine * tspan.Days;
                        }
                       
                    }

                    strHTML.Append("<tr>");
                    strHTML.Append("<td><input type='checkbox' checked='checked' onclick='_calculateTotal()'></td>");
                    strHTML.Append("<td align='left'>" + myRow["MonthNYear"].ToString() + "</td>");
                    double amount = Convert.ToDouble(myRow["Amount"]);
                    // The "#.00" format drops the leading zero, so 0 prints as ".00" and 0.5 as
                    // ".50".
                    strHTML.Append("<td align='right'> " + amount.ToString("#.00") + "</td>");
                    strHTML.Append("<td align='right'> " + fine.ToString("#.00") + "</td>");
                    // The row total is amount plus fine. Totalsum adds up every row because all
                    // checkboxes start checked, and _calculateTotal on the page recomputes the
                    // total when a box is toggled.
                    amount += fine;
                    strHTML.Append("<td align='right'> " + amount.ToString("#.00") + "</td>");
                    Totalsum += amount;
                    strHTML.Append("</tr>");
                }

                strHTML.Append("<tr><td colspan='4' align='right'><b>Total</b></td><td align='right'>" +
                                     "<span id='spnTotal'>" + Totalsum.ToString("#.00") + "</span>" + "</td></tr>");

                strHTML.Append("<tr><td colspan='5'>");
                strHTML.Append("<div style='float:left'>" +"<input type='button' value='Save' class='buttonStyle' onclick='_saveReceipt()'/></div>" +"<div style='float:left;width:5px'></div>");
                strHTML.Append("<div style='float:left'>" +"<input type='button' value='Cancel' class='buttonStyle' onclick='_onCancel()'/></div>");
                strHTML.Append("</td></tr>");

                strHTML.Append("</table>");
            }
            else
            {
                strHTML.Append("<span class='style24'>No attendance fine to above student</span>");
            }
        }
        else
        {
            strHTML.Append(errorMsg);
        }

        return strHTML.ToString();
    }

    /// <summary>
    /// Read-only session access is declared so that Session["UserId"] can be read inside this Ajax
    /// call.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string SaveFineReceipt(string rollNo, double amount, string strMonths, string strAmounts, int studentId, string studentName, string branch, string semester, string dop, string strFines)
    {
        // If there is no UserId in the session, Convert.ToInt32(null) yields 0.
        int userId = Convert.ToInt32(Session["UserId"]);
        dop = General.DateConversion(dop);
        objAdmin = new CAPAdminDAL();
        int paymentId = 0;
        string errorMsg = "";
        StringBuilder strHTML = new StringBuilder();

        errorMsg = objAdmin.SaveAttendanceFineReceipt(rollNo, strMonths, studentId, ref paymentId, amount, strFines, userId);
        // A receipt is built only when there is no error text and a positive payment id came back.
        // Otherwise an empty string is returned and errorMsg is not passed on to the page.
        if (errorMsg == "" && paymentId > 0)
        {
            // strMonths and strAmounts arrive as comma-separated lists and are split in matching
            // order for the receipt. strFines goes to the DAL unsplit.
            string[] months = strMonths.Split(',');
            string[] amounts = strAmounts.Split(',');
            General objGeneral = new General();
            strHTML.Append(objGeneral.ReceiptGeneration(rollNo, studentName, semester, branch, months, amounts, paymentId.ToString(),dop));            
        }
        return strHTML.ToString();
    }
}
