/*
 * Drives the accounts cheque pages through a signed-in Site, seeding rows with Site.Scalar and
 * checking both the returned HTML and the database. Received cheques from receipts are deposited
 * into an account through Ajax calls. The deposit is then checked in the account balance and
 * against the rows the bank deposit page would list. Issued and party cheques are cleared by
 * posting back their grid pages with one row's checkbox ticked. Row and Balance pull one grid row,
 * or one account's balance, out of returned HTML with regular expressions, so the tests rest on
 * the exact markup the pages emit.
 */
using System.Text.RegularExpressions;

/// <summary>Cheque deposit, issued cheques and received cheques.</summary>
public class ChequesTests
{
    // The grid row that holds the text, and the name prefix of its controls.
    static (string Row, string Name) Row(string page, string text)
    {
        // Single throws unless exactly one row contains the text, so the text must be unique on
        // the page.
        string row = page.Split("<tr").Single(r => r.Contains(text));
        // The capture runs up to and including the last '$' before "cb" or "cbe", e.g. a checkbox
        // named "ctl00$x$gv$ctl02$cbe" gives "ctl00$x$gv$ctl02$". The tests append their control
        // names to that prefix when they post; with no match the prefix is empty.
        return (row, Regex.Match(row, "name=\"([^\"]*\\$)cbe?\"").Groups[1].Value);
    }

    static async Task<string> Balance(Site site, string accno)
    {
        string list = await site.Ajax("Accounts_BankAccounts", "ShowBankAccounts", false, false, false);
        // The lazy match takes the first right-aligned cell after the account number's cell, which
        // holds the balance; without a match the result is empty and the equality check fails.
        return Regex.Match(list, ">" + accno + "</td>.*?<td align='right'>([^<]*)</td>").Groups[1].Value;
    }

    [Fact]
    public async Task ReceivedChequesDepositedIntoAnAccount()
    {
        const string Page = "Accounts_chequedeposit";
        // The head id serves the group link, the receipt's head and the comma-terminated head
        // list.
        int head = Convert.ToInt32(await Site.Scalar("insert into tblrevenueheads(revenuename, headtype) values('T7 Hostel Fee', 'R') returning revenueid"));
        // Group prefix T7R with counter 1 numbers the two receipts T7R1 and T7R2, which the list
        // patterns below match on.
        await Site.Scalar("insert into tblrevenueheadgroup(groupid, prefix, receiptno) values(9071, 'T7R', 1)");
        await Site.Scalar("insert into tblrevenueheadgroupdetails(groupid, revenueid) values(9071, $1)", head);
        // The opening balance of 1000 is the base of the 3000.00 checked after the deposit.
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid, opbalance) values('T7-ACC', 'T7 College', 1, 1000)");
        int canara = Convert.ToInt32(await Site.Scalar("select bankid from tblbanks where bankname = 'CANARA'"));
        Site site = await Site.SignIn();
        Assert.Contains("chequedeposit.js", await site.Get("Accounts/chequedeposit.aspx"));
        // A cheque of 1200 and a demand draft of 800 (method "DD"), both on the bank looked up
        // above, are the two items to deposit.
        await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, 1200, "14/12/2026", "CH", canara, "T7-CHQ-1", "Main", "13/12/2026", "",
            "T7 Parent A", "T7 Hostel Fee", head + ",", "1200,", 9071, "O");
        await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, 800, "15/12/2026", "DD", canara, "T7-DD-2", "Main", "15/12/2026", "",
            "T7 Parent <Guardian B>", "T7 Hostel Fee", head + ",", "800,", 9071, "O");

        string list = await site.Ajax(Page, "ShowReceivedCheques", true);
        // Captures the checkbox value, the row's id, from the one row whose receipt number, cheque
        // number, bank, amount and payer cells all match in sequence.
        string chq = Regex.Match(list, "value='(\\d+)'/></td><td align='left'>T7R1</td><td align='left'>14/12/2026</td><td align='left'>T7-CHQ-1</td>"
            + "<td align='left'>CANARA</td><td align='right'>1200.00</td><td align='center'>T7 Parent A</td>").Groups[1].Value;
        string dd = Regex.Match(list, "value='(\\d+)'/></td><td align='left'>T7R2</td><td align='left'>15/12/2026</td><td align='left'>T7-DD-2</td>").Groups[1].Value;
        // The payer name is HTML-encoded in its cell.
        Assert.Contains("<td align='center'>T7 Parent &lt;Guardian B&gt;</td>", list);
        Assert.NotEqual("", chq);
        Assert.NotEqual("", dd);
        // Empty captures have already failed the checks above, so int.Parse only sees digits.
        int[] ids = { int.Parse(chq), int.Parse(dd) };

        // Nobody signed in: nothing deposited.
        Assert.Equal("SE", await new Site().Ajax(Page, "UpdateChequeDetails", ids, "16/12/2026", "T7-ACC"));
        // The call without a session leaves the cheque listed.
        Assert.Contains("T7-CHQ-1", await site.Ajax(Page, "ShowReceivedCheques", true));

        // An empty reply means the deposit went through, and both items then leave the list.
        Assert.Equal("", await site.Ajax(Page, "UpdateChequeDetails", ids, "16/12/2026", "T7-ACC"));
        list = await site.Ajax(Page, "ShowReceivedCheques", true);
        Assert.DoesNotContain("T7-CHQ-1", list);
        Assert.DoesNotContain("T7-DD-2", list);
        // Each deposited row records the date, the account, user 1 as depositor and encashed = 1;
        // a count of 2 shows neither id was skipped.
        Assert.Equal(2L, await Site.Scalar(@"select count(*) from tblaccreceivedcheques where sno = any($1) and depositedon = '2026-12-16'
            and depositedaccno = 'T7-ACC' and depositedby = 1 and encashed = 1", ids));
        // 1000 opening plus 1200 plus 800 gives 3000.00.
        Assert.Equal("3000.00", await Balance(site, "T7-ACC"));
        // Nor are they left for BankDeposits (its grid's SQL).
        Assert.Equal(0L, await Site.Scalar(@"select count(*) from tblAccReceipts where PaymentMethod<>'CA'
            and SLNo not in (select isnull(recid,0) from tblBankDeposits) and ddorchequeno like 'T7-%'"));

        // A cheque deposited through BankDeposits (its row as that page inserts it) is not listed here.
        await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, 500, "15/12/2026", "CH", canara, "T7-CHQ-3", "Main", "15/12/2026", "",
            "T7 Parent C", "T7 Hostel Fee", head + ",", "500,", 9071, "O");
        Assert.Contains("T7-CHQ-3", await site.Ajax(Page, "ShowReceivedCheques", true));
        // The date is written month first. recid ties the deposit to the receipt's slno, and that
        // link is what drops the cheque from this page's list.
        await Site.Scalar("insert into tblBankDeposits(accno, amount, mode, ddate, narration, recid) select 'T7-ACC', 500, 'CH', '12-16-2026', '', slno from tblaccreceipts where ddorchequeno = 'T7-CHQ-3'");
        Assert.DoesNotContain("T7-CHQ-3", await site.Ajax(Page, "ShowReceivedCheques", true));
    }

    [Fact]
    public async Task IssuedChequeMarkedEncashed()
    {
        // An expenditure head (type E) and a paying account with no opening balance.
        int head = Convert.ToInt32(await Site.Scalar("insert into tblrevenueheads(revenuename, headtype) values('T7 Repairs', 'E') returning revenueid"));
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid) values('T7-PAY', 'T7 College', 1)");
        Site site = await Site.SignIn();
        await site.Ajax("Accounts_Expenditures", "saveAccExpenditure", head, 4500, "15/12/2026", "CH", "T7-PAY", "T7-ISS-1", "Main", "", "", "T7 Builders", "T7 Repairs");
        // A cash payment with account "-1" gives a row that must not appear among the issued
        // cheques.
        await site.Ajax("Accounts_Expenditures", "saveAccExpenditure", head, 300, "15/12/2026", "CA", "-1", "", "", "", "", "T7 Cash Payee", "T7 Repairs");

        string page = await site.Get("Accounts/AccIssuedCheques.aspx");
        Assert.DoesNotContain("T7 Cash Payee", page);
        // The prefix found here names the row's own controls in the post back.
        var (row, name) = Row(page, ">T7-ISS-1<");
        Assert.Contains("<td>4500.00</td><td>T7 Builders</td>", row);
        // Ticking the row's "cbe" box and pressing " Update " (spaces kept, as in the button's
        // value) marks the cheque encashed, and it then leaves the grid.
        page = await site.Post("Accounts/AccIssuedCheques.aspx", page, (name + "cbe", "on"), ("ctl00$CapPlaceHolder$btn", " Update "));
        Assert.DoesNotContain("T7-ISS-1", page);
        Assert.Equal(true, await Site.Scalar("select encashed from tblaccexpenditures where ddorchequeno = 'T7-ISS-1'"));
    }

    [Fact]
    public async Task PartyChequeClearedWithABank()
    {
        // The party cheque is seeded straight into the table, with a bank name that matches an
        // option in the row's drop-down.
        await Site.Scalar(@"insert into accreceivedcheques(chequetype, chequedate, chequenumber, bankname, companyname, chequeamount, narration)
            values('Cheque', '2026-12-10', 'T7-P-1', 'SBI', 'T7 Traders', 900, 'T7 rent')");
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/AccReceivedCheques.aspx");
        // A row already in the data shows that the grid lists more than the seeded cheque.
        Assert.Contains("<td>Sri Sai Traders</td>", page);
        var (row, name) = Row(page, ">T7-P-1<");
        // The stored date comes back day first with dashes.
        Assert.Contains("<td>10-12-2026</td>", row);
        Assert.Contains("<option selected=\"selected\" value=\"SBI\">", row);

        // The row's checkbox, bank drop-down and branch text box are posted together; Save clears
        // the ticked row with the chosen bank and details.
        page = await site.Post("Accounts/AccReceivedCheques.aspx", page, (name + "cb", "on"), (name + "ddl", "CANARA"), (name + "tb", "T7 Main branch"),
            ("ctl00$CapPlaceHolder$btn", "Save"));
        Assert.DoesNotContain("T7-P-1", page);
        Assert.Equal(1L, await Site.Scalar(@"select count(*) from accreceivedcheques where chequenumber = 'T7-P-1' and cheqstatus = 'Cleared'
            and bankname = 'CANARA' and bankdetails = 'T7 Main branch'"));
    }
}
