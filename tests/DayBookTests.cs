using System.Text.RegularExpressions;

public class DayBookTests
{
    // A head of its own (type B) in a receipt group of its own.
    static async Task<int> Head(string name, int group)
    {
        return Convert.ToInt32(await Site.Scalar(@"with h as (insert into tblrevenueheads(revenuename, headtype, mode) values($1, 'B', 'U') returning revenueid),
                g as (insert into tblrevenueheadgroup(groupid, prefix) values($2, 'T11'))
            insert into tblrevenueheadgroupdetails(groupid, revenueid) select $2, revenueid from h returning revenueid", name, group));
    }

    static async Task Receipt(Site site, int head, int group, int amount, string date, string method, string from)
    {
        string res = await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, amount, date, method, method == "CA" ? -1 : 1,
            "T11-CHQ", "Main", date, "T11 note", from, "", head + ",", amount + ",", group, "O");
        Assert.Contains("id='tblReport'", res);
    }

    static async Task Expenditure(Site site, int head, int amount, string date, string paidTo)
    {
        Assert.Contains("Rupees", await site.Ajax("Accounts_Expenditures", "saveAccExpenditure", head, amount, date, "CA", "-1", "", "", "", "T11 note", paidTo, ""));
    }

    [Fact]
    public async Task DayBookOfOneHeadAndOfAllHeads()
    {
        int head = await Head("T11 Hostel Fee", 9111);
        Site site = await Site.SignIn();
        Assert.Contains("<option value='" + head + "' >T11 Hostel Fee</option>", await site.Get("Accounts/DayBook.aspx"));
        await Receipt(site, head, 9111, 700, "01/02/2011", "CA", "T11 Earlier");
        await Receipt(site, head, 9111, 1500, "02/02/2011", "CA", "T11 Ravi");
        await Expenditure(site, head, 200, "02/02/2011", "T11 Plumber");

        string report = await site.Ajax("Accounts_DayBook", "ShowReport", head, "T11 Hostel Fee", "02/02/2011", new[] { head }, new[] { "T11 Hostel Fee" },
            true, true, true, "", "D");
        Assert.Contains("T11 HOSTEL FEE&nbsp;DAY TRANSACTIONS ON 2011-02-02", report);
        Assert.Contains(">Opening Balance</td><td align='right' class='cellBorder'>700.00</td>", report);
        Assert.Contains("Rupees Seven Hundred Only", report);
        Assert.Contains(">T11 Ravi</td><td align'right' class='cellBorder' align='right'>1,500.00</td>", report);
        Assert.Contains(">T11 Plumber</td><td align'right' class='cellBorder' align='right'>0.00</td><td align'right' class='cellBorder' align='right'>200.00</td>", report);
        Assert.Contains(">Closing Balance</td><td align='right' class='cellBorder'>2,000.00</td>", report);
        Assert.Contains("Rupees Two Thousand Only", report);
        Assert.DoesNotContain("T11 Earlier", report);

        // Every head's summary: opening, credits and debits (links to the details), closing.
        string summary = await site.Ajax("Accounts_DayBook", "ShowReport", 0, "-All-", "02/02/2011", new[] { head }, new[] { "T11 Hostel Fee" },
            true, true, true, "", "D");
        Assert.Matches(">T11 Hostel Fee</td><td[^>]*>700.00</td><td[^>]*>&nbsp;<span class='spanLink' onclick=\"onShowClick\\(true," + head
            + ",'T11 Hostel Fee',true,false\\)\"><u>1,500.00</u></span></td><td[^>]*>.*?<u>200.00</u></span></td><td[^>]*>2,000.00</td>", summary);
    }

    [Fact]
    public async Task ProfitAndLossStatement()
    {
        int fee = await Head("T11 Seminar Fee", 9112), printing = await Head("T11 Printing", 9113);
        Site site = await Site.SignIn();
        await Receipt(site, fee, 9112, 3000, "10/03/2013", "CA", "T11 Guest");
        await Receipt(site, fee, 9112, 250, "12/03/2013", "CH", "T11 Guest");
        await Expenditure(site, printing, 1200, "11/03/2013", "T11 Press");
        await Expenditure(site, printing, 999, "01/04/2013", "T11 Press");

        string page = await site.Get("Accounts/profitnloss.aspx");
        page = await site.Post("Accounts/profitnloss.aspx", page, ("ctl00$CapPlaceHolder$txtFromDate", "01/03/2013"),
            ("ctl00$CapPlaceHolder$txtToDate", "31/03/2013"), ("ctl00$CapPlaceHolder$btn", "Go"));
        Assert.Contains("Profit Loss statement for date range : 01/03/2013   to   31/03/2013", page);
        Assert.Matches(">T11 Seminar Fee</td><td align=\"right\">3,250.00</td>", page);
        Assert.Matches(">T11 Printing</td><td align=\"right\">1,200.00</td>", page);
        Assert.Contains("<td> Profit :</td><td align='right'>2,050.00</td>", page);
        Assert.Contains("<td> Grand Total :</td><td  align='right'>3,250.00</td>", page);
    }
}
