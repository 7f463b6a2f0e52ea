/*
 * Builds HTML audit reports of receipt or expenditure transactions over a date range, showing who
 * inserted, updated and deleted each one and when. Page_Load registers this class and AjaxGeneral
 * for Ajax calls. The browser then calls ShowHistory for a flat list of transactions or
 * ShowHistoryByEmployee for a list grouped by employee. Both methods pass the incoming dates
 * through General.DateConversion before querying CAPAdminDAL and printing them in the heading.
 * Both treat a transType of "R" as receipts and any other value as expenditure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Ajax;
using System.Data;

public partial class Accounts_historytracking : System.Web.UI.Page
{
    #region Global Declarations
    /// <summary>
    /// Each Ajax method assigns this field a new instance before using it.
    /// </summary>
    NsCAPDAL.CAPAdminDAL objAdmin;

    #endregion
    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Accounts_historytracking));
        Ajax.Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
    }
    /// <summary>
    /// Shows the History.
    /// </summary>
    /// <param name="transType">Type of the trans.</param>
    /// <param name="fromDate">From date.</param>
    /// <param name="toDate">To date.</param>
    /// <returns></returns>
    [AjaxMethod()]
    public string ShowHistory(string transType, string fromDate, string toDate)
    {
        StringBuilder sb = new StringBuilder();

        objAdmin = new NsCAPDAL.CAPAdminDAL();
        // The report heading prints these converted strings, not the values the caller sent.
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);
        // char.Parse throws unless transType is exactly one character, so callers must send a
        // single letter such as "R".
        DataTable dt = objAdmin.GetAccountTransactionsHistory(char.Parse(transType), fromDate, toDate);
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                // transType becomes the full word for the heading and is cut back to its first
                // letter at the next step. Any code other than "R" turns into EXPENDITURE and then
                // "E", which selects the Voucher.No column.
                transType = (transType == "R" ? "RECEIPTS" : "EXPENDITURE");
                sb.Append("<div style='background-color:White' id='tblReport'>");
                sb.Append("<table width='95%' cellspacing='0' cellpadding='2' class='reportTable'>");
                sb.Append("<tr><td>");
                sb.Append(General.ReportHead(transType + " HISTORY TRACKING FOR DATE RANGE (" + fromDate + " TO " + toDate + ")"));
                sb.Append("</td></tr>");
                transType = transType.Substring(0, 1);
                sb.Append("<tr><td valign='top'><table width='100%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr class='reportHeading2WithBackground' align='left'>");
                sb.Append("<td class='headcellBorder'>Sl.No</td>");
                sb.Append("<td class='headcellBorder'>" + (transType == "R" ? "Receipt.No" : "Voucher.No") + "</td>");
                sb.Append("<td  align='right' class='headcellBorder'>Amount</td>");
                sb.Append("<td colspan='2' class='headcellBorder' align='center'>Insert Details</td>");
                sb.Append("<td colspan='3' class='headcellBorder' align='center'>Update Details</td>");
                sb.Append("<td colspan='3' class='headcellBorder' align='center'>Delete Details</td>");
                sb.Append("</tr>");
                // In the second header row, three blank cells sit under Sl.No, the number and
                // Amount. User/Date for insert and User/Date/Reason for update and delete follow,
                // giving eight detail cells that match the 2+3+3 colspans above.
                sb.Append("<tr class='reportHeading2WithBackground' align='left'>");
                sb.Append("<td class='headcellBorder' colspan='3'>&nbsp;</td>");
                sb.Append("<td class='headcellBorder' align='center'>User</td><td class='headcellBorder' align='center'>Date</td>");
                sb.Append("<td class='headcellBorder' align='center'>User</td><td class='headcellBorder' align='center'>Date</td><td class='headcellBorder' align='center'>Reason</td>");
                sb.Append("<td class='headcellBorder' align='center'>User</td><td class='headcellBorder' align='center'>Date</td><td class='headcellBorder' align='center'>Reason</td>");
                sb.Append("</tr>");
                int slNo = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr align='left'>");
                    sb.Append("<td class='cellBorder'>" + slNo + "</td>");
                    sb.Append("<td class='cellBorder'>" + dr["TransNo"].ToString() + "</td>");
                    sb.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", dr["TransAmount"]) + "</td>");
                    // Update and delete details are read only when InsertEmployee is present. A
                    // row without it gets eight dashes, one for each detail column.
                    if (dr["InsertEmployee"] != DBNull.Value)
                    {
                        sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["InsertEmployee"].ToString()) + "</td>");
                        // InsertedDate must hold a value whenever InsertEmployee does, because
                        // Convert.ToDateTime cannot convert DBNull.
                        DateTime datetime = Convert.ToDateTime(dr["InsertedDate"]);

                        // The format is day-month-year with a 12-hour clock and an AM/PM marker.
                        sb.Append("<td class='cellBorder'>" + datetime.ToString("dd-MM-yyyy hh:mm tt") + "</td>");

                        if (dr["UpdateEmployee"] != DBNull.Value)
                        {
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["UpdateEmployee"].ToString()) + "</td>");
                            datetime = Convert.ToDateTime(dr["UpdatedDate"]);
                            sb.Append("<td class='cellBorder'>" + datetime.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["updatereason"].ToString()) + "</td>");
                        }
                        else
                        {
                            sb.Append("<td class='cellBorder'>-</td><td class='cellBorder'>-</td><td class='cellBorder'>-</td>");
                        }

                        // Presence is tested on DeletedBy, but the printed name comes from the
                        // deleteemployees column.
                        if (dr["DeletedBy"] != DBNull.Value)
                        {
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["deleteemployees"].ToString()) + "</td>");
                            datetime = Convert.ToDateTime(dr["DeletedDate"]);
                            sb.Append("<td class='cellBorder'>" + datetime.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(dr["deletereason"].ToString()) + "</td>");
                        }
                        else
                        {
                            sb.Append("<td class='cellBorder'>-</td><td class='cellBorder'>-</td><td class='cellBorder'>-</td>");
                        }
                    }
                    else
                    {
                        sb.Append("<td class='cellBorder'>-</td><td class='cellBorder'>-</td>");
                        sb.Append("<td>-</td><td class='cellBorder'>-</td><td class='cellBorder'>-</td>");
                        sb.Append("<td>-</td><td class='cellBorder'>-</td><td class='cellBorder'>-</td>");
                    }
                    sb.Append("</tr>");
                    slNo = slNo + 1;
                }
                sb.Append("</table>");
                sb.Append("</td></tr></table>");
                sb.Append("</div>");

                // slNo has moved past 1 once any row is written. The utility buttons get a script
                // that clears divHistory and resizes the frame.
                if (slNo > 1)
                {
                    sb.Append("<br/>" + General.AppendUtilityButtons(true, "divHistory.innerHTML='';ResizeIFrame()"));
                }

            }
            else
            {
                // An empty table shows "No data found", while a null table reaches the
                // database-error branch below.
                sb.Append("<span class='style24'>No data found</span>");
            }
        }
        else
        {
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return sb.ToString();
    }

    /// <summary>
    /// Shows the History by employee.
    /// </summary>
    /// <param name="transType">Type of the trans.</param>
    /// <param name="fromDate">From date.</param>
    /// <param name="toDate">To date.</param>
    /// <returns></returns>
    [AjaxMethod()]
    public string ShowHistoryByEmployee(string transType, string fromDate, string toDate)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);
        // This overload returns a DataSet. Table 0 holds the transactions and table 1 holds the
        // employees who acted on them, and the report is driven by the employee table.
        DataSet ds = objAdmin.GetAccountTransactionsHistory(Convert.ToChar(transType), fromDate, toDate, true);
        if (ds != null)
        {
            // If ds is null, the method returns an empty string instead of an error message.
            DataTable dtTrans = ds.Tables[0];
            DataTable dtEmp = ds.Tables[1];

            // Emptiness is judged only by the employee table, so the report prints as long as it
            // has rows, even when no transaction matches any employee.
            if (dtEmp.Rows.Count > 0)
            {
                sb.Append("<div id='tblReport' style='background-color:White'>");
                sb.Append("<table width='95%' class='reportTable' cellspacing='0' cellpadding='2'>");
                // transType keeps the full word here, so the column check below compares it with
                // "RECEIPTS" rather than "R".
                transType = (transType == "R" ? "RECEIPTS" : "EXPENDITURE");
                sb.Append("<tr><td>");
                sb.Append(General.ReportHead(transType + " HISTORY TRACKING FOR DATE RANGE (" + fromDate + " TO " + toDate + ")"));
                sb.Append("</td></tr>");
                sb.Append("<tr><td valign='top'><table width='100%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr class='reportHeading2WithBackground' >");
                sb.Append("<td>Sl.No</td><td>" + (transType == "RECEIPTS" ? "Receipt.No" : "Voucher.No") + "</td><td align='right'>Amount</td>");
                sb.Append("<td>Inserted</td><td>Updated</td><td>Update Reason</td><td>Deleted</td><td>Delete Reason</td></tr>");

                double total = 0;
                // One transaction can be listed under several employees, for example one who
                // inserted it and another who updated it. This set lets the grand total count each
                // row once while every subtotal still includes it. A 100.00 row inserted by A and
                // updated by B adds 100.00 to each subtotal but only 100.00 to the total.
                System.Collections.Generic.HashSet<DataRow> counted = new System.Collections.Generic.HashSet<DataRow>();

                foreach (DataRow dr in dtEmp.Rows)
                {
                    sb.Append("<tr class='reportHeading2WithBackground' ><td colspan='8' align='left'>" + HttpUtility.HtmlEncode(dr["EmployeeCode"].ToString()
                        + ", " + dr["EmployeeName"].ToString()) + "</td></tr>");
                    int empId = Convert.ToInt32(dr["EmployeeId"]);

                    // The filter is built from the integer empId. It matches rows where this
                    // employee inserted, updated or deleted the transaction.
                    DataRow[] drows = dtTrans.Select("InsertedBy=" + empId + " Or UpdatedBy=" + empId + " Or DeletedBy=" + empId);
                    int slNo = 1;

                    double subTot = 0;
                    foreach (DataRow drow in drows)
                    {
                        // HashSet.Add returns false for a row already counted under an earlier
                        // employee, so that amount is skipped in the grand total.
                        if (counted.Add(drow))
                            total += Convert.ToDouble(drow["TransAmount"]);
                        subTot += Convert.ToDouble(drow["TransAmount"]);
                        sb.Append("<tr><td class='cellBorder'>" + (slNo) + "</td>");
                        sb.Append("<td class='cellBorder'>" + drow["TransNo"].ToString() + "</td>");
                        sb.Append("<td align='right' class='cellBorder'>" + string.Format("{0:0.00}", drow["TransAmount"]) + "</td>");

                        DateTime dt = new DateTime();

                        // Each action is checked on its own ID column, unlike ShowHistory. A row
                        // can therefore show update or delete details with no insert date.
                        if (drow["InsertedBy"] != DBNull.Value)
                        {
                            dt = Convert.ToDateTime(drow["InsertedDate"]);
                            sb.Append("<td class='cellBorder'>" + dt.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                        }
                        else
                        {
                            sb.Append("<td class='cellBorder'>-</td>");
                        }

                        if (drow["UpdatedBy"] != DBNull.Value)
                        {
                            // UpdatedDate must be non-null whenever UpdatedBy is set, and the same
                            // holds for DeletedDate below, or Convert.ToDateTime throws.
                            dt = Convert.ToDateTime(drow["UpdatedDate"]);
                            sb.Append("<td class='cellBorder'>" + dt.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drow["updatereason"].ToString()) + "</td>");
                        }
                        else
                        {
                            sb.Append("<td class='cellBorder'>-</td><td class='cellBorder'>-</td>");
                        }

                        if (drow["DeletedBy"] != DBNull.Value)
                        {
                            dt = Convert.ToDateTime(drow["DeletedDate"]);
                            sb.Append("<td class='cellBorder'>" + dt.ToString("dd-MM-yyyy hh:mm tt") + "</td>");
                            sb.Append("<td class='cellBorder'>" + HttpUtility.HtmlEncode(drow["deletereason"].ToString()) + "</td>");
                        }
                        else
                        {
                            sb.Append("<td class='cellBorder'>-</td><td class='cellBorder'>-</td>");
                        }
                        sb.Append("</tr>");
                        slNo++;
                    }

                    sb.Append("<tr class='reportHeading2WithBackground'>");
                    sb.Append("<td align='right'  colspan='2'>Total</td>");
                    // The "#.00" format drops a leading zero, so 0 prints as ".00" and 1234.5
                    // prints as "1234.50".
                    sb.Append("<td align='right'>" + subTot.ToString("#.00") + "</td>");
                    sb.Append("<td colspan='2'>&nbsp;</td></tr>");
                }

                sb.Append("<tr class='reportHeading2WithBackground'>");
                sb.Append("<td align='right'  colspan='2'>Total</td>");
                // The grand total uses the deduplicated sum, so it can be less than the sum of the
                // employee subtotals.
                sb.Append("<td align='right'>" + total.ToString("#.00") + "</td>");
                sb.Append("<td colspan='2'>&nbsp;</td></tr>");
                sb.Append("</table>");
                sb.Append("</td></tr></table>");
                sb.Append("</div>");


            }
            else
            {
                sb.Append("<span class='style24'>No transactions !</span>");
            }
        }

        return sb.ToString();
    }

}
