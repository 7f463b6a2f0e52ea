/*
 * Produces an HTML attendance fine report for a date range and returns it to the browser through
 * an Ajax method that Page_Load registers on each request. ShowReport converts both dates, fetches
 * fine rows from the admin DAL and writes one encoded row per record while keeping a running
 * total. A total row and the utility buttons are added only when at least one record was written.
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

public partial class Accounts_finesreport : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This registration is what exposes the page's [AjaxMethod] members, such as ShowReport,
        // to client script.
        Utility.RegisterTypeForAjax(typeof(Accounts_finesreport));
    }
    [AjaxMethod]
    public string ShowReport(string fromDate, string toDate)
    {
        StringBuilder sb = new StringBuilder();
        
        CAPAdminDAL objDAL = new CAPAdminDAL();

        // Dates are converted before both the query and the report heading, so the heading shows
        // the converted form rather than the text the user typed.
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);

        DataTable dtRecords = objDAL.ShowAttendanceFineReport(fromDate, toDate);
        if (dtRecords != null)
        {
            sb.Append("<div id='tblReport' style='background-color:White'>");
            sb.Append(General.ReportHead("ATTENDANCE FINE REPORT FOR DATE RANGE " + fromDate + " - " + toDate));
            sb.Append("<table width='100%' style='background-color:Gray' cellspacing='1' cellpadding='2'>");
            sb.Append("<tr class='reportHeading1' style='background-color:White' align='left'><td style='width:5%'>Sl.No</td><td style='width:15%'>Roll.No</td>");
            sb.Append("<td style='width:40%'>Student Name</td><td style='width:15%'>For the month of</td><td style='width:10%'>Date</td><td align='right'>Amount</td></tr>");
            // slNo starts at 1 and goes up after each row, so the slNo > 1 checks below mean at
            // least one record was written.
            int slNo = 1;
            double total = 0;
            double amount;

            foreach (DataRow dr in dtRecords.Rows)
            {
                amount = Convert.ToDouble(dr["Amount"]);

                sb.Append("<tr style='background-color:White' class='reportData1'>");
                sb.Append("<td>" + slNo + "</td>");
                sb.Append("<td>" + Encode(dr["RollNo"].ToString()) + "</td>");
                sb.Append("<td>" + Encode(dr["StudentName"].ToString()) + "</td>");
                sb.Append("<td>" + Encode(dr["MonthNYear"].ToString()) + "</td>");
                sb.Append("<td>" + Encode(dr["DOP"].ToString()) + "</td>");
                // The "#.00" format keeps two decimals: 12.5 prints as "12.50", and the total row
                // uses the same format.
                sb.Append("<td align='right'>" + amount.ToString("#.00") + "</td>");
                sb.Append("</tr>");
                total += amount;
                slNo++;
            }
            if (slNo > 1)
            {
                sb.Append("<tr style='background-color:White'><td colspan='5' align='right' class='reportHeading1'>Total Amount</td>");
                sb.Append("<td align='right' class='reportData1'>" + total.ToString("#.00") + "</td></tr>");
            }
            sb.Append("</table>");

            sb.Append("</div>");


            if (slNo > 1)
            {
                // The buttons get a script that clears divReport and resizes the frame. They are
                // left out for an empty result, which still shows the heading and an empty table.
                sb.Append("<br/>" + General.AppendUtilityButtons(true, "divReport.innerHTML='';ResizeIFrame();"));
            }
        }
        else
        {
            // Only a null table is reported as a database error; an empty table takes the branch
            // above.
            sb.Append("<span class='style24'>Sorry, database error !</span>");
        }

        return sb.ToString();
    }

    private static string Encode(string value)
    {
        return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
    }

}
