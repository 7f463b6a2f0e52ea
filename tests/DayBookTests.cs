/*
 * Builds receipts and cash expenditures through their Ajax methods and checks the day book, the
 * all-heads summary, the profit and loss page, the dated day book, the negative opening warning
 * and the balance sheet. Head, Receipt and Expenditure are helpers shared with TotalsTests. Each
 * test creates its own head in its own group, so the figures of that head can be checked exactly.
 * TotalsTests reads balances over all the data, so it compares opening and closing balances by
 * their differences. It also computes the expected balance sheet figures from the tables at run
 * time.
 */
using System.Text.RegularExpressions;

public class DayBookTests
{
    // A head of its own (type B) in a receipt group of its own.
    public static async Task<int> Head(string name, int group)
    {
        // One statement: the first CTE adds the head of type B, the second adds the group with
        // prefix T11, and the final insert links them and returns the head id. PostgreSQL runs
        // every data-modifying CTE even when, like g, it is not referenced.
        return Convert.ToInt32(await Site.Scalar(@"with h as (insert into tblrevenueheads(revenuename, headtype, mode) values($1, 'B', 'U') returning revenueid),
                g as (insert into tblrevenueheadgroup(groupid, prefix) values($2, 'T11'))
            insert into tblrevenueheadgroupdetails(groupid, revenueid) select $2, revenueid from h returning revenueid", name, group));
    }

    public static async Task Receipt(Site site, int head, int group, int amount, string date, string method, string from)
    {
        // Cash receipts pass bank -1 and others bank 1. Every receipt uses the same cheque number
        // and the narration "T11 note", and sends its head and amount as comma-terminated lists.
        string res = await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, amount, date, method, method == "CA" ? -1 : 1,
            "T11-CHQ", "Main", date, "T11 note", from, "", head + ",", amount + ",", group, "O");
        // A saved receipt replies with its printable report table, so a missing table means the
        // save failed.
        Assert.Contains("id='tblReport'", res);
    }

    public static async Task Expenditure(Site site, int head, int amount, string date, string paidTo)
    {
        // Always a cash payment from account "-1"; the reply spells the amount in words, hence the
        // check for "Rupees".
        Assert.Contains("Rupees", await site.Ajax("Accounts_Expenditures", "saveAccExpenditure", head, amount, date, "CA", "-1", "", "", "", "T11 note", paidTo, ""));
    }

    [Fact]
    public async Task DayBookOfOneHeadAndOfAllHeads()
    {
        // Group 9111 belongs to this test alone, so the head's figures are not mixed with others.
        int head = await Head("T11 Hostel Fee", 9111);
        Site site = await Site.SignIn();
        Assert.Contains("<option value='" + head + "' >T11 Hostel Fee</option>", await site.Get("Accounts/DayBook.aspx"));
        // The receipt of the day before sets the opening balance to 700 and must not be listed
        // among the day's rows.
        await Receipt(site, head, 9111, 700, "01/02/2011", "CA", "T11 Earlier");
        await Receipt(site, head, 9111, 1500, "02/02/2011", "CA", "T11 Ravi");
        // The expense is booked to the same head, which type B allows.
        await Expenditure(site, head, 200, "02/02/2011", "T11 Plumber");

        string report = await site.Ajax("Accounts_DayBook", "ShowReport", head, "T11 Hostel Fee", "02/02/2011", new[] { head }, new[] { "T11 Hostel Fee" },
            true, true, true, "", "D");
        Assert.Contains("T11 HOSTEL FEE&nbsp;DAY TRANSACTIONS ON 2011-02-02", report);
        // The opening of 700 is the earlier receipt alone.
        Assert.Contains(">Opening Balance</td><td align='right' class='cellBorder'>700.00</td>", report);
        Assert.Contains("Rupees Seven Hundred Only", report);
        Assert.Contains(">T11 Ravi</td><td align'right' class='cellBorder' align='right'>1,500.00</td>", report);
        Assert.Contains(">T11 Plumber</td><td align'right' class='cellBorder' align='right'>0.00</td><td align'right' class='cellBorder' align='right'>200.00</td>", report);
        // The closing is 700 + 1500 - 200 = 2,000.00, also given in words.
        Assert.Contains(">Closing Balance</td><td align='right' class='cellBorder'>2,000.00</td>", report);
        Assert.Contains("Rupees Two Thousand Only", report);
        Assert.DoesNotContain("T11 Earlier", report);

        // Every head's summary: opening, credits and debits (links to the details), closing.
        string summary = await site.Ajax("Accounts_DayBook", "ShowReport", 0, "-All-", "02/02/2011", new[] { head }, new[] { "T11 Hostel Fee" },
            true, true, true, "", "D");
        // Head id 0 with "-All-" gives one summary row per head, where the credit and debit
        // amounts are links that reopen that head's details. The pattern matches opening 700.00,
        // credit 1,500.00, debit 200.00 and closing 2,000.00 in that order.
        Assert.Matches(">T11 Hostel Fee</td><td[^>]*>700.00</td><td[^>]*>&nbsp;<span class='spanLink' onclick=\"onShowClick\\(true," + head
            + ",'T11 Hostel Fee',true,false\\)\"><u>1,500.00</u></span></td><td[^>]*>.*?<u>200.00</u></span></td><td[^>]*>2,000.00</td>", summary);
    }

    [Fact]
    public async Task ProfitAndLossStatement()
    {
        // The income head and the expense head each sit in a group of their own.
        int fee = await Head("T11 Seminar Fee", 9112), printing = await Head("T11 Printing", 9113);
        Site site = await Site.SignIn();
        await Receipt(site, fee, 9112, 3000, "10/03/2013", "CA", "T11 Guest");
        // A cheque receipt counts in the statement as well as cash: 3000 + 250 = 3,250.00.
        await Receipt(site, fee, 9112, 250, "12/03/2013", "CH", "T11 Guest");
        await Expenditure(site, printing, 1200, "11/03/2013", "T11 Press");
        // An expense after the range must be left out, so printing stays at 1,200.00.
        await Expenditure(site, printing, 999, "01/04/2013", "T11 Press");

        string page = await site.Get("Accounts/profitnloss.aspx");
        page = await site.Post("Accounts/profitnloss.aspx", page, ("ctl00$CapPlaceHolder$txtFromDate", "01/03/2013"),
            ("ctl00$CapPlaceHolder$txtToDate", "31/03/2013"), ("ctl00$CapPlaceHolder$btn", "Go"));
        Assert.Contains("Profit Loss statement for date range : 01/03/2013   to   31/03/2013", page);
        Assert.Matches(">T11 Seminar Fee</td><td align=\"right\">3,250.00</td>", page);
        Assert.Matches(">T11 Printing</td><td align=\"right\">1,200.00</td>", page);
        // Profit is income less expenditure, 3,250 - 1,200 = 2,050.00; the grand total is the
        // income side.
        Assert.Contains("<td> Profit :</td><td align='right'>2,050.00</td>", page);
        Assert.Contains("<td> Grand Total :</td><td  align='right'>3,250.00</td>", page);
    }
}

// Tests of totals over all the data: they run alone, after the tests that add to it.
[CollectionDefinition("Totals", DisableParallelization = true)]
public class TotalsCollection { }

[Collection("Totals")]
public class TotalsTests
{
    /// <summary>
    /// Reads the number after "&lt;name&gt; Balance:&amp;nbsp;", e.g. "Cash Closing
    /// Balance:&amp;nbsp;-250.00&lt;" gives -250. Invariant culture makes '.' the decimal point,
    /// and a missing label leaves an empty capture that fails to parse.
    /// </summary>
    static double Balance(string book, string name)
    {
        return double.Parse(Regex.Match(book, name + " Balance:&nbsp;(-?[0-9.]+)<").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    [Fact]
    public async Task DayBookBetweenDates()
    {
        // Rows from other tests also count in these balances, so only totals and differences are
        // asserted.
        int head = await DayBookTests.Head("T11 Canteen Rent", 9114);
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid) values('T11-ACC', 'T11 College', 1)");
        Site site = await Site.SignIn();
        await DayBookTests.Receipt(site, head, 9114, 5000, "05/06/2012", "CA", "T11 Canteen");
        await DayBookTests.Receipt(site, head, 9114, 3000, "06/06/2012", "CH", "T11 Canteen");
        // Type "D" moves 4000 of cash into the account; an empty reply means it was saved.
        Assert.Equal("", await site.Ajax("Accounts_cashdeposit", "SaveBankCashTransaction", 0, "T11-ACC", "D", "06/06/2012", 4000, "T11 deposit"));
        await DayBookTests.Expenditure(site, head, 600, "07/06/2012", "T11 Cleaner");

        // Cash: 5000 in, 4000 to the bank and 600 out; bank: the cheque and the deposit.
        string book = await site.Ajax("Accounts_daybooknew", "ShowDayBook", "05/06/2012", "07/06/2012");
        Assert.Contains("DAY BOOK REPORT BETWEEN 2012-06-05 - 2012-06-07", book);
        // Cash receipts are 5000 and bank receipts 3000 + 4000 = 7000; cash payments are 4000 +
        // 600 = 4600, and bank payments 0.
        Assert.Contains(">TOTAL</td><td align='center' class='cellBorder'>5000.00</td><td align='center' class='cellBorder'>7000.00</td>"
            + "<td class='cellBorder'>&nbsp;</td><td align='center' class='cellBorder'>4600.00</td><td align='center' class='cellBorder'>0.00</td>", book);
        // 5000 in less 4600 out leaves cash up by 400.
        Assert.Equal(Balance(book, "Cash Opening") + 400, Balance(book, "Cash Closing"));
        Assert.Equal(Balance(book, "Bank Opening") + 7000, Balance(book, "Bank Closing"));
        Assert.DoesNotContain("T11 note", book);
        // Only the narration variant prints a receipt's narration under its head name.
        Assert.Contains("<b>T11 Canteen Rent</b><br/>T11 note</td>", await site.Ajax("Accounts_daybooknew", "ShowDayBook_WithNarration", "05/06/2012", "07/06/2012"));

        // The closing balances are the next day's opening.
        string next = await site.Ajax("Accounts_daybooknew", "ShowDayBook", "08/06/2012", "08/06/2012");
        // A range that ends the day before must close where the next day opens.
        Assert.Equal(Balance(book, "Cash Closing"), Balance(next, "Cash Opening"));
        Assert.Equal(Balance(book, "Bank Closing"), Balance(next, "Bank Opening"));
    }

    [Fact]
    public async Task NegativeOpeningBalance()
    {
        int head = await DayBookTests.Head("T11 Advance", 9115);
        Site site = await Site.SignIn();
        // 900,000,000 is large enough to push the cash opening negative whatever other tests have
        // added. The matching receipt falls after the range, so it does not offset it.
        await DayBookTests.Expenditure(site, head, 900000000, "10/01/2011", "T11 Contractor");
        await DayBookTests.Receipt(site, head, 9115, 900000000, "20/01/2011", "CA", "T11 Contractor");
        // A range lying between the two entries shows the warning instead of figures.
        Assert.Contains("Calculation of opening balance(s) are in negative values",
            await site.Ajax("Accounts_daybooknew", "ShowDayBook", "15/01/2011", "16/01/2011"));
    }

    [Fact]
    public async Task BalanceSheetFromTheData()
    {
        // An unpaid bill, dated last so that the bill clearing lists keep their order.
        await Site.Scalar(@"insert into tbltransportbills(billno, expenditureid, vehicleno, billdate, billedby, supplierid, amount, misccharges, amountpaid)
            select 'T11-B1', 8, 'T11-V', '2099-12-31', 'T11', min(supplierid), 90000000, 500, 100 from tblsuppliers");
        // Only receipts that are not deleted count. coalesce keeps the result a decimal when there
        // are none, so the cast holds.
        decimal income = (decimal)await Site.Scalar("select coalesce(sum(amount), 0) from tblallreceipts where deleteddate is null");
        decimal expenditure = (decimal)await Site.Scalar("select coalesce(sum(amount), 0) from tblaccexpenditures");
        // An outstanding bill is amount plus misc charges less amount paid; the seeded bill alone
        // adds 90,000,000 + 500 - 100 = 90,000,400.
        decimal liabilities = Convert.ToDecimal(await Site.Scalar(@"select (select sum(amount + misccharges - amountpaid) from tblsupplierbills)
            + (select sum(amount + misccharges - amountpaid) from tbltransportbills)"));
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/balancesheet.aspx");
        // Current assets are income less expenditure, formatted "#.00", so a zero value prints as
        // ".00".
        Assert.Contains("<b>Current Assets</b></td><td align='right' style='width:24%'>" + (income - expenditure).ToString("#.00") + "</td>", page);
        Assert.Contains("<b>Current Liabilities</b></td><td align='right'>" + liabilities.ToString("#.00") + "</td>", page);
        // The liabilities are more than the profit: the difference stands on the assets' side; the totals agree.
        Assert.Contains("<b>Profit & Loss A/c</b></td><td align='right'>" + (liabilities - income + expenditure).ToString("#.00") + "</td>", page);
        Assert.Contains("<b>Total</b></td><td align='right'>" + liabilities.ToString("#.00") + "</td><td></td><td align='center'><b>Total</b></td><td align='right'>"
            + liabilities.ToString("#.00") + "</td>", page);
    }
}
