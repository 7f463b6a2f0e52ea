/*
 * Builds an HTML receipts report for a date range, revenue head and course, and returns it as a
 * string to client script through an Ajax call. Page_Load registers this page and AjaxGeneral with
 * the Ajax utility, which lets the browser call ShowReceiptsReport. That method fetches rows from
 * CAPStoresDAL and writes a ten-column table, one row per receipt. While writing rows it adds each
 * amount to a cash or a bank total, and it ends with footer rows for those totals and their sum. A
 * null table returns an error span and an empty table returns a "no receipts" span.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ajax;
using System.Text;

public partial class AccReceiptsReport : System.Web.UI.Page
{
  
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both registrations run on every load, postbacks included, so the client proxies for this
        // page and for AjaxGeneral are always available.
        Utility.RegisterTypeForAjax(typeof(AccReceiptsReport));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }
    [AjaxMethod()]
    public string ShowReceiptsReport(string fromDate, string toDate, string revenueId,int courseid)
    {

        StringBuilder sb = new StringBuilder();
        NsCAPDAL.CAPStoresDAL dal = new NsCAPDAL.CAPStoresDAL();
        // The converted dates are the ones sent to GetReceipts and also the ones shown in the
        // report title.
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);
        DataTable dt1 = dal.GetReceipts(fromDate, toDate, revenueId,courseid);
        // A null table is reported as a database error, while a table with no rows gets its own
        // message in the else branch.
        if (dt1 != null)
        {
            if (dt1.Rows.Count > 0)
            {
                string title = "RECEIPTS FOR DATERANGE " + fromDate + " TO " + toDate;
                sb.Append("<div id='tblReport' style='background-color:White'>");
                sb.Append("<table width='95%' cellspacing='0' cellpadding='2'>");
                sb.Append("<tr><td>" + General.ReportHead(title) + "</td></tr>");
                sb.Append("<tr><td valign='top'><table width='100%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr class='reportHeading2WithBackground'>");
                sb.Append("<td class='headcellBorder'>Sl.No</td>");
                sb.Append("<td align='left' class='headcellBorder'>Receipt.No</td>");

                sb.Append(
                    "<td class='headcellBorder'>Date</td>");

                sb.Append(
                    "<td align='left' class='headcellBorder'>Head</td>");

                sb.Append(
                    "<td align='right' class='headcellBorder'>Amount</td>");

                sb.Append(
                    "<td align='left' class='headcellBorder'>Description</td>");
                sb.Append(
                    "<td align='left' class='headcellBorder'>Course</td>");


                sb.Append(
                    "<td align='left' class='headcellBorder'>Received From</td>");
                sb.Append(
                    "<td align='left' class='headcellBorder'>Payment Mode</td>");
                sb.Append(
                    "<td align='left' class='headcellBorder'>DD/Cheque No</td>");

                sb.Append(
                    "</tr>");
                // SlNo numbers the rows shown from 1, in the order the data layer returned them.
                int SlNo = 1;
                double cash = 0, bank = 0;
                foreach (DataRow dr in dt1.Rows)
                {
                    double amount = Convert.ToDouble(dr["amount"]);
                    sb.Append("<tr>");
                    sb.Append("<td class='cellBorder'>" + SlNo + "</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + dr["ReceiptNo"].ToString() + "</td>");
                    sb.Append("<td class='cellBorder' >" + dr["RecDate"].ToString() + "</td>");

                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["Head"].ToString()) + "</td>");

                    // Each row's amount uses a custom numeric format string, while the footer
                    // totals use General.IndianCultureAmount.
                    sb.Append("<td class='cellBorder' align='right'>" + String.Format("{0:0,00.00}", amount) + "</td>");




                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["Description"].ToString()) + "&nbsp;</td>");
                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["coursename"].ToString()) + "</td>");

                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["ReceivedFrom"].ToString()) + "</td>");

                    sb.Append("<td class='cellBorder' align='left'>" + dr["PaymentMode"].ToString() + "</td>");

                    sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["DDorChequeNo"].ToString()) + "&nbsp;</td>");






                    sb.Append("</tr>");
                    // Only a payment mode equal to "cash", ignoring case, counts as cash; every
                    // other value, an empty one included, is added to bank.
                    if (dr["paymentmode"].ToString().ToLower() == "cash")
                        cash += amount;
                    else
                        bank += amount;
                    SlNo++;
                }

                // Each footer row uses two cells of colspan 5, which spans the ten header columns.
                sb.Append("<tr class='reportHeading2WithBackground'>");
                sb.Append("<td colspan='5' align='left' class='headcellBorder'>Cash:&nbsp;" + General.IndianCultureAmount(cash,false) + "</td>");
                sb.Append("<td colspan='5' class='headcellBorder' align='right'>Bank:&nbsp;" + General.IndianCultureAmount(bank, false) + "</td>");

                sb.Append("</tr>");
                sb.Append("<tr class='reportHeading2WithBackground'>");

                sb.Append("<td colspan='5' align='right' class='headcellBorder'>Grand Total</td>");
                // The grand total is cash + bank, so it equals the sum of every amount in the
                // table.
                sb.Append("<td align='left' class='headcellBorder' colspan='5'>" + General.IndianCultureAmount(cash + bank, false) + "</td>");
                






                sb.Append("</tr>");
                sb.Append("</table></td></tr>");
                sb.Append("</table>");
                sb.Append("</div>");
                // The script handed to the utility buttons empties #divReport and calls
                // ResizeIFrame.
                sb.Append(General.AppendUtilityButtons(true,"$('#divReport').html('');ResizeIFrame();"));
            }
            else
                sb.Append("<span class='style24'>No receipts found</span>");
        }
        else
        {
            sb.Append("<span class='style24'>Database error !</span>");
        }


        return sb.ToString();

    }
}
