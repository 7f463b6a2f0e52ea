/*
 * Seeds receipt, expenditure and bank rows straight into the tables and checks the accounts
 * reports built from them. These are the receipts report by head and course, the expenditures
 * report, the daily receipts and fee particulars, the daily bank report and an account statement.
 * Cells flattens each report's HTML to a pipe-separated string, so expected rows can be written as
 * plain runs of cell texts. Receipt lines that share a receipt number form one receipt over
 * several heads. The daily bank report is a server form, so each post reuses the HTML of the
 * previous reply.
 */
using System.Text.RegularExpressions;

/// <summary>Bank reports, receipts and expenditures reports, daily receipts; over rows of March 2033.</summary>
public class ReportsTests
{
    static async Task<int> Head(string name, string type)
    {
        // The head gets mode U and the given type, R or E.
        return Convert.ToInt32(await Site.Scalar("insert into tblrevenueheads(revenuename, headtype, mode) values($1, $2, 'U') returning revenueid", name, type));
    }

    // A report's cells as |text|text|..., the tags of rows and cells dropped.
    static string Cells(string html)
    {
        // The inner replace drops closing cell tags, row tags, bold tags and whitespace around
        // line breaks. The outer one turns each opening cell tag into '|', so "<tr><td>A</td><td
        // align='right'>1.00</td></tr>" becomes "|A|1.00".
        return Regex.Replace(Regex.Replace(html, "</t[dh]>|</?tr[^>]*>|</?b>|\\s*\n\\s*", ""), "<t[dh][^>]*>", "|");
    }

    // A receipt's line for a student (roll number) or another payer (studentId null).
    static async Task Receipt(string receiptNo, int head, decimal amount, string date, string mode, string receivedFrom, object studentId)
    {
        // Cash lines get no cheque number and others get "T12-" plus the receipt number. A student
        // id marks the payer 'S', and no id marks it 'O'. The ::int cast types the parameter when
        // DBNull is passed.
        await Site.Scalar(@"insert into tblaccreceiptsall(receiptno, revenueid, amount, recdate, paymentmethod, ddorchequeno, receivedby,
                receivedfrom, studentid, refno, insertedby, inserteddate)
            values($1, $2, $3, cast($4 as date), $5, case when $5 = 'CA' then null else 'T12-' || $1 end, case when $7::int is null then 'O' else 'S' end,
                $6, $7::int, 'A0', 2, now())", receiptNo, head, amount, date, mode, receivedFrom, studentId ?? DBNull.Value);
    }

    [Fact]
    public async Task ReceiptsReportByHeadAndCourse()
    {
        const string Page = "AccReceiptsReport";
        int tuition = await Head("T12 Tuition", "R"), hostel = await Head("T12 Hostel", "R");
        // Two lines of one cash receipt for student 3, 1500 and 500, and a DD from another payer.
        await Receipt("T12R1", tuition, 1500, "2033-03-03", "CA", "21CS003", 3);
        await Receipt("T12R1", hostel, 500, "2033-03-03", "CA", "21CS003", 3);
        await Receipt("T12R2", hostel, 700, "2033-03-04", "DD", "T12 Ravi <Traders>", null);
        Site site = await Site.SignIn();
        Assert.Contains("RECEIPTS REPORT", await site.Get("Accounts/AccReceiptsReport.aspx"));

        // An empty head and course 0 take all heads and all courses.
        string all = Cells(await site.Ajax(Page, "ShowReceiptsReport", "03/03/2033", "04/03/2033", "", 0));
        Assert.Contains("|T12R1|03/03/2033|T12 Tuition|1,500.00|&nbsp;|B.Tech|21CS003|Cash|&nbsp;", all);
        // The other payer's course cell is empty, the name is encoded, and the DD number shows
        // after the mode.
        Assert.Contains("|T12R2|04/03/2033|T12 Hostel|700.00|&nbsp;||T12 Ravi &lt;Traders&gt;|DD|T12-T12R2&nbsp;", all);
        // Cash is 1500 + 500 = 2,000.00 and bank 700.00, for a total of 2,700.00.
        Assert.Contains("|Cash:&nbsp;2,000.00|Bank:&nbsp;700.00|Grand Total|2,700.00", all);

        string one = Cells(await site.Ajax(Page, "ShowReceiptsReport", "03/03/2033", "04/03/2033", hostel.ToString(), 0));
        Assert.DoesNotContain("T12 Tuition", one);
        // Hostel alone: 500 + 700 = 1,200.00.
        Assert.Contains("|Grand Total|1,200.00", one);
        // A course leaves out payers who are not its students.
        string course = Cells(await site.Ajax(Page, "ShowReceiptsReport", "03/03/2033", "04/03/2033", hostel.ToString(), 1));
        Assert.DoesNotContain("T12R2", course);
        Assert.Contains("|Grand Total|500.00", course);
    }

    [Fact]
    public async Task ExpendituresReportForAllAndOneHead()
    {
        const string Page = "AccExpendituresReport";
        int repairs = await Head("T12 Repairs", "E"), fuel = await Head("T12 Fuel", "B");
        // A cash row with no cheque number and a cheque row with one, both on the same day.
        foreach (var (head, amount, mode, paidTo) in new[] { (repairs, 900, "CA", "T12 Electrician"), (fuel, 400, "CH", "T12 Fuels <Depot>") })
            await Site.Scalar(@"insert into tblaccexpendituresall(expenditureid, amount, expdate, paymentmethod, ddorchequeno, narration, paidto, refno, insertedby, inserteddate)
                values($1, $2, '2033-03-18', $3, case when $3 = 'CH' then 'T12-CHQ-9' end, 'T12 work', $4, 'E0', 1, now())", head, amount, mode, paidTo);
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/accExpendituresReport.aspx");
        Assert.Contains("<option value=\"" + fuel + "\">T12 Fuel</option>", page);

        // -1 with no name takes every head.
        string all = Cells(await site.Ajax(Page, "ShowExpenditureReport", "18/03/2033", "18/03/2033", -1, ""));
        // The voucher number varies, hence a pattern; cash rows leave the cheque cell empty.
        Assert.Matches("[|]\\d+[|]18/03/2033[|]T12 Repairs[|]900.00[|]T12 work[|]T12 Electrician[|]Cash[|][|]", all);
        Assert.Contains("|T12 Fuel|400.00|T12 work|T12 Fuels &lt;Depot&gt;|Cheque|T12-CHQ-9|", all);
        // 900 + 400, printed without a thousands separator.
        Assert.Contains("|Total Amount|1300.00", all);

        // One head by id, with its name used in the title.
        string one = Cells(await site.Ajax(Page, "ShowExpenditureReport", "18/03/2033", "18/03/2033", fuel, "T12 Fuel"));
        Assert.Contains("T12 Fuel EXPENDITURE REPORT", one);
        Assert.Contains("|18/03/2033|400.00|T12 work|T12 Fuels &lt;Depot&gt;|", one);
        Assert.Contains("|Total Amount|400.00", one);
    }

    [Fact]
    public async Task DailyReceiptsAndFeeParticulars()
    {
        const string Page = "rptreceipts";
        int tuition = await Head("T12 Day Tuition", "R"), bus = await Head("T12 Day Bus", "R");
        // A student receipt over two heads, 1500.50 + 500, and a cheque receipt from another
        // payer, all on one day.
        await Receipt("T12D1", tuition, 1500.50m, "2033-03-21", "CA", "21CS002", 2);
        await Receipt("T12D1", bus, 500, "2033-03-21", "CA", "21CS002", 2);
        await Receipt("T12D2", bus, 700, "2033-03-21", "CH", "T12 Sita", null);
        Site site = await Site.SignIn();
        Assert.Contains("divReceipts", await site.Get("Accounts/rptreceipts.aspx"));

        string receipts = Cells(await site.Ajax(Page, "ShowReceipts", "21/03/2033"));
        // One row per receipt gives its number, roll number and name, then the cash and bank
        // amounts, with 00.00 on the empty side. Here cash is 2,000.50 and bank 700.00.
        Assert.Contains("|1|T12D1|21CS002|Bhavani Devi|2,000.50|00.00|Cashier|2|T12D2||T12 Sita|00.00|700.00|Cashier|", receipts);
        // 2,000.50 + 700 = 2,700.50.
        Assert.Contains("Net Amount&nbsp;:&nbsp;2,700.50", receipts);
        Assert.Contains("Net Amount&nbsp;:&nbsp;2,700.50", await site.Ajax(Page, "ShowReceipts_Old", "21/03/2033"));

        string fees = Cells(await site.Ajax(Page, "ShowFeeParticulars", "21/03/2033"));
        // One column per head received that day.
        Assert.Contains("|Student.Name|T12 Day Tuition|T12 Day Bus|Total|", fees);
        Assert.Contains("|1|T12D1|21CS002|Bhavani Devi|1500.50|500.00|2,000.50|Cashier|2|T12D2|||&nbsp;|700.00|700.00|Cashier|", fees);
        // Per-head totals are 1,500.50 and 500 + 700 = 1,200.00, with 2,700.50 overall.
        Assert.Contains("|GRAND TOTAL|1,500.50|1,200.00|2,700.50|", fees);
        Assert.Contains("No receipts on selected day", await site.Ajax(Page, "ShowReceipts", "22/03/2033"));
    }

    static async Task Account(string accNo, int opBalance)
    {
        // The opening balance counts from the given opening date.
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid, opbalance, openingdate) values($1, 'T12 College', 1, $2, '2033-01-01')", accNo, opBalance);
    }

    static Task<string> DailyBankReport(Site site, string page, string head, string accNo)
    {
        const string P = "ctl00$CapPlaceHolder$";
        // The page passed in supplies the form being posted back; the button value " Show " keeps
        // its spaces.
        return site.Post("Accounts/AccBankTransReport.aspx", page, (P + "txtFromDate", "01/04/2033"), (P + "txtToDate", "30/04/2033"),
            (P + "ddlheads", head), (P + "ddlaccnos", accNo), (P + "btnShow", " Show "));
    }

    [Fact]
    public async Task DailyBankReportOfCreditsAndDebits()
    {
        await Account("T12-DBR", 10000);
        await Site.Scalar("insert into tblbankdeposits(accno, amount, mode, ddate, narration) values('T12-DBR', 2500, 'CA', '2033-04-05', 'T12 fees')");
        await Site.Scalar("insert into tblbankwithdrawls(accno, amount, mode, wdate, narration, chequeno) values('T12-DBR', 800, 'CH', '2033-04-06', 'T12 rent', 'T12-W1')");
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/AccBankTransReport.aspx");
        // The Credits option appears exactly once.
        Assert.Single(Regex.Matches(page, ">Credits</option>"));
        Assert.Contains("<option value=\"T12-DBR\">T12-DBR</option>", page);

        // "-1" takes both credits and debits.
        string all = await DailyBankReport(site, page, "-1", "T12-DBR");
        Assert.Contains("|AccNo|Date|VchrNo|Credit|Debit|Particulars|ReceivedBy", Cells(all));
        // The voucher number varies and the date separator may be '-' or '/'. Particulars are the
        // mode, the cheque number if any, and the narration.
        Assert.Matches("[|]T12-DBR[|]05[-/]04[-/]2033[|]\\d+[|]2500.00[|]0.00[|]Cash - T12 fees[|]", Cells(all));
        Assert.Matches("[|]T12-DBR[|]06[-/]04[-/]2033[|]\\d+[|]0.00[|]800.00[|]Cheque T12-W1 - T12 rent[|]", Cells(all));
        // Only the chosen account's rows are shown.
        Assert.DoesNotContain("|T12-STM|", Cells(all));

        // Each post uses the previous reply as its form.
        string credits = await DailyBankReport(site, all, "Credits", "T12-DBR");
        // Credits leave out the Debit column.
        Assert.Contains("|VchrNo|Credit|Particulars|", Cells(credits));
        Assert.Contains("|2500.00|Cash - T12 fees|", Cells(credits));
        Assert.DoesNotContain("T12 rent", credits);

        string debits = await DailyBankReport(site, credits, "Debits", "T12-DBR");
        Assert.Contains("|VchrNo|Debit|Particulars|", Cells(debits));
        Assert.Contains("|800.00|Cheque T12-W1 - T12 rent|", Cells(debits));
        Assert.DoesNotContain("T12 fees", debits);
    }

    [Fact]
    public async Task StatementWithOpeningAndClosingBalance()
    {
        await Account("T12-STM", 5000);
        int head = await Head("T12 Stm Fee", "R"), spend = await Head("T12 Stm Repairs", "E");
        // Before the range: a cash deposit; within it: a receipt's cheque deposited, a voucher paid
        // from the account and, on the last day, a cash withdrawal.
        await Site.Scalar("insert into tblbankcashtransactions(accountno, transtype, tdate, amount, narration, entereddate) values('T12-STM', 'D', '2033-04-01', 1000, 'T12 early', now())");
        // A cheque receipt of 1200, deposited into the account within the range by linking its
        // slno.
        await Receipt("T12S1", head, 1200, "2033-04-08", "CH", "21CS001", 1);
        await Site.Scalar("insert into tblbankdeposits(accno, amount, mode, ddate, narration, recid) select 'T12-STM', 1200, 'CH', '2033-04-10', 'T12 cheque', slno from tblaccreceiptsall where receiptno = 'T12S1'");
        // A cheque payment of 700 from the account.
        await Site.Scalar(@"insert into tblaccexpendituresall(expenditureid, amount, expdate, paymentmethod, accno, ddorchequeno, narration, paidto, refno, inserteddate)
            values($1, 700, '2033-04-11', 'CH', 'T12-STM', 'T12-C7', 'T12 roof', 'T12 Builders', 'E0', now())", spend);
        await Site.Scalar("insert into tblbankcashtransactions(accountno, transtype, tdate, amount, narration, entereddate) values('T12-STM', 'W', '2033-04-12', 300, 'T12 petty <cash box>', now())");
        Site site = await Site.SignIn();
        Assert.Contains("ddlBank", await site.Get("Accounts/rptbankactrans.aspx"));

        // The bank name passed in appears beside the account number in the title.
        string report = Cells(await site.Ajax("Accounts_rptbankactrans", "ShowBankTransactions", "05/04/2033", "12/04/2033", "T12-STM", "SBI"));
        Assert.Contains("T12-STM(SBI) STATEMENT FOR DATE RANGE 05/04/2033 To 12/04/2033", report);
        // The opening is 5000 + 1000 deposited before the range = 6,000.00. Credits are "To" rows
        // and payments "By" rows, numbered in order.
        Assert.Contains("|&nbsp;|&nbsp;|To|Opening Balance|&nbsp;|&nbsp;|6,000.00|&nbsp;|&nbsp;"
            + "|1|10/04/2033|To|T12 Stm Fee|Receipt|T12S1|1,200.00|&nbsp;|T12 cheque"
            + "|2|11/04/2033|By|T12 Stm Repairs|Payment|", report);
        // The cash withdrawal shows as "Cash" on the last day, with its narration encoded.
        Assert.Matches("[|]Payment[|]\\d+[|]&nbsp;[|]700.00[|]T12 roof[|]3[|]12/04/2033[|]By[|]Cash[|]Payment[|]\\d+[|]&nbsp;[|]300.00[|]T12 petty &lt;cash box&gt;[|]", report);
        // The credit side is 6,000 + 1,200 = 7,200.00 and the debit side 700 + 300 = 1,000.00.
        Assert.Contains("| 7,200.00| 1,000.00|", report);
        // 7,200 - 1,000 = 6,200.00.
        Assert.Contains("|By|Closing Balance|&nbsp;|&nbsp;|6,200.00|", report);
        // A range with no transactions gives a message instead of a statement.
        Assert.Contains("No data found", await site.Ajax("Accounts_rptbankactrans", "ShowBankTransactions", "13/04/2033", "30/04/2033", "T12-STM", "SBI"));
    }
}
