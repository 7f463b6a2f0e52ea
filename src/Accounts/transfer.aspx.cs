/*
 * Backs a fee-refund page. On the first request it hooks the master page's body onload to a client
 * function, and three Ajax-callable methods then serve that client script. fillBanks returns a
 * bank drop-down, and ShowPayments returns a student's fee rows as HTML with checkboxes, refund
 * inputs and a payment-details form. AmountRefund takes back the chosen serial numbers and amounts
 * as comma-separated strings and passes a batch of update statements plus a row table to the store
 * DAL. The ids and handler names written into the markup tie it to client functions such as
 * _onCheck and _feesRefund.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using NsCAPDAL;
using System.Text;

public partial class Accounts_transfer : System.Web.UI.Page
{
    /// <summary>
    /// Shared DAL field that each Ajax method replaces with a fresh instance before using it.
    /// </summary>
    CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration runs on every load, postbacks included, so the [AjaxMethod] members stay
        // callable from page script.
        Utility.RegisterTypeForAjax(typeof(Accounts_transfer));
        if (!IsPostBack)
        {
            // A master page without a MasterBody control gets no onload hook, and nothing fails.
            HtmlGenericControl ctlBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (ctlBody != null)
            {
                ctlBody.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
    }
    [AjaxMethod]
    public string fillBanks()
    {
        objAdmin = new CAPAdminDAL();
        DataTable dt = objAdmin.GetBanks();
        StringBuilder strTable = new StringBuilder();
        strTable.Append("<select id='ddlBank'>");
        // Value -1 marks that no bank has been chosen.
        strTable.Append("<option value='-1'>Select Bank</option>");
        foreach (DataRow dr in dt.Rows)
        {
            // Each row becomes one option, with BankID as its value and BankName as its text.
            strTable.Append("<option value='" + dr["BankID"].ToString() + "'>" + dr["BankName"].ToString() + "</option>");
        }
        strTable.Append("</select>");
        return strTable.ToString();
    }

    [AjaxMethod]
    public string ShowPayments(string rollNo,bool AllowEdit)
    {
        StringBuilder sbTable = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        // Table 0 holds one row per fee, and table 1 holds the student's header details.
        DataSet ds = objAdmin.GetStudentFees(rollNo);

        // With fewer than two tables the method returns an empty string. Past this check, table 1
        // must hold at least one row, or Rows[0] throws.
        if (ds != null && ds.Tables.Count >= 2)
        {
            DataRow dr1 = ds.Tables[1].Rows[0];
            sbTable.Append("<table class='popupTable' cellspacing='0' cellpadding='2' width='75%'>");
            sbTable.Append("<tr><td style='width:40%' align='right'>Student Name</td><td style='width:1%'>:</td><td align='left'>"+HttpUtility.HtmlEncode(dr1["StudentName"].ToString())+"</td></tr>");
            sbTable.Append("<tr><td align='right'>Branch</td><td>:</td><td align='left'>"+HttpUtility.HtmlEncode(dr1["Branch"].ToString())+"</td></tr>");
            sbTable.Append("<tr><td align='right'>Semester</td><td>:</td><td align='left'>"+HttpUtility.HtmlEncode(dr1["Semester"].ToString())+"</td></tr>");
            sbTable.Append("</tr>");
            sbTable.Append("</table><br/>");
            // The student's id is carried in the payments table's title attribute.
            sbTable.Append("<table class='popupTable' cellspacing='0' cellpadding='2' width='90%' id='tblPayments' title='"+dr1["StudentId"].ToString()+"'>");
            sbTable.Append("<tr class='gvHeaderStyle' align='left'><td style='width:5%'></td><td style='width:25%'>Fee Name</td>");
            sbTable.Append("<td style='width:15%'>Year</td><td align='right' style='width:15%'>Amount</td>");
            sbTable.Append("<td style='width:15%' align='right'>Paid.Amount</td><td align='right'>Refund.Amt</td></tr>");

            // Numbering starts at 1, so rows get ids chk_1/txt_1, chk_2/txt_2, and so on. After
            // the loop, i - 1 equals the row count.
            int i =1;
            double PaidAmt,RefundAmt,dblAmt;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                PaidAmt = Convert.ToDouble(dr["PaidAmount"]);
                RefundAmt = Convert.ToDouble(dr["RefundAmount"]);
                // Shows the net amount paid. For example, paid 1000 with refund 200 gives 800, and
                // the row tooltip reads "Refund:200".
                PaidAmt = PaidAmt - RefundAmt;
                sbTable.Append("<tr align='left' title='"+(RefundAmt>0 ? "Refund:"+RefundAmt : "")+"'>");
                // The checkbox carries FeeTypeId in value, YearId in name and SlNo in title. It is
                // disabled when the net paid is exactly zero.
                sbTable.Append("<td><input type='checkbox' id='chk_" + i + "' onclick='_onCheck(this)' "
                        + " value='" + dr["FeeTypeId"].ToString() + "' name='" + dr["YearId"].ToString() + "'"
                        + " title='" + dr["SlNo"].ToString() + "' " + ((PaidAmt == 0)?"disabled='disabled'":"") + "/>");
                sbTable.Append("</td>");
                sbTable.Append("<td>" + dr["FeeName"].ToString() + "</td>");
                sbTable.Append("<td>" + dr["YearName"].ToString() + "</td>");
                dblAmt = Convert.ToDouble(dr["Amount"]);
                // "#.00" drops a leading zero: 1234.5 gives "1234.50", but 0.5 gives ".50" and 0
                // gives ".00".
                sbTable.Append("<td align='right'>" + dblAmt.ToString("#.00") + "</td>");
                sbTable.Append("<td align='right'>" + PaidAmt.ToString("#.00") + "</td>");
                // The refund box starts disabled and pre-filled with the net paid amount. Its
                // title keeps that same figure.
                sbTable.Append("<td align='right'><input type='text' id='txt_" + i + "'"
                        + "  style='text-align:right' value='" + PaidAmt.ToString("#.00") + "'"
                        + " disabled='disabled' title='"+PaidAmt.ToString("#.00")+"' onblur='_totalCalculate()'/></td>");
                sbTable.Append("</tr>");
                i++;
            }
            // The total row and the Return/Cancel buttons appear only when at least one fee row
            // was written.
            if (i > 1)
            {
                sbTable.Append("<tr><td colspan='5' align='right'><b>Total</b></td><td align='right'><span id='spnTotal' style='text-align:right'>0.00</span></td></tr>");
            }
            sbTable.Append("</table>");
            sbTable.Append("<br>");

            // The refund date, payment method and narration form starts hidden.
            sbTable.Append("<table  cellspacing='0' cellpadding='3' width='90%' class='gvStyle' id='tblPtm' style='display: none; border:solid 1px #83C2FD; '>");
            sbTable.Append("<tr align='left'>");
            sbTable.Append("<td align='right' valign='top'  nowrap='nowrap' style='width:30%' >Refund Date:&nbsp;</td>");
            sbTable.Append("<td><input type='text' id='txtRDate' class='datePicker'/></td>");
            sbTable.Append("</tr>");
            sbTable.Append("<tr align='left'>");
            sbTable.Append("<td align='right' valign='top'  nowrap='nowrap'>Payment Method:&nbsp;</td>");
            sbTable.Append("<td valign='top' >");
            sbTable.Append("<table cellspacing='0' cellpadding='3'>");
            sbTable.Append("<tr>");
            // CA, CH and DD are the payment-mode codes, and cash is checked by default.
            sbTable.Append("<td><input type='radio' id='optPayMethod1' name='optPayMethod'  value='CA' checked='checked'  />Cash</td>");
            sbTable.Append("<td><input type='radio' id='optPayMethod3' name='optPayMethod'  value='CH'  />Cheque</td>");
            sbTable.Append("<td><input type='radio' id='optPayMethod2' name='optPayMethod' value='DD'  />DD </td>");
            sbTable.Append("<td> </td>");
            sbTable.Append("</tr>");
            sbTable.Append("</table>");
            sbTable.Append("</td>");
            sbTable.Append("</tr>");
            sbTable.Append("<tr align='left'>");
            sbTable.Append("<td align='right' valign='top'  nowrap='nowrap'>&nbsp;</td>");
            sbTable.Append("<td valign='top' >");
            // The cheque/DD number and bank fields start hidden. divBanks is an empty container.
            sbTable.Append("<table align='left' cellspacing='0' cellpadding='3' id='tblPaymentModeDet' style='display: none;'>");
            sbTable.Append("<tr>");
            sbTable.Append("<td> DD /Cheque No. </td>");
            sbTable.Append("<td>Bank Name</td>");
            sbTable.Append("</tr>");
            sbTable.Append("<tr>");
            sbTable.Append("<td><input type='text' id='txtChqNo' /></td>");
            sbTable.Append("<td><div id='divBanks' /></td>");
            sbTable.Append("</tr>");
            sbTable.Append("</table>");
            sbTable.Append("</td>");
            sbTable.Append("</tr>");
            sbTable.Append("<tr >");
            sbTable.Append("<td align='right'>Narration</td>");
            sbTable.Append("<td align='left'><textarea name='txtNarration' rows='5' id='txtNarration' style='width: 100%'></textarea></td>");
            sbTable.Append("</tr>");
            sbTable.Append("</table>");

            if (i > 1)
            {
                // Return starts disabled.
                sbTable.Append("<br/><div style='float:left'><input type='button' id='btnReturn' disabled='disabled' value='Return' class='buttonStyle' onclick='_feesRefund()'></div>");
                sbTable.Append("<div style='float:left;width:5px'></div><div style='float:left'><input type='button' value='Cancel' class='buttonStyle' onclick='_onCancel()'/></div>");
            }

        }
        return sbTable.ToString();
    }

    /// <summary>
    /// ReadWrite session access is needed for Session["UserId"] to be readable inside this Ajax
    /// call.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string AmountRefund(string rollNo,double amount,string strSlno,int studentId,string strAmounts,int[] arrFeeId,int[] arrYearId,string[] arrNarration,string PMode,string ChqNo,int BankId,string RefundDate,string ChqDate,string Narration)
    {
        // A missing UserId converts to 0, because Convert.ToInt32 returns 0 for null.
        int userId = Convert.ToInt32(Session["UserId"]);
        CAPStoresDAL objStore = new CAPStoresDAL();
        StringBuilder sbSQL = new StringBuilder();
        string[] arrSlno = strSlno.Split(new char[] { ',' });
        string[] arrAmount = strAmounts.Split(new char[] { ',' });
        int i;
        DataTable dt = new DataTable();
        dt.Columns.Add("RefNo", typeof(int));
        dt.Columns.Add("SerialNo", typeof(double));
        dt.Columns.Add("RefundAmount", typeof(string));
        DataRow dr;
        double refundValue, slNoValue;
        // The last split element is never read. For example, "12,15," splits into "12", "15" and
        // "", and only the first two are processed. arrAmount is indexed by the same i, so it must
        // have at least as many elements or the loop throws.
        for (i = 0; i < arrSlno.Length - 1; i++)
        {
            // Both values are parsed with the invariant culture. A pair where either value fails
            // to parse is left out of both the SQL and the table.
            if (!double.TryParse(arrAmount[i], NumberStyles.Float, CultureInfo.InvariantCulture, out refundValue)
                || !double.TryParse(arrSlno[i], NumberStyles.Float, CultureInfo.InvariantCulture, out slNoValue))
            {
                continue;
            }
            // Statements are joined with semicolons into one batch. Invariant formatting keeps '.'
            // as the decimal separator whatever the server culture.
            sbSQL.Append(" Update tblFeesDues Set RefundAmount=" + refundValue.ToString(CultureInfo.InvariantCulture) + " Where SlNo=" + slNoValue.ToString(CultureInfo.InvariantCulture) + ";");
            dr = dt.NewRow();
            // The raw strings are stored rather than the parsed numbers. The SerialNo column is
            // typed double, so the DataRow converts the string on assignment. RefNo is never set.
            dr["SerialNo"] = arrSlno[i];
            dr["RefundAmount"] = arrAmount[i];
            dt.Rows.Add(dr);
        }
        // Only RefundDate goes through General.DateConversion. ChqDate is passed on as received.
        RefundDate = General.DateConversion(RefundDate);
        // Whatever string SaveRefundFee returns is sent straight back to the caller.
        return objStore.SaveRefundFee(rollNo, amount, string.Empty, sbSQL.ToString(), userId, studentId,dt,PMode,ChqNo,BankId,ChqDate,RefundDate,Narration);
    }
}
