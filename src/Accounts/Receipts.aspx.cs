/*
 * Serves the receipt-entry page. Page_Load registers this page and AjaxGeneral with Ajax.NET, and
 * on first load it fills the bank list. The browser gets a checkbox table of fee heads from
 * FillRevenueHeads. It then posts the chosen heads, amounts and payment details to saveAccReceipt.
 * That method reads the user id from session, converts the dates and inserts through the shared
 * CAPStoresDAL. It returns either a hidden receipt block or the insert's error text.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Configuration;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Security.Cryptography;
using NsCAPDAL;
using System.Data.OleDb;
using Ajax;
using AmountInWords;

public partial class Accounts_Receipts : System.Web.UI.Page
{
    protected HtmlSelect drpBank;

    /// <summary>
    /// One data-access object per page instance, used by the page load and the Ajax methods alike.
    /// </summary>
    CAPStoresDAL sdal = new CAPStoresDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Accounts_Receipts));
        Ajax.Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        if (!IsPostBack)
        {
            
            drpBank.DataTextField = "BankName";
            drpBank.DataValueField = "BankID";
            drpBank.DataSource = sdal.GetBanks();
            drpBank.DataBind();
            // The placeholder is inserted after DataBind so the bound list does not replace it.
            // Its value -1 stands for no bank chosen.
            drpBank.Items.Insert(0, new ListItem("Select Bank", "-1"));
        }

    }

    [AjaxMethod]
    public string FillRevenueHeads()
    {
        DataTable dtHeads = sdal.GetRevenueHeads();
        StringBuilder strHeads = new StringBuilder();
        strHeads.Append("<table width='75%' class='popupTable' cellpadding='2' cellspacing='0' id='tblHeads'>");
        strHeads.Append("<tr class='gvHeaderStyle'><td></td><td align='left'>Fee Type</td><td align='right'>Amount</td></tr>");

        foreach (DataRow dr in dtHeads.Rows)
        {
            strHeads.Append("<tr name='tr'>");
            // The checkbox value carries RevenueId and its name carries groupid, so heads of one
            // group share a name on the client. Each click calls onChkFeeClick.
            strHeads.Append("<td name='td'><input type='checkbox' value='" + dr["RevenueId"].ToString() + "' onclick=\"onChkFeeClick(this)\" name='"+dr["groupid"] +"'></td>");

            strHeads.Append("<td align='left'>" +HttpUtility.HtmlEncode(dr["RevenueName"].ToString())+ "</td>");
            strHeads.Append("<td align='right'><input type='text' disabled='disabled'/></td>");
            strHeads.Append("</tr>");
        }
        strHeads.Append("</table>");
        return strHeads.ToString();
    }
    /// <summary>
    /// Read access to session state is requested so Session["UserId"] is available inside this Ajax
    /// call.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
        public string saveAccReceipt(int RevenueId, int Amount, string DOP, string PayMethod, int BankId, string DDNo, string Branch, string DDDate, string Narration, string ReceivedFrom,string RevenueHead,string strRevenueId,string strAmount,int groupId,string receivedby)
    {
        // A missing UserId gives 0, since Convert.ToInt32 returns 0 for null.
        int empId = Convert.ToInt32(Session["UserId"]);
        // DateTime.Parse further down reads these converted strings, not the raw client input.
        DOP = General.DateConversion(DOP);
        DDDate = General.DateConversion(DDDate);
        int value;
        if (!int.TryParse(Amount.ToString(), out value))
        {
            return "Amount must be numeric ";
        }
        string msg = string.Empty; int RCODE = 0; string studname = string.Empty; string paydate = string.Empty;
        string ord = string.Empty; string roll = string.Empty;
        StringBuilder strReport = new StringBuilder();
        // An empty converted DDDate is replaced by General.ConvertUTCTimeToIndianTime().
        // receivedby must be exactly one character, or char.Parse throws. Of the out values, only
        // studname is used afterwards.
        msg = sdal.InsertAccReceiptDetails(RevenueId, Amount, DateTime.Parse(DOP), PayMethod, BankId, DDNo, Branch, DDDate == "" ? General.ConvertUTCTimeToIndianTime() : DateTime.Parse(DDDate), Narration, ReceivedFrom,out RCODE, out studname, out paydate, out ord,out roll, empId,strRevenueId,strAmount,groupId,char.Parse(receivedby));
        // An empty message means the insert succeeded. If the DAL returned no student name,
        // ReceivedFrom is printed in its place.
        if (msg == "")
        {
            if (studname == "")
            {
                studname = ReceivedFrom;
            }
            General g = new General();
            // The receipt is wrapped in a hidden div with id tblReport, so it reaches the page
            // without being shown.
            strReport.Append("<center><div id='tblReport' style='background-color:White;display:none'>");
                strReport.Append(g.ReceiptOnWhitePaper(null,studname,DOP));
            strReport.Append("</div></center>");
        }
        else { strReport.Append(msg); }
        return strReport.ToString();
    }

    /// <summary>
    /// Lays out a receipt with a single fee line: a header of receipt number, date, roll number,
    /// name and semester, then the line, a total equal to it, and the amount in words. amount must
    /// parse as a decimal for Convert.ToDecimal, or the call throws.
    /// </summary>
    private string ReceiptGeneration(string receiptNo, string FeeName, string amount, string ReportName, string payDate, string studentName, string semester, string rollNo)
    {
        StringBuilder strReceipt = new StringBuilder();
        strReceipt.Append(General.ReportHead(ReportName));

        strReceipt.Append("<table width='100%' cellspacing='0' cellpadding='2'>");
        strReceipt.Append("<tr align='left'>");
        strReceipt.Append("<td style='width:15%' align='left' class='reportHeading1'>ReceiptNo</td><td style='width:1%'>:</td><td class='reportData1' style='width:34%'>" + receiptNo + "</td>");
        strReceipt.Append("<td style='width:15%' align='left' class='reportHeading1'>Date</td><td style='width:1%'>:</td><td style='width:34%' class='reportData1'>" + payDate + "</td>");
        strReceipt.Append("</tr>");
        strReceipt.Append("<tr align='left'><td class='reportHeading1'>Roll.No</td><td>:</td><td class='reportData1'>" + rollNo +"</td><td class='reportHeading1'>Name</td><td>:</td><td class='reportData1'>"+ studentName + "</td></tr>");
        strReceipt.Append("<tr align='left'><td class='reportHeading1'>Semester</td><td>:</td><td class='reportData1' align='left'>" + semester + "</td></tr>");
        strReceipt.Append("</table><br/>");
        strReceipt.Append("<table width='90%' cellspacing='0' cellpadding='2'>");
        strReceipt.Append("<tr class='reportHeading1'><td style='width:5%'>Sl.No</td><td style='width:65%' align='left'>Particulars</td><td align='right'>Amount</td></tr>");
        strReceipt.Append("<tr class='reportData1' >");
        strReceipt.Append("<td>1</td>");
        strReceipt.Append("<td align='left'>" + FeeName + " )</td>");
        strReceipt.Append("<td align='right'>" + string.Format("{0:0.00}", amount) + "</td>");
        strReceipt.Append("</tr>");

        strReceipt.Append("<tr class='reportHeading1' ><td colspan='2' align='right'>Total</td><td align='right'>" + string.Format("{0:0.00}", amount) + "</td></tr>");
        AmountInWords.AmountInWords obj = new AmountInWords.AmountInWords();
        strReceipt.Append("<tr class='reportHeading1'><td colspan='3'>" + obj.ConvertIntoWords(Convert.ToDecimal(amount)) + "</td></tr>");
        strReceipt.Append("<tr><td colspan='3' style='height:30px'>&nbsp;</td></tr>");
        strReceipt.Append("<tr><td colspan='3' align='right' class='reportHeading1'>Signature</td></tr>");
        strReceipt.Append("</table>");
        return strReceipt.ToString();
    }


}
