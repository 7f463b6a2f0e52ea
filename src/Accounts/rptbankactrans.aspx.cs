/*
 * Produces a bank account statement for a date range as an HTML string. ShowBankTransactions asks
 * CAPStoresDAL for the account's transactions and opening balance. It lists each transaction as a
 * debit or a credit, then adds column totals, a closing balance and a final line showing the
 * larger total twice. The opening balance arrives through a ref parameter and is then reused as
 * the running debit total, so its meaning changes as rows are processed. An error reported through
 * errorMsg takes priority over a null or empty table.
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
using Ajax;

public partial class Accounts_rptbankactrans : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Accounts_rptbankactrans));
        Ajax.Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }
    [AjaxMethod()]
    public string ShowBankTransactions(string fromdate, string todate, string accountno, string bankname)
    {
        StringBuilder sb = new StringBuilder();
        double OpeningBalance = 0;
        NsCAPDAL.CAPStoresDAL objStore = new NsCAPDAL.CAPStoresDAL();
        // The heading uses the dates as received, before the conversion below. Only the account
        // number and bank name are HTML-encoded.
        string reportHead = HttpUtility.HtmlEncode(accountno + "(" + bankname.ToUpper() + ")") + " STATEMENT FOR DATE RANGE " + fromdate + " To " + todate;
        fromdate = General.DateConversion(fromdate);
        todate = General.DateConversion(todate);
        // todate gains a time of 11:59 PM, so the range passed to GetBankTransactions ends late on
        // the last day rather than at its start.
        todate = todate + " 11:59 PM";
        string errorMsg = string.Empty;
        // OpeningBalance and errorMsg are filled through ref; an empty errorMsg is treated as
        // success.
        DataTable dt = objStore.GetBankTransactions(accountno, fromdate, todate, ref OpeningBalance, ref errorMsg);
        if (errorMsg == string.Empty)
        {
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    sb.Append("<div id='tblReport' style='background-color:White;width:1000px;overflow-x:scroll'>");
                    sb.Append("<table width='95%' cellpadding='2' cellspacing='0' class='reportTable'>");
                    sb.Append("<tr><td align='center'>" + General.ReportHeadWithoutCode(reportHead) + "</td></tr>");
                    sb.Append("<tr><td valign='top'>");
                    sb.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                    sb.Append("<tr class='reportHeading2WithBackground'>");
                    sb.Append("<td class='headcellBorder'>Sl.No</td>");
                    sb.Append("<td align='left' class='headcellBorder'>Date</td>");
                    // This untitled header cell sits above the To/By column.
                    sb.Append("<td></td>");
                    sb.Append("<td align='left' class='headcellBorder'>Particulars</td>");
                    sb.Append("<td align='left' class='headcellBorder'>Vch.Type</td>");
                    sb.Append("<td align='left' class='headcellBorder'>Vch.No</td>");
                    sb.Append("<td align='right' class='headcellBorder'>Debit</td>");
                    sb.Append("<td align='right' class='headcellBorder'>Credit</td>");
                    sb.Append("<td align='left' class='headcellBorder'>Narration</td>");
                    sb.Append("</tr>");

                    int slno = 1;

                    // The opening balance row puts its amount in the seventh cell, the Debit
                    // column, with "To" in front of it.
                    sb.Append("<tr>");
                    sb.Append("<td class='cellBorder'>&nbsp;</td>");
                    sb.Append("<td class='cellBorder' align='left'>&nbsp;</td>");
                    sb.Append("<td class='cellBorder' align='left'>To</td>");
                    sb.Append("<td class='cellBorder' align='left'>Opening Balance</td>");
                    sb.Append("<td class='cellBorder'>&nbsp;</td><td class='cellBorder'>&nbsp;</td>");
                    // The "0,0.00" format groups thousands and keeps at least two integer digits,
                    // so 5 prints as "05.00" and 1234.5 prints as "1,234.50".
                    sb.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0,0.00}", OpeningBalance) + "</td>");
                    sb.Append("<td class='cellBorder'>&nbsp;</td>");
                    sb.Append("<td class='cellBorder'>&nbsp;</td>");
                    sb.Append("</tr>");
                    double totalcredit = 0;
                    foreach (DataRow dr in dt.Rows)
                    {
                        char transtype = Convert.ToChar(dr["transtype"]);
                        sb.Append("<tr>");
                        sb.Append("<td class='cellBorder'>" + slno + "</td>");
                        double creditAmount = 0;
                        sb.Append("<td class='cellBorder' align='left'>" + dr["tdate"].ToString() + "</td>");
                        // Deposits ('D') and receipts ('S') go to the Debit column and are added
                        // into OpeningBalance. From here on, that variable holds the opening
                        // figure plus all debits. Any transtype other than D, S or W writes only
                        // Sl.No and Date before the narration and adds to neither total.
                        if (transtype == 'D' || transtype == 'S')
                        {
                            creditAmount = Convert.ToDouble(dr["amount"]);
                            sb.Append("<td class='cellBorder' align='left'>To</td>");
                            sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["headname"].ToString()) + "</td>");
                            sb.Append("<td class='cellBorder' align='left'>" + (transtype == 'D' ? "Deposit" : "Receipt") + "</td>");
                            sb.Append("<td class='cellBorder' align='left'>" + dr["serialno"].ToString() + "</td>");
                            sb.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0,0.00}", creditAmount) + "</td>");
                            sb.Append("<td class='cellBorder'>&nbsp;</td>");
                            OpeningBalance = OpeningBalance + creditAmount;
                        }
                        else if (transtype == 'W')
                        {
                            // Payments ('W') go to the Credit column and build up in totalcredit.
                            creditAmount = Convert.ToDouble(dr["amount"]);
                            sb.Append("<td class='cellBorder' align='left'>By</td>");
                            sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["headname"].ToString()) + "</td>");
                            sb.Append("<td class='cellBorder' align='left'>" + "Payment" + "</td>");
                            sb.Append("<td class='cellBorder' align='left'>" + dr["serialno"].ToString() + "</td>");
                            sb.Append("<td class='cellBorder'>&nbsp;</td>");
                            sb.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0,0.00}", creditAmount) + "</td>");
                            totalcredit = totalcredit + creditAmount;
                        }

                        sb.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["narration"].ToString()) + "</td>");
                        sb.Append("</tr>");
                        slno = slno + 1;
                    }
                    sb.Append("<tr >");
                    sb.Append("<td colspan='2' class='cellBorder'>&nbsp;</td>");
                    sb.Append("<td class='cellBorder'></td>");
                    sb.Append("<td class='cellBorder'></td>");
                    sb.Append("<td class='cellBorder'></td>");
                    sb.Append("<td class='cellBorder'></td>");
                    // The Debit total is OpeningBalance, which now includes the opening figure
                    // plus every deposit and receipt.
                    sb.Append("<td class='cellBorder' align='right'> " + string.Format("{0:0,0.00}", OpeningBalance) + "</td>");
                    sb.Append("<td class='cellBorder' align='right'> " + string.Format("{0:0,0.00}", totalcredit) + "</td>");
                    sb.Append("<td class='cellBorder'></td>");
                    sb.Append("</tr>");

                    sb.Append("<tr >");//closing balance
                    sb.Append("<td colspan='2' class='cellBorder'>&nbsp;</td>");
                    sb.Append("<td class='cellBorder'><b>By</b></td>");
                    sb.Append("<td class='cellBorder' align='left'><b>Closing Balance</b></td>");
                    sb.Append("<td class='cellBorder'>&nbsp;</td>");
                    sb.Append("<td class='cellBorder'>&nbsp;</td>");
                    // The closing balance is debits minus credits. An opening of 1,000.00, a
                    // deposit of 500.00 and a payment of 300.00 give 1,500.00 minus 300.00, which
                    // is 1,200.00.
                    sb.Append("<td class='cellBorder' align='center' colspan='2'><b>" + string.Format("{0:0,0.00}", (OpeningBalance - totalcredit)) + "</b></td>");
                    sb.Append("<td class='cellBorder'></td>");
                    sb.Append("</tr>");
                    sb.Append("<tr >");
                    sb.Append("<td colspan='6' class='cellBorder'></td>");
                    // Both cells of this last row show the larger of the two column totals, so the
                    // example above prints 1,500.00 twice.
                    sb.Append("<td class='cellBorder' align='right'><b>" + (totalcredit > OpeningBalance ? string.Format("{0:0,0.00}", totalcredit) : string.Format("{0:0,0.00}", OpeningBalance)) + "</b></td>");
                    sb.Append("<td class='cellBorder' align='right'><b>" + (totalcredit > OpeningBalance ? string.Format("{0:0,0.00}", totalcredit) : string.Format("{0:0,0.00}", OpeningBalance)) + "</b></td>");
                    sb.Append("<td class='cellBorder'></td>");
                    sb.Append("</tr>");
                    sb.Append("</table>");
                    sb.Append("</td></tr>");
                    sb.Append("</table>");
                    sb.Append("</div><br/>");
                    // The utility buttons get a script that empties divreport and resizes the
                    // frame.
                    sb.Append(General.AppendUtilityButtons(true, "$('#divreport').html('');ResizeIFrame()"));
                }
                else
                {
                    sb.Append("<span class='style24'>No data found !</span>");
                }
            }
            else
            {
                sb.Append("<span class='style24'>Error when getting data !</span>");
            }
        }
        else
        {
            // A non-empty errorMsg is shown in place of the report, whatever table came back.
            sb.Append("<span class='style24'>" + errorMsg + "</span>");
        }
        return sb.ToString();
    }
}
