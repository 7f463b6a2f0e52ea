using System;
using System.Globalization;

/// <summary>Helpers the pages share.</summary>
public class General
{
    /// <summary>Turns a date typed as dd/MM/yyyy into yyyy-MM-dd; "" stays "". Also reads dd-MM-yyyy,
    /// which is what ToString("dd/MM/yyyy") gives under en-IN (its date separator is "-").</summary>
    public static string DateConversion(string date)
    {
        if (date == "")
            return "";
        return DateTime.ParseExact(date, new[] { "dd/MM/yyyy", "dd-MM-yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None)
            .ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    /// <summary>The time in India now (UTC + 5:30).</summary>
    public static DateTime ConvertUTCTimeToIndianTime()
    {
        return DateTime.UtcNow.AddHours(5).AddMinutes(30);
    }

    /// <summary>Each word with a capital first letter and the rest small: "tuition FEE" -> "Tuition Fee".</summary>
    public static string ToProperCase(string text)
    {
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
    }

    /// <summary>A report's heading.</summary>
    public static string ReportHead(string title)
    {
        return "<table width='100%' cellspacing='0' cellpadding='4'><tr><td align='center' class='reportHeading'><b>" + title + "</b></td></tr></table>";
    }

    /// <summary>The buttons under a report: Print (PrintReport()) when asked, and Close running closeScript.</summary>
    public static string AppendUtilityButtons(bool allowPrint, string closeScript)
    {
        string html = "<div>";
        if (allowPrint)
            html += "<input type='button' class='buttonStyle' value='Print' onclick='PrintReport()'/>&nbsp;";
        return html + "<input type='button' class='buttonStyle' value='Close' onclick=\"" + closeScript + "\"/></div>";
    }

    /// <summary>A student's receipt (in #tblReport): one line per head (the last element of heads
    /// closes the list and is not a line), the total and the total in words.</summary>
    public string ReceiptGeneration(string rollNo, string studentName, string semester, string branch, string[] heads, string[] amounts, string receiptNo, string date)
    {
        System.Text.StringBuilder html = new System.Text.StringBuilder("<div id='tblReport' style='background-color:White'>");
        html.Append(ReportHead("RECEIPT"));
        html.Append("<table width='100%' cellspacing='0' cellpadding='2'>");
        html.Append("<tr align='left'><td class='reportHeading1'>Receipt.No</td><td>: " + receiptNo + "</td><td class='reportHeading1'>Date</td><td>: " + DateTime.Parse(date).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "</td></tr>");
        html.Append("<tr align='left'><td class='reportHeading1'>Roll.No</td><td>: " + rollNo + "</td><td class='reportHeading1'>Name</td><td>: " + System.Web.HttpUtility.HtmlEncode(studentName) + "</td></tr>");
        html.Append("<tr align='left'><td class='reportHeading1'>Branch</td><td>: " + System.Web.HttpUtility.HtmlEncode(branch) + "</td><td class='reportHeading1'>Semester</td><td>: " + System.Web.HttpUtility.HtmlEncode(semester) + "</td></tr>");
        html.Append("</table><br/><table width='100%' cellspacing='0' cellpadding='2'>");
        html.Append("<tr class='reportHeading1'><td style='width:10%'>Sl.No</td><td align='left'>Particulars</td><td align='right'>Amount</td></tr>");
        decimal total = 0;
        for (int i = 0; i < heads.Length - 1; i++)
        {
            decimal amount = decimal.Parse(amounts[i], CultureInfo.InvariantCulture);
            html.Append("<tr class='reportData1'><td>" + (i + 1) + "</td><td align='left'>" + heads[i] + "</td><td align='right'>" + amount.ToString("0.00", CultureInfo.InvariantCulture) + "</td></tr>");
            total += amount;
        }
        html.Append("<tr class='reportHeading1'><td colspan='2' align='right'>Total</td><td align='right'>" + total.ToString("0.00", CultureInfo.InvariantCulture) + "</td></tr>");
        html.Append("<tr class='reportHeading1'><td colspan='3'>" + new AmountInWords.AmountInWords().ConvertIntoWords(total) + "</td></tr>");
        html.Append("<tr><td colspan='3' style='height:30px'>&nbsp;</td></tr><tr><td colspan='3' align='right' class='reportHeading1'>Signature</td></tr>");
        html.Append("</table></div>");
        return html.ToString();
    }

    /// <summary>A receipt on plain paper: its number (when given), who paid and the date.</summary>
    public string ReceiptOnWhitePaper(string receiptNo, string name, string date)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(ReportHead("RECEIPT"));
        sb.Append("<table width='100%' cellspacing='0' cellpadding='2'>");
        if (!string.IsNullOrEmpty(receiptNo))
            sb.Append("<tr><td class='reportHeading1' style='width:20%'>Receipt No</td><td>:</td><td class='reportData1'>" + receiptNo + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1' style='width:20%'>Date</td><td>:</td><td class='reportData1'>" + PrintDate(date) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1'>Received From</td><td>:</td><td class='reportData1'>" + System.Web.HttpUtility.HtmlEncode(name) + "</td></tr>");
        sb.Append("<tr><td colspan='3' style='height:30px'>&nbsp;</td></tr>");
        sb.Append("<tr><td colspan='3' align='right' class='reportHeading1'>Signature</td></tr>");
        sb.Append("</table>");
        return sb.ToString();
    }

    /// <summary>A payment voucher on plain paper (in #tblReport); the last argument is printed as its reference
    /// (the account paid from, or the voucher number).</summary>
    public string VoucherOnWhitePaper(int id, string date, string paidTo, string narration, double amount, string payMethod, string reference)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append("<div id='tblReport' style='background-color:White'>");
        sb.Append(ReportHead("PAYMENT VOUCHER"));
        sb.Append("<table width='100%' cellspacing='0' cellpadding='2'>");
        sb.Append("<tr><td class='reportHeading1' style='width:20%'>Voucher No</td><td>:</td><td class='reportData1'>" + id + "</td>");
        sb.Append("<td class='reportHeading1' style='width:20%'>Date</td><td>:</td><td class='reportData1'>" + PrintDate(date) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1'>Paid To</td><td>:</td><td class='reportData1'>" + System.Web.HttpUtility.HtmlEncode(paidTo) + "</td>");
        sb.Append("<td class='reportHeading1'>Paid By</td><td>:</td><td class='reportData1'>" + (payMethod == "CH" ? "Cheque" : payMethod == "DD" ? "DD" : "Cash") + "</td></tr>");
        if (!string.IsNullOrEmpty(reference))
            sb.Append("<tr><td class='reportHeading1'>Ref.No</td><td>:</td><td class='reportData1' colspan='4'>" + System.Web.HttpUtility.HtmlEncode(reference) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1'>Towards</td><td>:</td><td class='reportData1' colspan='4'>" + System.Web.HttpUtility.HtmlEncode(narration) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1'>Amount</td><td>:</td><td class='reportData1' colspan='4'>" + string.Format("{0:0.00}", amount) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1' colspan='6'>" + new AmountInWords.AmountInWords().ConvertIntoWords(Convert.ToDecimal(amount)) + "</td></tr>");
        sb.Append("<tr><td colspan='6' style='height:30px'>&nbsp;</td></tr>");
        sb.Append("<tr><td colspan='3' class='reportHeading1'>Receiver</td><td colspan='3' align='right' class='reportHeading1'>Signature</td></tr>");
        sb.Append("</table></div>");
        return sb.ToString();
    }

    // Dates come as yyyy-MM-dd (after DateConversion) or already as dd/MM/yyyy.
    private static string PrintDate(string date)
    {
        DateTime d;
        if (DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
            return d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        return date;
    }

    /// <summary>The administration's department (the one marked so in the database); 0 when none is.</summary>
    public static int GetAdminDepartmentId()
    {
        return new NsCAPDAL.CAPAdminDAL().GetAdminDepartmentId();
    }

    /// <summary>A report's heading without the college's code: ReportHead shows none either.</summary>
    public static string ReportHeadWithoutCode(string title)
    {
        return ReportHead(title);
    }

    /// <summary>An amount grouped the Indian way (12,34,567.50), after the rupee sign when asked.</summary>
    public static string IndianCultureAmount(double amount, bool withSymbol)
    {
        CultureInfo india = CultureInfo.GetCultureInfo("en-IN");
        return (withSymbol ? india.NumberFormat.CurrencySymbol + " " : "") + amount.ToString("##,##,##,##0.00", india);
    }
}
