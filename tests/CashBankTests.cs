/*
 * Exercises cash deposits and withdrawals, cash on hand, and bank deposits and withdrawals. Each
 * change is checked against the stored rows and against the balance the bank accounts page shows.
 * Every money test starts from a fresh account with an opening balance of 10000, so each expected
 * balance can be traced from that known start. The Ajax pages are called directly, while the two
 * web-form pages are driven by posting their forms back through PostForm.
 */
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>Cash deposits and withdrawals, cash on hand, bank deposits and withdrawals, each on an
/// account of its own.</summary>
public class CashBankTests
{
    static async Task NewAccount(string accno)
    {
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid, opbalance) values ($1, 'Cash and Bank Tests', 1, 10000)", accno);
    }

    // The account's current balance as the bank accounts page lists it.
    static async Task<decimal> Balance(Site site, string accno)
    {
        string list = await site.Ajax("Accounts_BankAccounts", "ShowBankAccounts", false, false, false);
        // Skips the four cells after the account number and reads the fifth as the balance, so
        // this depends on the list's column order; a failed match reports the whole list.
        Match m = Regex.Match(list, ">" + accno + "</td>(?:<td[^>]*>[^<]*</td>){4}<td align='right'>([^<]*)</td>");
        Assert.True(m.Success, list);
        return decimal.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
    }

    // Posts the page's form, the fields named by the end of their names.
    static async Task<string> PostForm(Site site, string path, string page, params (string Name, string Value)[] fields)
    {
        // Server controls get prefixed names, so each short name is matched as the end of a
        // rendered name attribute, and the first match wins; a name not on the page yields an
        // empty field name.
        var form = fields.Select(f => (Regex.Match(page, "name=\"([^\"]*" + Regex.Escape(f.Name) + ")\"").Groups[1].Value, f.Value));
        return await site.Post(path, page, form.ToArray());
    }

    [Fact]
    public async Task CashDepositAndWithdrawlSavedFoundEditedDeleted()
    {
        const string Page = "Accounts_cashdeposit", Acc = "CB-6001";
        await NewAccount(Acc);
        Site site = await Site.SignIn();
        Assert.Matches("name=\"D\"[^>]*>Cash Deposit<", await site.Get("Accounts/cashdeposit.aspx?ttype=D"));
        Assert.Contains(">Cash Withdrawl<", await site.Get("Accounts/cashdeposit.aspx?ttype=W"));

        // The arguments are serial number (0 adds a row), account, type D or W, date, amount and
        // narration; the balance becomes 10000 + 2500 - 700 = 11800.
        Assert.Equal("", await site.Ajax(Page, "SaveBankCashTransaction", 0, Acc, "D", "14/12/2026", 2500, "Anil's fees cash"));
        Assert.Equal("", await site.Ajax(Page, "SaveBankCashTransaction", 0, Acc, "W", "15/12/2026", 700, "Petty cash"));
        Assert.Equal(11800m, await Balance(site, Acc));

        string deposits = await site.Ajax(Page, "SearchBankCashTransactions", "D", Acc, "01/12/2026", "31/12/2026");
        // The narration's apostrophe comes back HTML-encoded as &#39; in the title, and the row's
        // name attribute holds its serial number.
        Match row = Regex.Match(deposits, "<tr name='(\\d+)' title='Anil&#39;s fees cash'[^>]*><td>1</td><td align='left'>CB-6001</td><td align='left'>14/12/2026</td><td align='right'>2500</td></tr>");
        Assert.True(row.Success, deposits);
        Assert.DoesNotContain("Petty cash", deposits);
        Assert.Contains("<td align='right'>700</td>", await site.Ajax(Page, "SearchBankCashTransactions", "W", Acc, "", ""));
        // With a from date of 15/12/2026, the deposit dated 14/12 drops out of the search.
        Assert.DoesNotContain(Acc, await site.Ajax(Page, "SearchBankCashTransactions", "D", Acc, "15/12/2026", ""));
        int serialno = int.Parse(row.Groups[1].Value);
        Assert.Equal(1, await Site.Scalar("select enteredby from tblbankcashtransactions where serialno = $1", serialno));

        // Passing the existing serial edits that row in place: 10000 + 3000 - 700 = 12300.
        Assert.Equal("", await site.Ajax(Page, "SaveBankCashTransaction", serialno, Acc, "D", "14/12/2026", 3000, "Fees cash"));
        Assert.Contains("<td align='right'>3000</td>", await site.Ajax(Page, "SearchBankCashTransactions", "D", Acc, "", ""));
        Assert.Equal(12300m, await Balance(site, Acc));

        Assert.Equal("", await site.Ajax(Page, "DeleteCashTransaction", serialno));
        Assert.DoesNotContain(Acc, await site.Ajax(Page, "SearchBankCashTransactions", "D", Acc, "", ""));
        // Deleting the deposit leaves 10000 - 700 = 9300.
        Assert.Equal(9300m, await Balance(site, Acc));

        // Nobody signed in: saved all the same, by nobody.
        Assert.Equal("", await new Site().Ajax(Page, "SaveBankCashTransaction", 0, Acc, "D", "16/12/2026", 100, "No session"));
        // The missing user is stored as NULL, which the scalar query returns as DBNull.Value.
        Assert.Equal(DBNull.Value, await Site.Scalar("select enteredby from tblbankcashtransactions where narration = 'No session'"));
    }

    [Fact]
    public async Task CashOnHandSavedOnceThenReadOnly()
    {
        const string Page = "Accounts_cashonhand";
        Site site = await Site.SignIn();
        await site.Get("Accounts/cashonhand.aspx");
        // Before any amount is saved, the form offers a save button.
        Assert.Contains("onclick='onCashSaveClick()'", await site.Ajax(Page, "ShowCashOnHand"));
        Assert.Equal("", await site.Ajax(Page, "SaveCashonHand", 25000, "01/04/2026"));
        string shown = await site.Ajax(Page, "ShowCashOnHand");
        Assert.Contains("value='25000' style='text-align:right' disabled='disabled'", shown);
        Assert.Contains("value='01/04/2026' disabled='disabled'", shown);
        Assert.DoesNotContain("onCashSaveClick", shown);
        // A second save returns a non-empty message, so cash on hand can only be set once.
        Assert.NotEqual("", await site.Ajax(Page, "SaveCashonHand", 100, "02/04/2026"));
    }

    [Fact]
    public async Task BankDepositsInCashAndOfAReceivedCheque()
    {
        const string Path = "Accounts/BankDeposits.aspx", Acc = "CB-6002";
        await NewAccount(Acc);
        Site site = await Site.SignIn();
        string page = await site.Get(Path);
        Assert.Contains(">CB-6002</option>", page);
        // Mode is the radio group; rbcash deposits an amount typed in as cash.
        page = await PostForm(site, Path, page, ("ddlAccNos", Acc), ("Mode", "rbcash"), ("txtamount", "1500"),
            ("txtDDate", "14/12/2026"), ("txtNarration", "Counter cash"), ("btnSubmit", "Submit"));
        Assert.Contains("Deposit Successfully Entered", page);
        // The dd/MM/yyyy date is stored as 14 December 2026, and the balance becomes 10000 + 1500
        // = 11500.
        Assert.Equal(new DateOnly(2026, 12, 14), await Site.Scalar("select ddate from tblbankdeposits where accno = $1 and mode = 'CA' and amount = 1500", Acc));
        Assert.Equal(11500m, await Balance(site, Acc));

        // A cheque taken in by a receipt is listed (on some page of the grid), deposited, and gone.
        int head = Convert.ToInt32(await Site.Scalar("insert into tblrevenueheads(revenuename, headtype) values('CB Hostel Fee', 'R') returning revenueid"));
        await Site.Scalar("insert into tblrevenueheadgroup(groupid, prefix) values(9061, 'CBR')");
        await Site.Scalar("insert into tblrevenueheadgroupdetails values(9061, $1)", head);
        Assert.Contains("tblReport", await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, 2000, "10/12/2026", "CH", 1, "CB-CHQ-6", "Main", "09/12/2026", "Hostel",
            "CB Parent", "CB Hostel Fee", head + ",", "2000,", 9061, "O"));
        // Finds the cheque's grid row by number, amount and a dd-MM-yyyy date, and captures the
        // name of its checkbox.
        string pattern = "name=\"([^\"]*cbchk)\" /></span>\\s*</td><td>CB-CHQ-6</td><td align=\"right\">2000.00</td><td>09-12-2026</td>";
        page = await site.Get(Path);
        // The grid's posted name is the prefix taken from the amount box's name followed by
        // gvChOrDD, which the paging postbacks target.
        string grid = Regex.Match(page, "name=\"([^\"]*)txtamount\"").Groups[1].Value + "gvChOrDD";
        // Pages through the grid with Page$2, Page$3 and so on until the cheque appears. The
        // assert stops the test when no next-page link is left, so the loop cannot run forever.
        for (int n = 2; !Regex.IsMatch(page, pattern); n++)
        {
            Assert.Contains("Page$" + n, page);
            page = await PostForm(site, Path, page, ("Mode", "rbcheque"), ("__EVENTTARGET", grid), ("__EVENTARGUMENT", "Page$" + n));
        }
        // Ticking the cheque's checkbox and submitting deposits it: 11500 + 2000 = 13500.
        page = await PostForm(site, Path, page, ("ddlAccNos", Acc), ("Mode", "rbcheque"), (Regex.Match(page, pattern).Groups[1].Value, "on"),
            ("txtDDate", "15/12/2026"), ("txtNarration", "Cheques"), ("btnSubmit", "Submit"));
        Assert.Contains("Deposit Successfully Entered", page);
        Assert.DoesNotContain("CB-CHQ-6", page);
        Assert.Equal(1L, await Site.Scalar(@"select count(*) from tblbankdeposits d join tblaccreceipts r on r.slno = d.recid
            where d.accno = $1 and d.mode = 'CH' and d.amount = 2000 and d.ddate = '2026-12-15' and r.ddorchequeno = 'CB-CHQ-6'", Acc));
        Assert.Equal(13500m, await Balance(site, Acc));
    }

    [Fact]
    public async Task BankWithdrawlsByCashAndCheque()
    {
        const string Path = "Accounts/BankWithdrawls.aspx", Acc = "CB-6003";
        await NewAccount(Acc);
        Site site = await Site.SignIn();
        string page = await site.Get(Path);
        // 400 is drawn in cash and then 600 by cheque, giving 10000 - 400 - 600 = 9000; the cash
        // withdrawal stores no cheque number.
        page = await PostForm(site, Path, page, ("ddlAccNos", Acc), ("Mode", "rbcash"), ("txtamount", "400"),
            ("txtDDate", "05/12/2026"), ("txtNarration", "Cash drawn"), ("btnSubmit", "Submit"));
        Assert.Contains("Withdrawl successfully entered", page);
        page = await PostForm(site, Path, page, ("ddlAccNos", Acc), ("Mode", "rbcheque"), ("txtamount", "600"), ("txtChDD", "CHQ-6003"),
            ("txtDDate", "06/12/2026"), ("txtNarration", "Supplier"), ("btnSubmit", "Submit"));
        Assert.Contains("Withdrawl successfully entered", page);
        Assert.Equal(1L, await Site.Scalar("select count(*) from tblbankwithdrawls where accno = $1 and mode = 'CA' and wdate = '2026-12-05' and chequeno is null", Acc));
        Assert.Equal(1L, await Site.Scalar("select count(*) from tblbankwithdrawls where accno = $1 and mode = 'CH' and wdate = '2026-12-06' and chequeno = 'CHQ-6003'", Acc));
        Assert.Equal(9000m, await Balance(site, Acc));
    }
}
