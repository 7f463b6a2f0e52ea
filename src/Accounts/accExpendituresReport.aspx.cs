/*
 * Builds an HTML expenditure report for a date range, either for one head or for all heads. On the
 * first request, the head drop-down is filled from revenue heads of type E or B, with an "All"
 * entry valued -1 at the top. Client script then calls ShowExpenditureReport through Ajax. It
 * converts the dates, fetches rows from the stores DAL and returns the table markup, or a short
 * message when there are no rows or the fetch returned null.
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


public partial class AccExpendituresReport : System.Web.UI.Page
{
    /// <summary>
    /// Page_Load sets this field only on the first request, and ShowExpenditureReport assigns its
    /// own instance, so the method never depends on what page load left here.
    /// </summary>
    NsCAPDAL.CAPStoresDAL dal;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(AccExpendituresReport));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        // Filling runs only on the first request, so postbacks do not rebuild the list.
        if (!IsPostBack)
        {
            dal = new NsCAPDAL.CAPStoresDAL();
            ddlheads.DataTextField = "ExpenditureName";
            ddlheads.DataValueField = "ExpenditureId";
            dal.FillDropDown("select Revenueid ExpenditureId,RevenueName ExpenditureName from tblrevenueheads where headtype='E' or headtype='B'", ddlheads);
            // The entry is inserted after binding so that "All" with value -1 stays the first item
            // and is the value sent as headid when chosen.
            ddlheads.Items.Insert(0, new ListItem("All", "-1"));
        }

    }
    [AjaxMethod()]
    public string ShowExpenditureReport(string fromdate, string todate, int headid, string headname)
    {

        StringBuilder sb = new StringBuilder();
        dal = new NsCAPDAL.CAPStoresDAL();
        
        // The parameters are overwritten with the converted dates, so the report title below shows
        // the converted form rather than the text the user entered.
        fromdate = General.DateConversion(fromdate);
        todate = General.DateConversion(todate);
        DataTable dt1 = dal.GetExpenditureReport(fromdate, todate, headid);

        // A null table produces the error message, while a table with no rows produces "No data
        // found".
        if (dt1 != null)
        {
            if (dt1.Rows.Count > 0)
            {


                sb.Append("<div id='tblReport' style='background-color:White;width:1000px;overflow-x:scroll'>");
                sb.Append("<table width='95%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr><td>" + General.ReportHead(HttpUtility.HtmlEncode(headname) + " EXPENDITURE REPORT FOR DATE RANGE " + fromdate + " - " + todate) + "</td></tr>");
                sb.Append("<tr><td valign='top'>");
                sb.Append("<table width='100%' cellpadding='2' cellspacing='0'>");
                sb.Append("<tr class='reportHeading2WithBackground'>");
                sb.Append("<td class='headcellBorder'>S.lNo</td>");
                sb.Append("<td class='headcellBorder'>Voucher.No</td>");
                sb.Append("<td class='headcellBorder' align='center'>Date</td>");
                // An empty headname adds a Head column here and in every row, which gives nine
                // columns instead of eight.
                if (headname == string.Empty)
                {
                    sb.Append("<td class='headcellBorder' align='left'>Head</td>");
                }

                sb.Append("<td class='headcellBorder' align='right'>Amount</td>");
                sb.Append("<td class='headcellBorder' align='left'>Description</td>");
                sb.Append("<td class='headcellBorder' align='left'>Paid To</td>");
                sb.Append("<td class='headcellBorder' align='left'>Payment Mode</td>");
                sb.Append("<td class='headcellBorder' align='left'>DD/Cheque.No</td>");

                sb.Append("</tr>");
                int SlNo = 1;
                double total = 0;
                foreach (DataRow dr in dt1.Rows)
                {
                    double amount = Convert.ToDouble(dr["amount"]);
                    sb.Append("<tr>");
                    sb.Append("<td class='cellBorder'>" + SlNo + "</td>");
                    sb.Append("<td class='cellBorder'>" + dr["voucherno"].ToString() + "</td>");
                    sb.Append("<td class='cellBorder' align='center'>" + dr["date"].ToString() + "</td>");
                    if (headname == string.Empty)
                    {
                        
                        sb.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["head"].ToString()) + "</td>");
                    }

                    sb.Append("<td align='right' class='cellBorder'>" + String.Format("{0:0.00}", amount) + "</td>");
                    sb.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["description"].ToString()) + "</td>");
                    sb.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["paidto"].ToString()) + "</td>");
                    sb.Append("<td align='left' class='cellBorder'>" + dr["PayMode"].ToString() + "</td>");
                    sb.Append("<td align='left' class='cellBorder'>" + HttpUtility.HtmlEncode(dr["DDOrChequeNo"].ToString()) + "</td>");
                    sb.Append("</tr>");
                    // The total sums the unformatted amounts, and only the displayed values are
                    // rounded to two places, so the total can differ slightly from the sum of the
                    // shown cells.
                    total += amount;
                    SlNo++;
                }

                sb.Append("<tr class='reportHeading2WithBackground'>");
                // The label spans the columns before Amount: 4 with the Head column (S.lNo,
                // Voucher.No, Date, Head), otherwise 3. The trailing colspan of 4 then covers
                // Description through DD/Cheque.No.
                sb.Append("<td align='right' colspan='" + ((headname == string.Empty) ? "4" : "3") + "'>Total Amount</td>");
                sb.Append("<td align='right'>" + String.Format("{0:0.00}", total) + "</td>");
                sb.Append("<td colspan='4'>&nbsp;</td>");
                sb.Append("</tr>");

                sb.Append("</table>");
                sb.Append("</td></tr>");
                sb.Append("</table>");

                sb.Append("</div>");
                // The utility buttons get a script that empties #divreport and then calls
                // ResizeIFrame.
                sb.Append("<br/>" + General.AppendUtilityButtons(true, "$('#divreport').html('');ResizeIFrame()"));
            }
            else
                sb.Append("<span class='style24'>No data found</span>");
        }
        else
        {
            sb.Append("<span class='style24'>Error when getting data</span>");
        }


        return sb.ToString();

    }
}
