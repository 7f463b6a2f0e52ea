using System;
using System.Globalization;

/// <summary>Helpers the pages share.</summary>
public class General
{
    /// <summary>Turns a date typed as dd/MM/yyyy into yyyy-MM-dd; "" stays "".</summary>
    public static string DateConversion(string date)
    {
        if (date == "")
            return "";
        return DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
    }

    public static DateTime ConvertUTCTimeToIndianTime() { return DateTime.UtcNow.AddHours(5).AddMinutes(30); }

    /// <summary>The heading of a report or printed voucher.</summary>
    public static string ReportHead(string title)
    {
        return "<table width='100%' cellspacing='0' cellpadding='2'><tr><td align='center' class='reportHeading'>" + title + "</td></tr></table>";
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

    /// <summary>A payment voucher on plain paper; the last argument is printed as its reference
    /// (the account paid from, or the voucher number).</summary>
    public string VoucherOnWhitePaper(int id, string date, string paidTo, string narration, int amount, string payMethod, string reference)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(ReportHead("PAYMENT VOUCHER"));
        sb.Append("<table id='tblVoucher' width='100%' cellspacing='0' cellpadding='2'>");
        sb.Append("<tr><td class='reportHeading1' style='width:20%'>Voucher No</td><td>:</td><td class='reportData1'>" + id + "</td>");
        sb.Append("<td class='reportHeading1' style='width:20%'>Date</td><td>:</td><td class='reportData1'>" + PrintDate(date) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1'>Paid To</td><td>:</td><td class='reportData1'>" + System.Web.HttpUtility.HtmlEncode(paidTo) + "</td>");
        sb.Append("<td class='reportHeading1'>Paid By</td><td>:</td><td class='reportData1'>" + (payMethod == "CH" ? "Cheque" : payMethod == "DD" ? "DD" : "Cash") + "</td></tr>");
        if (!string.IsNullOrEmpty(reference))
            sb.Append("<tr><td class='reportHeading1'>Ref.No</td><td>:</td><td class='reportData1' colspan='4'>" + System.Web.HttpUtility.HtmlEncode(reference) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1'>Towards</td><td>:</td><td class='reportData1' colspan='4'>" + System.Web.HttpUtility.HtmlEncode(narration) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1'>Amount</td><td>:</td><td class='reportData1' colspan='4'>" + string.Format("{0:0.00}", amount) + "</td></tr>");
        sb.Append("<tr><td class='reportHeading1' colspan='6'>" + new AmountInWords.AmountInWords().ConvertIntoWords(amount) + "</td></tr>");
        sb.Append("<tr><td colspan='6' style='height:30px'>&nbsp;</td></tr>");
        sb.Append("<tr><td colspan='3' class='reportHeading1'>Receiver</td><td colspan='3' align='right' class='reportHeading1'>Signature</td></tr>");
        sb.Append("</table>");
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
}
