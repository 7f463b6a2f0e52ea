/*
 * Builds a day book or profit-and-loss report for revenue heads as an HTML string returned to the
 * browser through an Ajax call. On first load Page_Load fills divHeads with a heads drop-down read
 * from CAPStoresDAL, and the value chosen there later arrives as headId. ShowReport reorders its
 * arguments and hands them to GenerateDayBookReport. That method fetches credit, debit and
 * opening-balance tables for the date or range. It renders a detailed ledger for one head, or a
 * per-head summary when the head id is not positive.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using Ajax;
using AmountInWords;
using System.Web;
using System.Text;
using NsCAPDAL;

public partial class Accounts_DayBook : System.Web.UI.Page
{
    #region Event Handlers
    #region Page Events
    /// <summary>
    /// Page load event handler.
    /// <para>Registers the ajax types and, on first load, builds the heads drop down.</para>
    /// </summary>
    /// <param name="sender">Event source object.</param>
    /// <param name="e">EventArgs General event handler object with no event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both registrations run on every request, postbacks included, so the client proxies for
        // ShowReport and the shared AjaxGeneral methods are always emitted.
        Utility.RegisterTypeForAjax(typeof(Accounts_DayBook));     //Registers the methods marked with [AjaxMethod]
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        // Page Load Started
        if (!IsPostBack)
        {
            StringBuilder sb = new StringBuilder();
            objStores = new CAPStoresDAL();
            DataTable dtHeads = objStores.GetRevenueAllHeads();
            // Choosing another head empties divReport, so a report for the previous head never
            // stays on screen next to the new choice.
            sb.Append("<select id='ddlHeads' onchange=\"$('#divReport').empty();ResizeIFrame()\">");
            // When no heads come back the select is still opened and closed, but it has no options
            // at all, not even the -All- entry.
            if (dtHeads != null && dtHeads.Rows.Count > 0)
            {
                // The -All- option carries value 0, which reaches GenerateDayBookReport as a head
                // id that fails the HeadId > 0 test and so selects the summary layout.
                sb.Append("<option value='0'>-All-</option>");
                foreach (DataRow drHead in dtHeads.Rows)
                {
                    sb.Append("<option value='" + drHead["RevenueId"].ToString() + "' >" + drHead["RevenueName"].ToString() + "</option>");
                }
            }
            sb.Append("</select>");
            divHeads.InnerHtml = sb.ToString();
            // The master page's body element is looked up by id; when it is absent the onload hook
            // is simply not attached.
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
            {
                body.Attributes.Add("onload", "onBodyLoad();");
            }
        }
    }
    #endregion

    #region Button Events
    /// <summary>
    /// Ajax method that generates the report.
    /// <para>Returns the day book or profit and loss report as html.</para>
    /// </summary>
    [AjaxMethodAttribute]
    public string ShowReport(int headId, string headName, string fromDate, int[] arrHeadId, string[] arrHeadName, bool showReportHead, bool showCredits, bool showDebits, string toDate, string reportType)
    {
        // The parameter order differs from GenerateDayBookReport: toDate arrives after the flags
        // here but is passed fourth. char.Parse throws unless reportType is exactly one character,
        // and only 'D' or 'P' produce a report.
        return GenerateDayBookReport(headId, headName, fromDate, toDate, arrHeadId, arrHeadName, showReportHead, showCredits, showDebits, char.Parse(reportType));
    }
    #endregion
    #endregion

    #region Methods
    private string GenerateDayBookReport(int HeadId, string HeadName, string FromDate, string ToDate, int[] ArrHeadId, string[] ArrHeadName, bool ShowReportHead, bool ShowCredits, bool ShowDebits, char ReportType)
    {
        StringBuilder strBuild = new StringBuilder();
        // FromDate is replaced by the converted value, so the data query and the heading text both
        // use the converted form.
        FromDate = General.DateConversion(FromDate);
        CAPStoresDAL objStores = new CAPStoresDAL();
        DataSet ds = new DataSet ();
        string rptHead=string.Empty;
        // Any report type other than 'D' or 'P' leaves ds as an empty DataSet, which fails the
        // table-count check below and makes the method return an empty string.
        if (ReportType == 'D')
        {
            ds = objStores.GetDayBook(HeadId, FromDate);
            rptHead = HeadName.ToUpper() + "&nbsp;DAY TRANSACTIONS ON " + FromDate;
        }
        else if (ReportType == 'P')
        {
            // An empty ToDate is passed on unconverted, so the range query and the heading receive
            // it empty.
            if (ToDate != string.Empty)
            {
                ToDate = General.DateConversion(ToDate);
            }
            ds = objStores.GetProfitAndLoss(HeadId, FromDate,ToDate);
            rptHead = HeadName.ToUpper() + "&nbsp;PROFIT & LOSS FOR DATE RANGE " + FromDate+" - "+ToDate;
        }
        if (ds != null && ds.Tables.Count > 1)
        {
            // The results of GetDayBook and GetProfitAndLoss are read by position: table 0 holds
            // credits, table 1 debits and table 2 opening balances, and the summary layout filters
            // each of them by HeadId.
            DataTable dtCredits = ds.Tables[0];
            DataTable dtDebits = ds.Tables[1];
            DataTable dtOpening = ds.Tables[2];
            strBuild.Append("<div id='tblReport' style='background-color:White'>");
            strBuild.Append("<table width='95%' cellpadding='2' cellspacing='0'>"); //main table starts
            if(ShowReportHead)
                strBuild.Append("<tr><td colspan='2'>" + General.ReportHead(rptHead) + "</td></tr>");
            else
            {
                strBuild.Append("<tr class='reportHeading2WithBackground'><td>" + rptHead + "</td>");
                strBuild.Append("<td align='center' style='width:75px'></td></tr>");
            }
            strBuild.Append("<tr><td colspan='2'><table width='75%' cellspacing='0' cellpadding='2'>");

            // Detail report
            AmountInWords.AmountInWords objAmtinWords = new AmountInWords.AmountInWords();
            double OpAmount=0, totcramt=0,totdramt=0;
            int colcount,i;
                double TotalAmt=0;
                int j;
            int slNo = 1;
            // A positive head id renders the ledger for that one head; zero or a negative id
            // renders one summary row for each entry of ArrHeadId.
            if (HeadId > 0)
            {
                // If the head has neither credits nor debits in the period, no rows are added
                // inside the inner table, not even the opening balance.
                if (dtCredits.Rows.Count > 0 || dtDebits.Rows.Count > 0)
                {
                    // The column count is serial number plus particulars plus one for each shown
                    // amount column. With credits and debits both shown it is 4, so the balance
                    // label spans 3 columns and the amount sits in the last.
                    colcount = 2;

                    if (ShowCredits)
                        colcount++;
                    if (ShowDebits)
                        colcount++;
                    // The single-head ledger reads the opening balance from the first opening row
                    // only; this starts the running total that credits raise and debits lower.
                    TotalAmt = Convert.ToDouble(dtOpening.Rows[0]["OPBalAmount"]);
                    strBuild.Append("<tr class='reportHeading2WithBackground'><td align='left' colspan='" + (colcount - 1) + "' class='cellBorder'>Opening Balance</td><td align='right' class='cellBorder'>" + string.Format("{0:0,0.00}", TotalAmt) + "</td></tr>");
                    strBuild.Append("<tr class='reportHeading2WithBackground'><td colspan='" + colcount + "' class='cellBorder' align='right'>" + objAmtinWords.ConvertIntoWords(Convert.ToDecimal(TotalAmt)) + "</td></tr>");
                    strBuild.Append("<tr class='reportHeading2WithBackground'>");
                    strBuild.Append("<td class='cellBorder'>&nbsp;</td>");
                    strBuild.Append("<td class='cellBorder' align='left'>Particulars</td>");
                    if (ShowCredits)
                        strBuild.Append("<td class='cellBorder' align='right'>Credit</td>");
                    if (ShowDebits)
                        strBuild.Append("<td class='cellBorder' align='right'>Debit</td>");

                    strBuild.Append("</tr>");
                    // The serial number i is not reset between the credit and debit loops, so
                    // debits continue numbering after the last credit.
                    i = 1;
                    totcramt = 0;
                    totdramt = 0;
                    if (ShowCredits)
                    {
                        foreach (DataRow drCredits in dtCredits.Rows)
                        {
                            OpAmount = Convert.ToDouble(drCredits["Amount"]);
                            strBuild.Append("<tr>");
                            strBuild.Append("<td class='cellBorder'>" + i + "</td>");
                            strBuild.Append("<td class='cellBorder' align='left'>" + drCredits["Person"].ToString() + "</td>");
                            strBuild.Append("<td align'right' class='cellBorder' align='right'>" + string.Format("{0:0,0.00}", OpAmount) + "</td>");
                            if (ShowDebits)
                                strBuild.Append("<td align'right' class='cellBorder' align='right'>0.00</td>");
                            strBuild.Append("</tr>");
                            i++;
                            totcramt += OpAmount;
                        }
                    }
                    // The closing balance is opening plus credits minus debits: an opening of
                    // 1000, credits of 500 and debits of 200 give 1300. A hidden column adds
                    // nothing, because its total stays 0.
                    TotalAmt += totcramt;
                    if (ShowDebits)
                    {
                        foreach (DataRow drDebits in dtDebits.Rows)
                        {
                            OpAmount = Convert.ToDouble(drDebits["Amount"]);
                            strBuild.Append("<tr>");
                            strBuild.Append("<td class='cellBorder'>" + i + "</td>");
                            strBuild.Append("<td class='cellBorder' align='left'>" + drDebits["Person"].ToString() + "</td>");
                            if (ShowCredits)
                                strBuild.Append("<td align'right' class='cellBorder' align='right'>0.00</td>");
                            strBuild.Append("<td align'right' class='cellBorder' align='right'>" + string.Format("{0:0,0.00}", OpAmount) + "</td>");
                            strBuild.Append("<td align'right' class='cellBorder'></td>");
                            strBuild.Append("</tr>");
                            i++;
                            totdramt += OpAmount;
                        }
                    }
                    TotalAmt -= totdramt;
                    strBuild.Append("<tr class='reportHeading2WithBackground'><td align='left' colspan='2' class='cellBorder'>Day Total</td>");
                    if (ShowCredits)
                        strBuild.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0,0.00}", totcramt) + "</td>");
                    if (ShowDebits)
                        strBuild.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0,0.00}", totdramt) + "</td>");
                    strBuild.Append("</tr>");
                    strBuild.Append("<tr class='reportHeading2WithBackground'><td align='left' colspan='" + (colcount - 1) + "' class='cellBorder'>Closing Balance</td><td align='right' class='cellBorder'>" + string.Format("{0:0,0.00}", TotalAmt) + "</td></tr>");
                    // A negative closing balance shows a blank row instead of the amount in words.
                    if(TotalAmt>=0)    
                    strBuild.Append("<tr class='reportHeading2WithBackground'><td colspan='" + colcount + "' class='cellBorder' align='right'>" + objAmtinWords.ConvertIntoWords(Convert.ToDecimal(TotalAmt)) + "</td></tr>");
                    else
                        strBuild.Append("<tr class='reportHeading2WithBackground'><td colspan='" + colcount + "' class='cellBorder' align='right'>&nbsp;</td></tr>");
                }
            }
            else
            {
                strBuild.Append("<tr class='reportHeading2WithBackground'>");
                strBuild.Append("<td>Sl.No</td><td align='left'>Particulars</td><td align='right'>Opening Balance</td><td align='right'>Credit</td><td align='right'>Debit</td><td align='right'>Closing Balance</td>");
                TotalAmt = 0;
                slNo = 1;
                // Each summary row pairs ArrHeadId[j] with ArrHeadName[j] by index, so both arrays
                // must have the same length and order.
                for (j = 0; j < ArrHeadId.Length; j++)
                {
                    // DataTable.Compute returns DBNull when no row matches the head. The checks
                    // below skip that value, so the totals stay unchanged for such a head.
                    object OpCredit = dtCredits.Compute("Sum(Amount)", "HeadId=" + ArrHeadId[j]);
                    object OpDebit = dtDebits.Compute("Sum(Amount)", "HeadId=" + ArrHeadId[j]);
                    // A head with no opening-balance row starts from 0.
                    DataRow[] drOpBal = dtOpening.Select("HeadId="+ArrHeadId[j]);
                    OpAmount = 0;
                    if (drOpBal.Length > 0)
                    {
                        OpAmount = Convert.ToDouble(drOpBal[0]["OPBalAmount"]);
                    }
                    // Here TotalAmt sums only the opening balances across heads. Credits and
                    // debits are kept in totcramt and totdramt and are combined only in the grand
                    // total row.
                    TotalAmt += OpAmount;
                    strBuild.Append("<tr>");
                    strBuild.Append("<td class='cellBorder'>" + slNo + "</td>");
                    strBuild.Append("<td class='cellBorder' align='left'>" + ArrHeadName[j] + "</td>");
                    strBuild.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0,0.00}", OpAmount) + "</td>");
                    // The credit and debit figures are links that call onShowClick with the head's
                    // id and name; the two links differ only in the final pair of flags.
                    strBuild.Append("<td class='cellBorder' align='right'>&nbsp;<span class='spanLink' onclick=\"onShowClick(true," + ArrHeadId[j] + ",'" + ArrHeadName[j] + "',true,false)\"><u>" + string.Format("{0:0,0.00}", OpCredit) + "</u></span></td>");
                    strBuild.Append("<td class='cellBorder' align='right'>&nbsp;<span class='spanLink' onclick=\"onShowClick(true," + ArrHeadId[j] + ",'" + ArrHeadName[j] + "',false,true)\"><u>" + string.Format("{0:0,0.00}", OpDebit) + "</u></span></td>");
                    if (OpCredit != null && OpCredit != DBNull.Value)
                    {
                        OpAmount += Convert.ToDouble(OpCredit);
                        totcramt += Convert.ToDouble(OpCredit);
                    }
                    if (OpDebit != null && OpDebit != DBNull.Value)
                    {
                        OpAmount -= Convert.ToDouble(OpDebit);
                        totdramt += Convert.ToDouble(OpDebit);
                    }
                    // The row's closing figure is its opening plus its credit sum minus its debit
                    // sum, e.g. 100 + 40 - 15 = 125.
                    strBuild.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0,0.00}", OpAmount) + "</td>");
                    strBuild.Append("</tr>");
                    slNo++;
                }
                strBuild.Append("<tr class='reportHeading2WithBackground'>");
                strBuild.Append("<td colspan='2' align='right'>Grand Total</td>");
                strBuild.Append("<td class='cellBorder' align='right'>" + string.Format("{0:0.00}", TotalAmt) + "</td>");
                strBuild.Append("<td align='right' class='cellBorder'>" + totcramt.ToString("#.00") + "</td>");
                strBuild.Append("<td align='right' class='cellBorder'>" + totdramt.ToString("#.00") + "</td>");
                // The grand closing balance is the summed openings plus the net movement, which
                // equals the sum of the row closing figures.
                strBuild.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", TotalAmt + (totcramt - totdramt)) + "</td>");
                strBuild.Append("</tr>");
            }
            strBuild.Append("</table></td></tr>");
            strBuild.Append("</table>");
            strBuild.Append("</div>"); //main table end
            // Utility buttons are added only with the full report heading; they are given a script
            // that clears _divreport and _divdetails and resizes the frame.
            if (ShowReportHead)
                strBuild.Append("<br/>" + General.AppendUtilityButtons(true, "_divreport.innerHTML='';_divdetails.innerHTML='';ResizeIFrame();"));
        }
        return strBuild.ToString();
    }
    #endregion

    #region Objects
    /// <summary>
    /// Assigned in Page_Load; GenerateDayBookReport creates and uses its own local instance
    /// instead.
    /// </summary>
    CAPStoresDAL objStores;
    protected HtmlGenericControl divHeads;
    #endregion
}
