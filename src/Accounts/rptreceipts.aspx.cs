/*
 * Renders daily receipt and fee reports for a given date as HTML strings that browser script
 * fetches through Ajax calls. Page_Load registers this page and AjaxGeneral so their [AjaxMethod]
 * members can be called. Each report method puts a new CAPAdminDAL in the objAdmin field and
 * queries it. It then builds the markup in a StringBuilder and appends
 * General.AppendUtilityButtons with a client script to run. The receipt methods list receipts in
 * two prefix groups with cash and DD subtotals, a grand total and a net amount. The fee methods
 * pivot per-receipt fee lines into one column per revenue head, with row and column totals.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using Ajax;
using System.Data;

using NsCAPDAL;

public partial class rptreceipts : System.Web.UI.Page
{
    #region ========================== PRIVATE DECLARATIONS =====================

    /// <summary>
    /// Each report method assigns a fresh CAPAdminDAL here before its query, so no data-layer state
    /// carries over from an earlier call.
    /// </summary>
    CAPAdminDAL objAdmin;
    #endregion

    #region ========================== PAGE EVENTS ==========================
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(rptreceipts));
        // AjaxGeneral is registered alongside this page so client script on this page can also
        // call its methods.
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }
    #endregion

    #region ========================== AJAX METHODS ==========================

    [AjaxMethod]
    public string ShowReceipts_Old(string receiptDate)
    {
        StringBuilder strHTML = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        // The returned rows are read below for ReceiptNo, RollNo, StudentName, CashAmt and DDAmt.
        DataTable dtReceipts = objAdmin.GetAggregateReceiptsReport(receiptDate);


        // Null means the query failed. An empty table gets the "no receipts" message instead of an
        // empty grid.
        if (dtReceipts != null)
        {
            if (dtReceipts.Rows.Count > 0)
            {
                strHTML.Append("<div id='tblReport' style='background-color:White'>");
                strHTML.Append(General.ReportHead("RECEIPTS ON " + HttpUtility.HtmlEncode(receiptDate)));
                strHTML.Append("<table style='width:100%' border='1' class='reportTable'>");

                strHTML.Append("<tr class='reportHeading1' align='left'><td style='width:5%'>Sl.No</td>");
                strHTML.Append("<td style='width:10%'>Receipt.No</td><td style='width:15%'>Roll.No</td>");
                strHTML.Append("<td style='width:40%'>Student Name</td><td style='width:15%' align='right'>Cash Amount</td>");
                strHTML.Append("<td align='right'>DD Amount</td>");
                strHTML.Append("</tr>");

                int slno = 1;
                double totalCash = 0;
                double totalDD = 0;
                // First group: receipts whose number starts with neither S nor C, sorted by
                // ReceiptNo. For example, R101 is listed here but S12 and C7 are not. A receipt
                // starting with C matches neither this filter nor the 'S%' filter below, so it
                // stays out of the rows and totals of this report.
                DataRow[] drReceipts = dtReceipts.Select("ReceiptNo Not Like 'S%' And ReceiptNo Not Like 'C%'", "ReceiptNo");

                foreach (DataRow dr in drReceipts)
                {
                    strHTML.Append("<tr class='reportData1' align='left'>");
                    strHTML.Append("<td>" + slno + "</td>");
                    strHTML.Append("<td>" + HttpUtility.HtmlEncode(dr["ReceiptNo"].ToString()) + "</td>");
                    strHTML.Append("<td>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                    strHTML.Append("<td>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                    // The "{0:0,0.00}" format keeps at least two integer digits with group
                    // separators, so 5 shows as 05.00 and 1234.5 as 1,234.50.
                    strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", dr["CashAmt"]));
                    strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", dr["DDAmt"]));
                    strHTML.Append("</tr>");
                    totalCash += Convert.ToDouble(dr["CashAmt"]);
                    totalDD += Convert.ToDouble(dr["DDAmt"]);
                    slno++;
                }
                // This Sub Total covers only the first group. totalCash and totalDD keep running,
                // so the Grand Total below covers both groups.
                strHTML.Append("<tr class='reportHeading1'><td colspan='4' align='right'>Sub Total</td>");
                strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", totalCash) + "</td>");
                strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", totalDD) + "</td></tr>");

                // Second group: receipts starting with S. slno carries on from the first group, so
                // serial numbers run unbroken across the table.
                drReceipts = dtReceipts.Select("ReceiptNo Like 'S%'");
                if (drReceipts.Length > 0)
                {
                    strHTML.Append("<tr><td colspan='6'>&nbsp;</td></tr>");

                    double subTotalCash = 0;
                    double subTotalDD = 0;
                    foreach (DataRow dr in drReceipts)
                    {
                        strHTML.Append("<tr class='reportData1' align='left'>");
                        strHTML.Append("<td>" + slno + "</td>");
                        strHTML.Append("<td>" + HttpUtility.HtmlEncode(dr["ReceiptNo"].ToString()) + "</td>");
                        strHTML.Append("<td>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                        strHTML.Append("<td>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                        strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", dr["CashAmt"]));
                        strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", dr["DDAmt"]));
                        strHTML.Append("</tr>");
                        subTotalCash += Convert.ToDouble(dr["CashAmt"]);
                        subTotalDD += Convert.ToDouble(dr["DDAmt"]);
                        // Each S row adds to its own subtotal and to the running grand totals. For
                        // example, first-group cash of 1000 and S-group cash of 200 give Sub
                        // Totals of 1000 and 200 and a Grand Total of 1200.
                        totalCash += Convert.ToDouble(dr["CashAmt"]);
                        totalDD += Convert.ToDouble(dr["DDAmt"]);
                        slno++;
                    }
                    strHTML.Append("<tr class='reportHeading1'><td colspan='4' align='right'>Sub Total</td>");
                    strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", subTotalCash) + "</td>");
                    strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", subTotalDD) + "</td></tr>");
                    strHTML.Append("<tr><td colspan='6'>&nbsp;</td></tr>");

                }
                strHTML.Append("<tr class='reportHeading1'><td colspan='4' align='right'>Grand Total</td>");
                strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", totalCash) + "</td>");
                strHTML.Append("<td align='right'>" + String.Format("{0:0,0.00}", totalDD) + "</td></tr>");

                strHTML.Append("<tr><td colspan='6'>&nbsp;</td></tr>");
                // Net Amount adds the cash and DD grand totals. For example, 1200 cash plus 300 DD
                // prints 1,500.00.
                strHTML.Append("<tr class='reportHeading1'><td colspan='6'>Net Amount&nbsp;:&nbsp;" + String.Format("{0:0,0.00}", (totalCash + totalDD)) + "</td></tr>");

                strHTML.Append("</table>");
                strHTML.Append("</div><br/>");
                // The script passed to AppendUtilityButtons empties divReceipts and calls
                // ResizeIFrame on the client.
                strHTML.Append(General.AppendUtilityButtons(true, "divReceipts.innerHTML='';ResizeIFrame();"));
            }
            else
            {
                strHTML.Append("<span class='style24'>No receipts on selected day !</span>");
            }
        }
        else
        {
            strHTML.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return strHTML.ToString();
    }

    [AjaxMethod]
    public string ShowFeeParticulars_Old(string receiptDate)
    {
        StringBuilder strHTML = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        // The data set must hold at least four tables: revenue heads, students, per-receipt fee
        // lines and receipt aggregates. Anything fewer, like null, is reported as a database
        // error.
        DataSet dsFee = objAdmin.GetFeeParticularsOnDay(receiptDate);

        if (dsFee != null && dsFee.Tables.Count > 3)
        {
            DataTable dtfee = dsFee.Tables[0];// revnue heads
            DataTable dtStudent = dsFee.Tables[1];// students
            DataTable dtFeeDetails = dsFee.Tables[2];//fee details for students
            DataTable dtAggregate = dsFee.Tables[3];
            // Only the student table decides emptiness here. With no students the "no data"
            // message is returned, even if fee lines exist.
            if (dtStudent.Rows.Count > 0)
            {
                strHTML.Append("<div id='tblReport' style='background-color:White;overflow-x:scroll;width:1000px;float:left'>");
                strHTML.Append(General.ReportHead("PARTICULARS OF FEE RECEIVED AS ON Dt. " + HttpUtility.HtmlEncode(receiptDate)));
                strHTML.Append("<table class='reportTable' border='1' cellspacing='0'>");

                strHTML.Append("<tr class='reportHeading1' align='left'><td>S.No</td><td>Receipt.No</td><td>Roll.No</td><td>Student.Name</td>");

                // dtTable holds the pivot: four fixed columns, then one column per revenue head
                // named by its RevenueId, in dtfee order. The fee cells therefore start at index 4
                // and line up with the header cells written in the same loop.
                DataTable dtTable = new DataTable();
                dtTable.Columns.Add("SNo", Type.GetType("System.Int16"));
                dtTable.Columns.Add("ReceiptNo", Type.GetType("System.String"));
                dtTable.Columns.Add("RollNo", Type.GetType("System.String"));
                dtTable.Columns.Add("SName", Type.GetType("System.String"));

                foreach (DataRow dr in dtfee.Rows)
                {
                    strHTML.Append("<td>" + HttpUtility.HtmlEncode(dr["RevenueName"].ToString()) + "</td>");
                    // A column is named by RevenueId, and adding a column whose name already
                    // exists throws DuplicateNameException. RevenueId values in dtfee must
                    // therefore be unique.
                    dtTable.Columns.Add(dr["RevenueId"].ToString());
                }
                strHTML.Append("<td>Total</td></tr>");

                int slno = 1;
                foreach (DataRow drs in dtStudent.Rows)
                {
                    // A student's receipts are matched when ReceivedFrom equals either the roll
                    // number or the student id. Each match becomes one pivot row with its own
                    // serial number.
                    DataRow[] drAgg = dtAggregate.Select("ReceivedFrom='" + drs["RollNo"].ToString() + "' Or ReceivedFrom='" + drs["StudentId"].ToString() + "'");
                    foreach (DataRow drAggs in drAgg)
                    {
                        // The receipt's fee lines fill the column for their RevenueId, and a later
                        // line for the same head replaces an earlier one. Heads with no line stay
                        // DBNull and print as blank cells.
                        DataRow[] drdetailtemp = dtFeeDetails.Select("ReceiptNo='" + drAggs["ReceiptNo"].ToString() + "'");

                        DataRow drnew = dtTable.NewRow();
                        drnew["SNo"] = slno;
                        drnew["ReceiptNo"] = drAggs["ReceiptNo"].ToString();
                        drnew["RollNo"] = drs["RollNo"].ToString();
                        drnew["SName"] = drs["StudentName"].ToString();

                        foreach (DataRow drs1 in drdetailtemp)
                        {
                            drnew[drs1["RevenueId"].ToString()] = drs1["Amount"];
                        }
                        dtTable.Rows.Add(drnew);
                        slno++;
                    }
                }
                // Final Report styling
                double[] totalFeeColumnWise = new double[dtfee.Rows.Count]; // size of the fee array
                // totalFeeColumnWise holds one running sum per revenue head, indexed like the
                // pivot columns without the four fixed ones.
                int FeeLen = totalFeeColumnWise.Length;
                double TotalFeePerPerson = 0;
                foreach (DataRow dr in dtTable.Rows)
                {
                    TotalFeePerPerson = 0;
                    strHTML.Append("<tr class='reportData1' align='left'>");
                    strHTML.Append("<td>" + dr[0].ToString() + "</td><td>" + HttpUtility.HtmlEncode(dr[1].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr[2].ToString()) + "</td><td>" + HttpUtility.HtmlEncode(dr[3].ToString()) + "</td>");
                    int colcount;
                    for (colcount = 0; colcount < FeeLen; colcount++)
                    {
                        // Fee amounts print through ToString as stored. The row total uses
                        // "{0:n}", so with comma and point separators 1500 prints as 1,500.00.
                        // DBNull cells print blank and add nothing to either total.
                        if (dr[colcount + 4] != DBNull.Value)
                        {
                            TotalFeePerPerson += Convert.ToDouble(dr[colcount + 4]);
                            totalFeeColumnWise[colcount] += Convert.ToDouble(dr[colcount + 4]);
                            strHTML.Append("<td align='right'>" + dr[colcount + 4].ToString() + "</td>");
                        }
                        else
                        {
                            strHTML.Append("<td>&nbsp;</td>");
                        }
                    }
                    strHTML.Append("<td align='right'>" + String.Format("{0:n}", TotalFeePerPerson) + "</td>");
                    strHTML.Append("</tr>");
                }

                TotalFeePerPerson = 0;
                strHTML.Append("<tr class='reportHeading1'><td colspan='4' align='right'>GRAND TOTAL</td>");
                int x;
                for (x = 0; x < totalFeeColumnWise.Length; x++)
                {
                    // A head whose column total is not positive prints an empty cell and is left
                    // out of the final total. For example, column totals of 500, 0 and 250 print
                    // 500.00, a blank and 250.00, with 750.00 at the end.
                    strHTML.Append("<td align='right'>" + (totalFeeColumnWise[x] > 0 ? String.Format("{0:n}", totalFeeColumnWise[x]) : "") + "</td>");
                    TotalFeePerPerson += totalFeeColumnWise[x] > 0 ? totalFeeColumnWise[x] : 0;
                }
                strHTML.Append("<td align='right'>" + string.Format("{0:n}", TotalFeePerPerson) + "</td></tr>");
                strHTML.Append("</table>");

                strHTML.Append("</div>");
                // The utility buttons' script calls _onRBClick with null.
                strHTML.Append("<br/>" + General.AppendUtilityButtons(true, "_onRBClick(null)"));
            }
            else
            {
                strHTML.Append("<span class='style24'>No data found on selected date !</span>");
            }

        }
        else
        {
            strHTML.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return strHTML.ToString();
    }

    [AjaxMethod]
    public string ShowReceipts(string receiptDate)
    {
        StringBuilder strHTML = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataTable dtReceipts = objAdmin.GetAggregateReceiptsReport(receiptDate);


        if (dtReceipts != null)
        {
            if (dtReceipts.Rows.Count > 0)
            {
                strHTML.Append("<div id='tblReport' style='background-color:White'>");
                strHTML.Append(General.ReportHead("RECEIPTS ON " + HttpUtility.HtmlEncode(receiptDate)));
                strHTML.Append("<table style='width:100%' border='1' class='reportTable'>");

                strHTML.Append("<tr class='reportHeading2WithBackground' align='left'>");
                strHTML.Append("<td class='headcellBorder'>Sl.No</td>");
                strHTML.Append("<td class='headcellBorder' align='left'>Receipt.No</td>");
                strHTML.Append("<td class='headcellBorder' align='left'>Roll.No</td>");
                strHTML.Append("<td class='headcellBorder' align='left'>Student Name</td>");
                strHTML.Append("<td align='right' class='headcellBorder'>Cash Amount</td>");
                strHTML.Append("<td align='right' class='headcellBorder'>DD Amount</td>");
                strHTML.Append("<td align='left' class='headcellBorder'>Generated By</td>");
                strHTML.Append("</tr>");

                int slno = 1;
                double totalCash = 0;
                double totalDD = 0;
                // First group: receipts starting with neither SCH nor C, sorted by ReceiptNo. A
                // plain S receipt such as S12 stays in this group, while SCH3 and C7 go to the
                // second group.
                DataRow[] drReceipts = dtReceipts.Select("ReceiptNo Not Like 'SCH%' And ReceiptNo Not Like 'C%'", "ReceiptNo");

                foreach (DataRow dr in drReceipts)
                {
                    strHTML.Append("<tr>");
                    strHTML.Append("<td align='left' class='cellBorder'>" + slno + "</td>");
                    strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["ReceiptNo"].ToString()) + "</td>");
                    strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                    strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                    strHTML.Append("<td align='right' class='cellBorder'>" + String.Format("{0:0,0.00}", dr["CashAmt"]));
                    strHTML.Append("<td align='right' class='cellBorder'>" + String.Format("{0:0,0.00}", dr["DDAmt"]));
                    // Generated By shows empname and falls back to relievedemployee when empname
                    // is empty. A DBNull empname also becomes an empty string through ToString, so
                    // it falls back too.
                    strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["empname"].ToString() != String.Empty ? dr["empname"].ToString() : dr["relievedemployee"].ToString()) + "</td>");
                    strHTML.Append("</tr>");
                    totalCash += Convert.ToDouble(dr["CashAmt"]);
                    totalDD += Convert.ToDouble(dr["DDAmt"]);
                    slno++;
                }
                // The subtotal row appears only when the group collected a positive cash or DD
                // amount, so a group whose amounts are all zero gets no subtotal row.
                if (totalCash > 0 || totalDD > 0)
                {
                    strHTML.Append("<tr class='reportHeading2WithBackground'>");
                    strHTML.Append("<td colspan='4' class='headcellBorder' align='right'>Sub Total</td>");
                    strHTML.Append("<td align='right' class='headcellBorder'>" + String.Format("{0:0,0.00}", totalCash) + "</td>");
                    strHTML.Append("<td align='right' class='headcellBorder'>" + String.Format("{0:0,0.00}", totalDD) + "</td>");
                    strHTML.Append("<td class='headcellBorder'>&nbsp;</td>");
                    strHTML.Append("</tr>");
                }
                // Second group: exactly the receipts the first filter left out (SCH or C
                // prefixes). No sort order is given, unlike the first group.
                drReceipts = dtReceipts.Select("ReceiptNo Like 'SCH%' or receiptno like 'C%'");
                if (drReceipts.Length > 0)
                {
                    strHTML.Append("<tr><td colspan='6'>&nbsp;</td></tr>");

                    double subTotalCash = 0;
                    double subTotalDD = 0;
                    foreach (DataRow dr in drReceipts)
                    {
                        // slno keeps counting from the first group, and each row here adds to both
                        // the group subtotal and the running grand totals.
                        strHTML.Append("<tr >");
                        strHTML.Append("<td class='cellBorder'>" + slno + "</td>");
                        strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["ReceiptNo"].ToString()) + "</td>");
                        strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["RollNo"].ToString()) + "</td>");
                        strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["StudentName"].ToString()) + "</td>");
                        strHTML.Append("<td align='right' class='cellBorder'>" + String.Format("{0:0,0.00}", dr["CashAmt"]));
                        strHTML.Append("<td align='right' class='cellBorder'>" + String.Format("{0:0,0.00}", dr["DDAmt"]));
                        strHTML.Append("<td class='cellBorder' align='left'>" + HttpUtility.HtmlEncode(dr["empname"].ToString() != String.Empty ? dr["empname"].ToString() : dr["relievedemployee"].ToString()) + "</td>");
                        strHTML.Append("</tr>");
                        subTotalCash += Convert.ToDouble(dr["CashAmt"]);
                        subTotalDD += Convert.ToDouble(dr["DDAmt"]);
                        totalCash += Convert.ToDouble(dr["CashAmt"]);
                        totalDD += Convert.ToDouble(dr["DDAmt"]);
                        slno++;
                    }
                    if (subTotalCash > 0 || subTotalDD > 0)
                    {
                        strHTML.Append("<tr class='reportHeading2WithBackground'><td colspan='4' align='right'>Sub Total</td>");
                        strHTML.Append("<td align='right' class='headcellBorder'>" + String.Format("{0:0,0.00}", subTotalCash) + "</td>");
                        strHTML.Append("<td align='right' class='headcellBorder'>" + String.Format("{0:0,0.00}", subTotalDD) + "</td>");
                        strHTML.Append("<td class='headcellBorder'>&nbsp;</td>");
                        strHTML.Append("</tr>");
                    }

                }
                // Grand Total and Net Amount appear only when some positive cash or DD amount
                // exists across both groups. For example, 800 cash and 200 DD give a Net Amount of
                // 1,000.00.
                if (totalCash > 0 || totalDD > 0)
                {
                    strHTML.Append("<tr class='reportHeading2WithBackground'><td colspan='4' align='right'>Grand Total</td>");
                    strHTML.Append("<td align='right' class='headcellBorder'>" + String.Format("{0:0,0.00}", totalCash) + "</td>");
                    strHTML.Append("<td align='right' class='headcellBorder'>" + String.Format("{0:0,0.00}", totalDD) + "</td>");
                    strHTML.Append("<td class='headcellBorder'>&nbsp;</td>");
                    strHTML.Append("</tr>");
                    strHTML.Append("<tr class='reportHeading2WithBackground'><td class='headcellBorder' colspan='7'>Net Amount&nbsp;:&nbsp;" + String.Format("{0:0,0.00}", (totalCash + totalDD)) + "</td></tr>");
                }

                strHTML.Append("</table>");
                strHTML.Append("</div><br/>");
                strHTML.Append(General.AppendUtilityButtons(true, "divReceipts.innerHTML='';ResizeIFrame();"));
            }
            else
            {
                strHTML.Append("<span class='style24'>No receipts on selected day !</span>");
            }
        }
        else
        {
            strHTML.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return strHTML.ToString();
    }

    [AjaxMethod]
    public string ShowFeeParticulars(string receiptDate)
    {
        StringBuilder strHTML = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        DataSet dsFee = objAdmin.GetFeeParticularsOnDay(receiptDate);

        if (dsFee != null && dsFee.Tables.Count > 3)
        {
            DataTable dtfee = dsFee.Tables[0];// revnue heads
            DataTable dtStudent = dsFee.Tables[1];// students
            DataTable dtFeeDetails = dsFee.Tables[2];//fee details for students
            DataTable dtAggregate = dsFee.Tables[3];
            // The aggregate table decides emptiness here, because pivot rows are built per
            // aggregate receipt rather than per student.
            if (dtAggregate.Rows.Count > 0)
            {
                DataView dv = dtFeeDetails.DefaultView;
                // Columns are limited to revenue heads that occur in the day's fee lines.
                // ToTable(true, "revenueid") keeps one row per distinct revenueid.
                DataTable dtfeedistinct = dv.ToTable(true, "revenueid");//get distinct revenue heads

                strHTML.Append("<div id='tblReport' style='background-color:White;overflow-x:scroll;width:1000px;'>");
                strHTML.Append("<table width='95%' class='reportTable' cellpadding='2' cellspacing='0'>");
                strHTML.Append("<tr><td align='center'>" + General.ReportHead("PARTICULARS OF FEE RECEIVED AS ON Dt. " + HttpUtility.HtmlEncode(receiptDate)) + "</td></tr>");

                strHTML.Append("<tr><td valign='top' align='center'>");
                strHTML.Append("<table width='100%' cellpadding='2' cellspacing='0'>");


                strHTML.Append("<tr class='reportHeading2WithBackground' align='left'>");
                strHTML.Append("<td class='headcellBorder'>S.No</td>");
                strHTML.Append("<td class='headcellBorder'>Receipt.No</td>");
                strHTML.Append("<td class='headcellBorder'>Roll.No</td>");
                strHTML.Append("<td class='headcellBorder'>Student.Name</td>");

                DataTable dtTable = new DataTable();
                dtTable.Columns.Add("SNo", Type.GetType("System.Int16"));
                dtTable.Columns.Add("ReceiptNo", Type.GetType("System.String"));
                dtTable.Columns.Add("RollNo", Type.GetType("System.String"));
                dtTable.Columns.Add("SName", Type.GetType("System.String"));
                // generatedby is a fifth fixed column, so the fee columns start at index 5 in this
                // method.
                dtTable.Columns.Add("generatedby", Type.GetType("System.String"));

                foreach (DataRow dr in dtfeedistinct.Rows)
                {
                    // Each distinct id is looked up in dtfee for its display name, with the id
                    // compared as an unquoted number. An id with no dtfee entry gets neither a
                    // header cell nor a column.
                    DataRow[] drtemp = dtfee.Select("revenueid=" + dr["revenueid"].ToString());
                    if (drtemp.Length > 0)
                    {
                        strHTML.Append("<td class='headcellBorder'>" + HttpUtility.HtmlEncode(drtemp[0]["RevenueName"].ToString()) + "</td>");
                        dtTable.Columns.Add(drtemp[0]["RevenueId"].ToString());
                    }
                }
                strHTML.Append("<td class='headcellBorder' align='right'>Total</td>");
                strHTML.Append("<td class='headcellBorder' align='left'>Generated By</td>");
                strHTML.Append("</tr>");

                int slno = 1;
                foreach (DataRow drs in dtAggregate.Rows)
                {
                    string strRollno = string.Empty;
                    string strStudName = string.Empty;
                    // A receipt with no fee lines is skipped and uses no serial number.
                    DataRow[] drAgg2 = dtFeeDetails.Select("receiptno='" + drs["receiptno"].ToString() + "'");
                    if (drAgg2.Length > 0)
                    {
                        // The student is found by matching the first fee line's receivedfrom
                        // against rollno. Without a match, the roll number and name stay empty
                        // strings.
                        DataRow[] drtemp1 = dtStudent.Select("rollno='" + drAgg2[0]["receivedfrom"].ToString() + "'");
                        if (drtemp1.Length > 0)
                        {
                            strRollno = drAgg2[0]["receivedfrom"].ToString();
                            strStudName = drtemp1[0]["studentname"].ToString();
                        }
                        DataRow drnew = dtTable.NewRow();
                        drnew["SNo"] = slno;
                        drnew["ReceiptNo"] = drs["ReceiptNo"].ToString();
                        drnew["RollNo"] = strRollno;
                        drnew["SName"] = strStudName;
                        // Generated By falls back to relievedempname when empname is empty.
                        drnew["generatedby"] = drs["empname"].ToString()!=string.Empty?drs["empname"].ToString():drs["relievedempname"].ToString();

                        foreach (DataRow dr in drAgg2)
                        {
                            // Compute sums every line of this receipt for the head, so repeated
                            // lines add up rather than overwrite: lines of 300 and 200 for one
                            // head give 500. A head that appears on several lines is recomputed
                            // each time with the same result, and a null or DBNull sum is stored
                            // as 0.
                            object objsum = dtFeeDetails.Compute("sum(amount)", "receiptno='" + drs["receiptno"].ToString() + "' and revenueid=" + dr["revenueid"].ToString());
                            drnew[dr["RevenueId"].ToString()] =(objsum!=null && objsum!= System.DBNull.Value)?objsum:0;
                        }
                        dtTable.Rows.Add(drnew);
                        slno++;
                    }
                }

                // Final Report styling
                double[] totalFeeColumnWise = new double[dtfeedistinct.Rows.Count]; // size of the fee array
                // One running total per distinct head, in the same order the head columns were
                // added.
                int FeeLen = totalFeeColumnWise.Length;
                double TotalFeePerPerson = 0;
                foreach (DataRow dr in dtTable.Rows)
                {
                    TotalFeePerPerson = 0;
                    strHTML.Append("<tr align='left'>");
                    strHTML.Append("<td class='cellBorder'>" + dr[0].ToString() + "</td>");
                    strHTML.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr[1].ToString()) + "</td>");
                    strHTML.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr[2].ToString()) + "</td>");
                    strHTML.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr[3].ToString()) + "</td>");
                    int colcount;
                    for (colcount = 0; colcount < FeeLen; colcount++)
                    {
                        // The offset 5 skips SNo, ReceiptNo, RollNo, SName and generatedby, so
                        // colcount 0 reads the first revenue-head column.
                        if (dr[colcount + 5] != DBNull.Value)
                        {
                            TotalFeePerPerson += Convert.ToDouble(dr[colcount + 5]);
                            totalFeeColumnWise[colcount] += Convert.ToDouble(dr[colcount + 5]);
                            strHTML.Append("<td align='right' class='cellBorder'>" + dr[colcount + 5].ToString() + "</td>");
                        }
                        else
                        {
                            strHTML.Append("<td class='cellBorder'>&nbsp;</td>");
                        }
                    }
                    strHTML.Append("<td align='right' class='cellBorder'>" + String.Format("{0:n}", TotalFeePerPerson) + "</td>");
                    // generatedby prints after the row total to match the header order, where
                    // Total comes before Generated By.
                    strHTML.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["generatedby"].ToString()) + "</td>");
                    strHTML.Append("</tr>");
                }

                TotalFeePerPerson = 0;
                strHTML.Append("<tr class='reportHeading2WithBackground'><td colspan='4' class='headcellBorder' align='right'>GRAND TOTAL</td>");
                int x;
                for (x = 0; x < totalFeeColumnWise.Length; x++)
                {
                    // As in the per-row pass, a head whose total is not positive prints blank and
                    // is left out of the overall grand total.
                    strHTML.Append("<td align='right' class='headcellBorder'>" + (totalFeeColumnWise[x] > 0 ? String.Format("{0:n}", totalFeeColumnWise[x]) : "") + "</td>");
                    TotalFeePerPerson += totalFeeColumnWise[x] > 0 ? totalFeeColumnWise[x] : 0;
                }
                strHTML.Append("<td align='right' class='headcellBorder'>" + string.Format("{0:n}", TotalFeePerPerson) + "</td>");
                strHTML.Append("<td class='headcellBorder'>&nbsp;</td>");
                strHTML.Append("</tr>");
                strHTML.Append("</table>");
                strHTML.Append("</td></tr>");
                strHTML.Append("</table>");
                strHTML.Append("</div>");
                // The utility buttons' script calls _onRBClick with null, as the other fee report
                // does.
                strHTML.Append("<br/>" + General.AppendUtilityButtons(true, "_onRBClick(null)"));
            }
            else
            {
                strHTML.Append("<span class='style24'>No data found on selected date !</span>");
            }

        }
        else
        {
            strHTML.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return strHTML.ToString();
    }
    #endregion
}
