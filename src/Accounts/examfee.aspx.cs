/*
 * Takes exam fees from a student in two steps. Client script calls ShowStudentExamFees with a roll
 * number to get an HTML summary of unpaid semesters, then calls SaveReceipt with the ticked
 * semesters to store the receipt and get its printable HTML. The page registers itself for Ajax;
 * on first load it makes the master body call _onBodyLoad and fills the date box with today's
 * Indian date. The client script reads back the element details these tables carry, such as
 * spnName's title holding the student id and the chk and td ids keyed by semester id.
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

public partial class Accounts_examfee : System.Web.UI.Page
{
    /// <summary>
    /// Created afresh inside each Ajax method before use.
    /// </summary>
    CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Accounts_examfee));
        if (!IsPostBack)
        {
            HtmlGenericControl htmlBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (htmlBody != null)
            {
                htmlBody.Attributes.Add("onload", "_onBodyLoad()");
            }
            txtDate.Value = General.ConvertUTCTimeToIndianTime().ToString("dd/MM/yyyy");
        }
    }
    [Ajax.AjaxMethod]
    public string ShowStudentExamFees(string rollNo)
    {
        StringBuilder strHtml = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dt = objAdmin.GetStudentExamFees(rollNo);
        // A null table is reported as an invalid roll number or database error, and an empty one
        // as no dues.
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                // Name, semester and branch come from the first row; every row is one semester's
                // due.
                DataRow dRow = dt.Rows[0];
                strHtml.Append("<table class='popupTable' cellspacing='0' width='75%'>");
                // The student id sits in the span's title so the client can send it back to
                // SaveReceipt.
                strHtml.Append("<tr><td style='width:40%' align='right'>Name</td><td style='width:1%'>:</td><td align='left'><span id='spnName' title='" + dRow["StudentId"].ToString() + "'>" + HttpUtility.HtmlEncode(dRow["StudentName"].ToString()) + "</span></td></tr>");
                strHtml.Append("<tr><td align='right'>Semester</td><td>:</td><td align='left'><span id='spnSemester'>" + HttpUtility.HtmlEncode(dRow["SemesterName"].ToString()) + "</span></td></tr>");
                strHtml.Append("<tr><td align='right'>Branch</td><td>:</td><td align='left'><span id='spnBranch'>" + HttpUtility.HtmlEncode(dRow["Branch"].ToString()) + "</span></td></tr>");
                strHtml.Append("</table><br>");
                strHtml.Append("<table width='75%' class='popupTable' cellspacing='0' id='tblFees'>");
                strHtml.Append("<tr class='gvHeaderStyle'><td style='width:10%'></td>");
                strHtml.Append("<td style='width:15%' align='left' >Semester</td>");
                strHtml.Append("<td style='width:15%' align='left'>Date</td>");
                strHtml.Append("<td style='width:15%' align='right'>Fee.Amount</td>");
                strHtml.Append("<td style='width:15%' align='right'>Fine.Amount</td>");
                strHtml.Append("<td style='width:15%' align='right'>Total Amount</td>");
                double grdTot = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    strHtml.Append("<tr>");
                    strHtml.Append("<td><input type='checkbox' id='chk" + dr["SemesterId"].ToString() + "' checked='checked' onclick='_onCheckBoxClick(this)' title='" + dr["SemesterId"].ToString() + "'/></td>");
                    strHtml.Append("<td align='left'>" + dr["SemesterName"].ToString() + "</td>");
                    strHtml.Append("<td align='left'>" + dr["DOR"].ToString() + "</td>");
                    double regAmt = Convert.ToDouble(dr["RegAmount"]);
                    double fineAmt = Convert.ToDouble(dr["Fine"]);
                    // The #.00 format drops the leading zero below one, so 0.5 prints as .50.
                    strHtml.Append("<td align='right'>" + regAmt.ToString("#.00") + "</td>");
                    strHtml.Append("<td align='right'>" + fineAmt.ToString("#.00") + "</td>");
                    // The row total is fee plus fine: a fee of 500 and a fine of 50 give 550.00,
                    // which also feeds the grand total.
                    regAmt = regAmt + fineAmt;
                    strHtml.Append("<td align='right' id='td" + dr["SemesterId"].ToString() + "'>" + regAmt.ToString("#.00") + "</td>");

                    strHtml.Append("</tr>");
                    grdTot = grdTot + regAmt;
                }
                // The grand total and the Receipt and Cancel buttons appear only when something is
                // due; when all amounts are zero the table ends after the rows.
                if (grdTot > 0)
                {
                    strHtml.Append("<tr><td align='right' colspan='5'>Grand Total</td>");
                    strHtml.Append("<td align='right'><b><span id='spnTotal'>" + grdTot.ToString("#.00") + "</span></b></td></tr>");
                    strHtml.Append("<tr><td colspan='3' align='right'><input type='button' value='Receipt' class='buttonStyle' onclick='_saveReceipt()'/></td>");
                    strHtml.Append("<td align='left'><input type='button' value='Cancel' class='buttonStyle' onclick='_onCancel()'/></td></tr>");
                }
                strHtml.Append("</table>");
            }
            else
            {
                strHtml.Append("<span class='style24'>No exam fee dues</span>");
            }
        }
        else
        {
            strHtml.Append("<span class='style24'>Invalid roll number/Databse error </span>");
        }

        return strHtml.ToString();
    }
    [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
    public string SaveReceipt(int studentId, string strSemIds, string amount, string rollNo, string dop, string studentName, string branch, string semester, string strSemNames)
    {
        objAdmin = new CAPAdminDAL();
        // A missing UserId converts to 0 rather than failing.
        int userId = Convert.ToInt32(Session["UserId"]);
        dop = General.DateConversion(dop);
        string receiptNumb = "";
        string strResult = objAdmin.SaveExamFeeReceipt(studentId, strSemIds, dop, rollNo, Convert.ToDouble(amount), ref receiptNumb, userId);
        // Success needs both a receipt number and an empty result; otherwise the data layer's
        // message is returned in place of the receipt HTML.
        if (receiptNumb != "" && strResult == "")
        {
            
            General objGeneral = new General();
            // One fee head names all the chosen semesters and carries the whole amount.
            string[] feeHead = {"Exam Fee (" + strSemNames + ")",""};
            string[] feeAmount = { amount };
            return objGeneral.ReceiptGeneration(rollNo, studentName, semester, branch, feeHead, feeAmount, receiptNumb, dop);
        }
        else
        {
            return strResult;
        }
    }
}
