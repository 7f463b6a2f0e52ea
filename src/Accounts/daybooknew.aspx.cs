/*
 * Builds the day book report as an HTML string for Ajax calls. The two [AjaxMethod] methods
 * convert the two dates and fetch a DataSet plus opening cash and bank balances from
 * CAPStoresDAL.GetDayBook. They then lay the rows of its first three tables into a six-column
 * receipts/payments grid. While rows are written, four running totals (receipt cash, receipt bank,
 * payment cash, payment bank) are added up; these feed the TOTAL and GRAND TOTAL rows and turn the
 * opening balances into closing balances. The two methods differ only in the flag passed to
 * GetDayBook and in whether name cells also show the row's narration. Each call builds its own
 * StringBuilder and DAL object, so calls share no state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Drawing.Printing;
using Ajax;
using NsCAPDAL;

public partial class Accounts_daybooknew : System.Web.UI.Page
{
    #region Page Load

    /// <summary>
    /// Runs on every request, including postbacks, so the registration is repeated each time the
    /// page is served; it is what lets the page's client script call the [AjaxMethod] members of
    /// the registered types.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        //Ajax Method Register(s)
        Utility.RegisterTypeForAjax(typeof(Accounts_daybooknew));
        // AjaxGeneral is registered as well, so its Ajax methods can be called from this same
        // page.
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }
    #endregion

    /// <summary>
    /// Turns any cell value into HTML-encoded text. Convert.ToString gives an empty string for
    /// null, and DBNull.Value also becomes empty, so a missing name or narration yields an empty
    /// cell rather than an exception. Characters such as &lt; and &amp; become entities, so stored
    /// text is shown literally instead of being read as markup.
    /// </summary>
    private static string HtmlText(object value)
    {
        return HttpUtility.HtmlEncode(Convert.ToString(value));
    }

    /// <summary>
    /// Returns the day book for the range reportdate to todate, without narration. The result is
    /// always a non-null HTML fragment: either the full report followed by utility buttons, or a
    /// single styled error span.
    /// </summary>
    [Ajax.AjaxMethod]
    public string ShowDayBook(string reportdate, string todate)
    {
        StringBuilder html = new StringBuilder();
        // A new DAL object is created per call, so nothing is kept between requests.
        CAPStoresDAL StoresDal = new CAPStoresDAL();

        // Both balances start at zero and are filled through the ref parameters of GetDayBook. If
        // the DAL leaves them untouched, they stay zero and pass the non-negative check below.
        double cashopeningbalance = 0;
        double bankopeningbalance = 0;
        //Date conversion
        reportdate = General.DateConversion(reportdate);
        // The converted strings are used both for the DAL query and for the report heading, so the
        // heading shows whatever format DateConversion produces.
        todate = General.DateConversion(todate);
        //End

        string errormsg = string.Empty;
        // The false flag is the only argument that differs from the narration variant. errormsg is
        // also passed by ref; a non-empty value after the call takes precedence over every other
        // check and becomes the whole response.
        DataSet ds = StoresDal.GetDayBook(reportdate, ref cashopeningbalance, ref bankopeningbalance, ref errormsg, todate, false);

        // Checked first, so when the DAL reports an error the DataSet is not examined at all.
        if (errormsg == string.Empty)
        {
            // At least three tables are needed because Tables[0], [1] and [2] are read
            // unconditionally below. A null DataSet or fewer tables gives the 'Database error...'
            // span; any extra tables are ignored.
            if (ds != null && ds.Tables.Count >= 3)
            {
                // Each row of this table is written twice, once on each side of the grid, with the
                // layout chosen by transtype.
                DataTable dtreceipts = ds.Tables[0];
                // Rows of this table are written only on the receipts side, split into the cash or
                // bank column by paymentmethod.
                DataTable dtpayments = ds.Tables[1];
                // Rows of this table are written only on the payments side, again split by
                // paymentmethod.
                DataTable dtbalance = ds.Tables[2];
                // A negative cash or bank opening balance stops the report, while zero is
                // accepted. Only the values returned by the DAL are checked; closing balances
                // computed later may go negative without any message.
                if (cashopeningbalance >= 0 && bankopeningbalance >= 0)
                {
                    //Table Start
                    html.Append("<div id='tblReport' style='background-color:White'>");
                    // The outer table has two columns. It holds the heading, the opening balances,
                    // the nested grid spanning both columns, and then the closing balances.
                    html.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
                    // The converted dates, not the raw arguments, appear in the heading text
                    // passed to General.ReportHead.
                    html.Append("<tr><td colspan='2'>" + General.ReportHead("DAY BOOK REPORT BETWEEN " + reportdate + " - " + todate + "") + "</td></tr>");
                    html.Append("<tr class='reportHeading2WithBackground'>");
                    // {0:0.00} always prints two decimals in the current culture, so 1234.5 shows
                    // as 1234.50 and 0 as 0.00. The opening figures are printed here, before these
                    // variables are reused for closing balances.
                    html.Append("<td align='left' style='width:50%'>Cash Opening Balance:&nbsp;" + string.Format("{0:0.00}", cashopeningbalance) + "</td>");
                    html.Append("<td align='right'>Bank Opening Balance:&nbsp;" + string.Format("{0:0.00}", bankopeningbalance) + "</td>");
                    html.Append("</tr>");
                    html.Append("<tr><td valign='top' colspan='2'>");
                    // The nested grid has six columns in a fixed order: receipt name, cash, bank,
                    // payment name, cash, bank. Every data row below writes exactly six cells so
                    // the columns stay aligned.
                    html.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                    html.Append("<tr class='reportHeading2WithBackground'>");
                    html.Append("<td align='left'>Receipts</td>");
                    html.Append("<td align='left'>Cash</td>");
                    html.Append("<td align='left'>Bank</td>");
                    html.Append("<td align='left'>Payments</td>");
                    html.Append("<td align='left'>Cash</td>");
                    html.Append("<td align='left'>Bank</td>");
                    html.Append("</tr>");

                    //Calculation of Cash/Bank Receipts between two dates
                    double receiptcashtotal = 0, receiptbanktotal = 0, paymentcashtotal = 0, paymentbanktotal = 0;
                    // Each receipt row yields two grid rows. A 'W' row of 250 adds 250 to
                    // receiptcashtotal and 250 to paymentbanktotal, so cash closing rises by 250
                    // and bank closing falls by 250. Any other transtype with amount 100 adds 100
                    // to receiptbanktotal and paymentcashtotal, moving 100 from cash to bank.
                    foreach (DataRow dr in dtreceipts.Rows)
                    {
                        // The comparison is exact and case-sensitive. Any other value, including
                        // empty or DBNull (which ToString turns into an empty string), takes the
                        // else branch.
                        if (dr["transtype"].ToString() == "W")
                        {
                            html.Append("<tr>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            // Counted as a cash receipt because the amount sits in the receipts
                            // Cash column.
                            receiptcashtotal = receiptcashtotal + Convert.ToDouble(dr["amount"]);
                            // The second row places the same entry on the payments side in the
                            // Bank column, the sixth cell, with the three receipt cells left blank
                            // for alignment.
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("</tr>");
                            paymentbanktotal = paymentbanktotal + Convert.ToDouble(dr["amount"]);
                        }
                        else
                        {
                            // Non-'W' rows mirror that layout: the receipt amount goes in the Bank
                            // column, and its payment copy goes in the payments Cash column, the
                            // fifth cell.
                            html.Append("<tr>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            receiptbanktotal = receiptbanktotal + Convert.ToDouble(dr["amount"]);
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            paymentcashtotal = paymentcashtotal + Convert.ToDouble(dr["amount"]);
                        }
                    }
                    //Calculation of Cash/Bank Payments between two dates
                    foreach (DataRow dr in dtpayments.Rows)
                    {
                        // Only the exact value 'CA' puts a row in the receipts Cash column; every
                        // other paymentmethod, including lowercase or empty, counts as bank. For
                        // example, rows of 80 with 'CA' and 40 with any other value add 80 to
                        // receiptcashtotal and 40 to receiptbanktotal.
                        if (dr["paymentmethod"].ToString() == "CA")
                        {
                            html.Append("<tr>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            receiptcashtotal = receiptcashtotal + Convert.ToDouble(dr["amount"]);
                        }
                        else
                        {
                            html.Append("<tr>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            receiptbanktotal = receiptbanktotal + Convert.ToDouble(dr["amount"]);
                        }
                    }
                    // Each row of the third table is written once, on the payments side, with the
                    // three receipt cells left blank.
                    foreach (DataRow dr in dtbalance.Rows)
                    {
                        // This uses the same exact 'CA' rule; a 'CA' row of 60 adds 60 to
                        // paymentcashtotal and lowers the cash closing balance by 60.
                        if (dr["paymentmethod"].ToString() == "CA")
                        {
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            paymentcashtotal = paymentcashtotal + Convert.ToDouble(dr["amount"]);
                        }
                        else
                        {
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("</tr>");
                            paymentbanktotal = paymentbanktotal + Convert.ToDouble(dr["amount"]);
                        }
                    }
                    //End

                    //Total
                    html.Append("<tr class='reportHeading2'>");
                    // The TOTAL row follows the six-column layout and leaves the payment name
                    // column blank.
                    html.Append("<td align='left' class='cellBorder'>TOTAL</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", receiptcashtotal) + "</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", receiptbanktotal) + "</td>");
                    html.Append("<td class='cellBorder'>&nbsp;</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", paymentcashtotal) + "</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", paymentbanktotal) + "</td>");
                    html.Append("</tr>");

                    html.Append("<tr class='reportHeading2'>");
                    html.Append("<td align='left' class='cellBorder'>GRAND TOTAL</td>");
                    // GRAND TOTAL joins each side's cash and bank into one cell spanning two
                    // columns. For example, receipt cash 330 and receipt bank 100 print 430.00.
                    html.Append("<td align='center' colspan='2' class='cellBorder'>" + string.Format("{0:0.00}", receiptcashtotal + receiptbanktotal) + "</td>");
                    html.Append("<td class='cellBorder'  class='cellBorder'>&nbsp;</td>");
                    html.Append("<td align='center' colspan='2' class='cellBorder'>" + string.Format("{0:0.00}", paymentcashtotal + paymentbanktotal) + "</td>");
                    html.Append("</tr>");
                    html.Append("</table>");
                    html.Append("</td></tr>");

                    //Closing Balance
                    cashopeningbalance = cashopeningbalance + receiptcashtotal - paymentcashtotal;
                    bankopeningbalance = bankopeningbalance + receiptbanktotal - paymentbanktotal;
                    html.Append("<tr class='reportHeading2WithBackground'>");
                    html.Append("<td align='left'>Cash Closing Balance:&nbsp;" + string.Format("{0:0.00}", cashopeningbalance) + "</td>");
                    html.Append("<td align='right'>Bank Closing Balance:&nbsp;" + string.Format("{0:0.00}", bankopeningbalance) + "</td>");
                    html.Append("</tr>");
                    html.Append("</table>");
                    html.Append("</div>");
                    // Utility buttons follow the report. The script string passed empties
                    // #divdaybook with jQuery and then calls ResizeIFrame, which has to exist in
                    // the hosting page's script.
                    html.Append("</br>" + General.AppendUtilityButtons(false, "$('#divdaybook').html('');ResizeIFrame();"));
                }
                else
                    html.Append("<span class='style24'>Calculation of opening balance(s) are in negative values, couldn't generate day book.</span>");
            }
            else
                html.Append("<span class='style24'>Database error...</span>");
        }
        else
            html.Append("<span class='style24'>" + errormsg + "</span>");
        // Every branch appends to the same builder, so exactly one of the report or an error span
        // is returned.
        return html.ToString();   
    }

    /// <summary>
    /// Builds the same report as ShowDayBook, but each name cell also shows the row's narration on
    /// a second line. All three tables must carry a narration column, because every row reads it; a
    /// missing column makes the DataRow indexer throw ArgumentException.
    /// </summary>
    [Ajax.AjaxMethod]
    public string ShowDayBook_WithNarration(string reportdate, string todate)
    {
        StringBuilder html = new StringBuilder();
        CAPStoresDAL StoresDal = new CAPStoresDAL();

        double cashopeningbalance = 0;
        double bankopeningbalance = 0;
        //Date conversion
        reportdate = General.DateConversion(reportdate);
        // The converted dates serve the query and the heading, exactly as in ShowDayBook.
        todate = General.DateConversion(todate);
        //End

        string errormsg = string.Empty;
        // The true flag is the only change in the data request; the error, table and balance
        // checks that follow behave as in ShowDayBook.
        DataSet ds = StoresDal.GetDayBook(reportdate, ref cashopeningbalance, ref bankopeningbalance, ref errormsg, todate,true);

        if (errormsg == string.Empty)
        {
            // A null DataSet or fewer than three tables again yields the 'Database error...' span.
            if (ds != null && ds.Tables.Count >= 3)
            {
                DataTable dtreceipts = ds.Tables[0];
                DataTable dtpayments = ds.Tables[1];
                DataTable dtbalance = ds.Tables[2];
                // Negative opening balances stop the report here too, with a slightly different
                // message text.
                if (cashopeningbalance >= 0 && bankopeningbalance >= 0)
                {
                    //Table Start
                    html.Append("<div id='tblReport' style='background-color:White'>");
                    html.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
                    html.Append("<tr><td colspan='2'>" + General.ReportHead("DAY BOOK REPORT BETWEEN " + reportdate + " - " + todate + "") + "</td></tr>");
                    html.Append("<tr class='reportHeading2WithBackground'>");
                    html.Append("<td align='left' style='width:50%'>Cash Opening Balance:&nbsp;" + string.Format("{0:0.00}", cashopeningbalance) + "</td>");
                    html.Append("<td align='right'>Bank Opening Balance:&nbsp;" + string.Format("{0:0.00}", bankopeningbalance) + "</td>");
                    html.Append("</tr>");
                    html.Append("<tr><td valign='top' colspan='2'>");
                    html.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                    html.Append("<tr class='reportHeading2WithBackground'>");
                    html.Append("<td align='left'>Receipts</td>");
                    html.Append("<td align='left'>Cash</td>");
                    html.Append("<td align='left'>Bank</td>");
                    html.Append("<td align='left'>Payments</td>");
                    html.Append("<td align='left'>Cash</td>");
                    html.Append("<td align='left'>Bank</td>");
                    html.Append("</tr>");

                    //Calculation of Cash/Bank Receipts between two dates
                    double receiptcashtotal = 0, receiptbanktotal = 0, paymentcashtotal = 0, paymentbanktotal = 0;
                    foreach (DataRow dr in dtreceipts.Rows)
                    {
                        // 'W' rows again produce a cash receipt and a bank payment of the same
                        // amount.
                        if (dr["transtype"].ToString() == "W")
                        {
                            html.Append("<tr>");
                            // The name is bold, and the narration, also HTML-encoded, follows a
                            // line break in the same cell. An empty or DBNull narration leaves
                            // only the name.
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            receiptcashtotal = receiptcashtotal + Convert.ToDouble(dr["amount"]);
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("</tr>");
                            paymentbanktotal = paymentbanktotal + Convert.ToDouble(dr["amount"]);
                        }
                        else
                        {
                            // Other transtype values give a bank receipt and a cash payment, as in
                            // the plain report.
                            html.Append("<tr>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            receiptbanktotal = receiptbanktotal + Convert.ToDouble(dr["amount"]);
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            paymentcashtotal = paymentcashtotal + Convert.ToDouble(dr["amount"]);
                        }
                    }
                    //Calculation of Cash/Bank Payments between two dates
                    foreach (DataRow dr in dtpayments.Rows)
                    {
                        // 'CA' rows go to the receipts Cash column and every other value to
                        // receipts Bank.
                        if (dr["paymentmethod"].ToString() == "CA")
                        {
                            html.Append("<tr>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            receiptcashtotal = receiptcashtotal + Convert.ToDouble(dr["amount"]);
                        }
                        else
                        {
                            html.Append("<tr>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            receiptbanktotal = receiptbanktotal + Convert.ToDouble(dr["amount"]);
                        }
                    }
                    foreach (DataRow dr in dtbalance.Rows)
                    {
                        // These rows go on the payments side only, with 'CA' in cash and all
                        // others in bank.
                        if (dr["paymentmethod"].ToString() == "CA")
                        {
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("</tr>");
                            paymentcashtotal = paymentcashtotal + Convert.ToDouble(dr["amount"]);
                        }
                        else
                        {
                            html.Append("<tr>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='left' class='cellBorder'><b>" + HtmlText(dr["revenuename"]) + "</b><br/>" + HtmlText(dr["narration"]) + "</td>");
                            html.Append("<td class='cellBorder'>&nbsp;</td>");
                            html.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["amount"]) + "</td>");
                            html.Append("</tr>");
                            paymentbanktotal = paymentbanktotal + Convert.ToDouble(dr["amount"]);
                        }
                    }
                    //End

                    //Total
                    html.Append("<tr class='reportHeading2'>");
                    html.Append("<td align='left' class='cellBorder'>TOTAL</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", receiptcashtotal) + "</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", receiptbanktotal) + "</td>");
                    html.Append("<td class='cellBorder'>&nbsp;</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", paymentcashtotal) + "</td>");
                    html.Append("<td align='center' class='cellBorder'>" + string.Format("{0:0.00}", paymentbanktotal) + "</td>");
                    html.Append("</tr>");

                    html.Append("<tr class='reportHeading2'>");
                    html.Append("<td align='left' class='cellBorder'>GRAND TOTAL</td>");
                    html.Append("<td align='center' colspan='2' class='cellBorder'>" + string.Format("{0:0.00}", receiptcashtotal + receiptbanktotal) + "</td>");
                    html.Append("<td class='cellBorder'  class='cellBorder'>&nbsp;</td>");
                    html.Append("<td align='center' colspan='2' class='cellBorder'>" + string.Format("{0:0.00}", paymentcashtotal + paymentbanktotal) + "</td>");
                    html.Append("</tr>");
                    html.Append("</table>");
                    html.Append("</td></tr>");

                    //Closing Balance
                    cashopeningbalance = cashopeningbalance + receiptcashtotal - paymentcashtotal;
                    bankopeningbalance = bankopeningbalance + receiptbanktotal - paymentbanktotal;
                    html.Append("<tr class='reportHeading2WithBackground'>");
                    html.Append("<td align='left'>Cash Closing Balance:&nbsp;" + string.Format("{0:0.00}", cashopeningbalance) + "</td>");
                    html.Append("<td align='right'>Bank Closing Balance:&nbsp;" + string.Format("{0:0.00}", bankopeningbalance) + "</td>");
                    html.Append("</tr>");
                    html.Append("</table>");
                    html.Append("</div>");
                    // The same utility buttons and clearing script as the plain report.
                    html.Append("</br>" + General.AppendUtilityButtons(false, "$('#divdaybook').html('');ResizeIFrame();"));
                }
                else
                    html.Append("<span class='style24'>Calculation of opening balance(s) are in negative values, could't generate day book</span>");
            }
            else
                html.Append("<span class='style24'>Database error...</span>");
        }
        else
            html.Append("<span class='style24'>" + errormsg + "</span>");

        // Returns either the report or a single error span.
        return html.ToString();    
    }      
}
