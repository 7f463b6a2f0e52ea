/// <summary>
/// Checks the receipt, expenditure and journal pages end to end. Helpers insert T5-named revenue
/// heads and receipt-number groups, tests post through signed-in Ajax calls, and the returned
/// voucher HTML is compared with the rows read back. A receipt number is the group's prefix joined
/// to its counter, and each saved receipt advances the counter by one. A refused save leaves the
/// counter as it was. Calls from a Site that never signed in get SE and write nothing.
/// </summary>
public class VouchersTests
{
    /// <summary>
    /// Inserts a head of the given type with mode 'U' and returns its new id; the tests pass 'R'
    /// for receipt heads and 'E' for the expenditure head.
    /// </summary>
    static async Task<int> Head(string name, string type)
    {
        return Convert.ToInt32(await Site.Scalar("insert into tblrevenueheads(revenuename, headtype, mode) values($1, $2, 'U') returning revenueid", name, type));
    }

    // A group of its own, with the heads given.
    static async Task Group(int groupId, string prefix, int receiptNo, params int[] heads)
    {
        // receiptNo is the counter that the group's next receipt number is built from.
        await Site.Scalar("insert into tblrevenueheadgroup(groupid, prefix, receiptno) values($1, $2, $3)", groupId, prefix, receiptNo);
        foreach (int head in heads)
            await Site.Scalar("insert into tblrevenueheadgroupdetails(groupid, revenueid) values($1, $2)", groupId, head);
    }

    [Fact]
    public async Task ReceiptsForAStudentAndAnotherPayer()
    {
        // The library head's name holds < and >, so the head list must show it encoded.
        int tuition = await Head("T5 Tuition Fee", "R"), library = await Head("T5 Library Fee <Block A>", "R");
        await Group(9051, "T5R", 40, tuition, library);
        int bankId = Convert.ToInt32(await Site.Scalar("select bankid from tblbanks where bankname = 'CANARA'"));
        Site site = await Site.SignIn();
        Assert.Contains("<option value=\"-1\">Select Bank</option>", await site.Get("Accounts/Receipts.aspx"));
        string heads = await site.Ajax("Accounts_Receipts", "FillRevenueHeads");
        // Each head's checkbox is named after its group id, 9051.
        Assert.Matches("<input type='checkbox' value='" + tuition + "' onclick=\"onChkFeeClick\\(this\\)\" name='9051'>", heads);
        Assert.Contains("<td align='left'>T5 Library Fee &lt;Block A&gt;</td>", heads);

        // Two heads for a student, by cheque: one receipt number, one cheque of the total to deposit.
        string receipt = await site.Ajax("Accounts_Receipts", "saveAccReceipt", tuition, 1750, "14/12/2026", "CH", bankId, "T5-CHQ-1",
            "Main", "13/12/2026", "Fees", "21CS001", "T5 Tuition Fee", tuition + "," + library + ",", "1500,250,", 9051, "S");
        Assert.Contains("id='tblReport'", receipt);
        Assert.Contains("Anil Kumar", receipt);
        // Both head rows share receipt number T5R40, made from prefix T5R and counter 40. They
        // record the roll number as payer, 'A' plus the student id as reference, and 1 as
        // inserter.
        Assert.Equal(2L, await Site.Scalar(@"select count(*) from tblaccreceipts r join tblstudents s on s.studentid = r.studentid
            where r.receiptno = 'T5R40' and s.rollno = '21CS001' and r.receivedfrom = '21CS001' and r.paymentmethod = 'CH'
            and r.ddorchequeno = 'T5-CHQ-1' and r.bankid = $1 and r.recdate = '2026-12-14' and r.refno = 'A' || s.studentid and r.insertedby = 1", bankId));
        Assert.Equal(250m, await Site.Scalar("select amount from tblaccreceipts where receiptno = 'T5R40' and revenueid = $1", library));
        // A single cheque row holds the whole 1750 (1500 plus 250) and waits with encashed 0.
        Assert.Equal(1750m, await Site.Scalar("select amount from tblaccreceivedcheques where receiptno = 'T5R40' and ddno = 'T5-CHQ-1' and encashed = 0"));
        // One receipt moves the counter from 40 to 41, however many heads it covers.
        Assert.Equal(41, await Site.Scalar("select receiptno from tblrevenueheadgroup where groupid = 9051"));

        // Someone who is not a student, in cash: the receipt names the payer; no cheque is kept.
        receipt = await site.Ajax("Accounts_Receipts", "saveAccReceipt", library, 300, "14/12/2026", "CA", -1, "", "", "", "",
            "T5 Ravi Traders", "T5 Library Fee", library + ",", "300,", 9051, "O");
        Assert.Contains("T5 Ravi Traders", receipt);
        // Payer type 'O' stores no student id, no bank for cash, and the reference A0.
        Assert.Equal(300m, await Site.Scalar("select amount from tblaccreceipts where receiptno = 'T5R41' and receivedfrom = 'T5 Ravi Traders' and studentid is null and bankid is null and refno = 'A0'"));
        Assert.Equal(0L, await Site.Scalar("select count(*) from tblaccreceivedcheques where receiptno = 'T5R41'"));
        // The second receipt used T5R41 and moved the counter on to 42.
        Assert.Equal(42, await Site.Scalar("select receiptno from tblrevenueheadgroup where groupid = 9051"));
    }

    [Fact]
    public async Task ReceiptForAnUnknownRollNumberIsRefused()
    {
        int head = await Head("T5 Exam Fee", "R");
        await Group(9052, "T5X", 7, head);
        Site site = await Site.SignIn();
        // The payer type 'S' makes the payer field a roll number, which must exist.
        string res = await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, 100, "14/12/2026", "CA", -1, "", "", "", "",
            "T5NOSUCH", "T5 Exam Fee", head + ",", "100,", 9052, "S");
        Assert.Equal("Roll number T5NOSUCH does not exist", res);
        // Nothing is written for the head, and the counter stays at 7.
        Assert.Equal(0L, await Site.Scalar("select count(*) from tblaccreceiptsall where revenueid = $1", head));
        Assert.Equal(7, await Site.Scalar("select receiptno from tblrevenueheadgroup where groupid = 9052"));
    }

    [Fact]
    public async Task ExpenditureVoucherWithTheAmountInWords()
    {
        int head = await Head("T5 Stationery", "E");
        // Adds account T5-ACC on an existing seeded bank.
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid) select 'T5-ACC', 'T5 College', bankid from tblbanks where bankname = 'SBI'");
        Site site = await Site.SignIn(2);
        // The account list gives the account number as the value.
        Assert.Matches("<option value=\"T5-ACC\">SBI - T5-ACC</option>", await site.Get("Accounts/Expenditures.aspx"));

        // Pays 12345678 by cheque T5-900 from account T5-ACC.
        string voucher = await site.Ajax("Accounts_Expenditures", "saveAccExpenditure", head, 12345678, "15/12/2026", "CH", "T5-ACC",
            "T5-900", "Main", "", "Paper", "T5 Sri Stores", "T5 Stationery");
        Assert.Contains("T5 Stationery- Paper", voucher);
        Assert.Contains("T5-ACC", voucher);
        // 12345678 groups as 1,23,45,678: one crore, twenty-three lakh, forty-five thousand, six
        // hundred seventy-eight.
        Assert.Contains("Rupees One Crore Twenty Three Lakh Forty Five Thousand Six Hundred Seventy Eight Only", voucher);
        // The bank id matches the account's bank, though no bank id is passed. The reference is
        // 'E' plus the row's slno, and the inserter is user 2, the one signed in.
        Assert.Equal(1L, await Site.Scalar(@"select count(*) from tblaccexpenditures e join tblbankaccounts a on a.accno = e.accno
            where e.paidto = 'T5 Sri Stores' and e.accno = 'T5-ACC' and e.bankid = a.bankid and e.amount = 12345678 and e.expdate = '2026-12-15'
            and e.paymentmethod = 'CH' and e.ddorchequeno = 'T5-900' and not e.encashed and e.refno = 'E' || e.slno and e.insertedby = 2"));

        voucher = await site.Ajax("Accounts_Expenditures", "saveAccExpenditure", head, 100050, "15/12/2026", "CA", "-1", "", "", "", "",
            "T5 Tea Stall", "T5 Stationery");
        // 100050 groups as 1,00,050: one lakh and fifty.
        Assert.Contains("Rupees One Lakh Fifty Only", voucher);
        // Cash with "-1" stores no account number.
        Assert.Equal(1L, await Site.Scalar("select count(*) from tblaccexpenditures where paidto = 'T5 Tea Stall' and accno is null and paymentmethod = 'CA'"));

        Site nobody = new Site();
        Assert.Equal("SE", await nobody.Ajax("Accounts_Expenditures", "saveAccExpenditure", head, 10, "15/12/2026", "CA", "-1", "", "", "", "",
            "T5 Nobody", "T5 Stationery"));
        // The refused save leaves no row for that payer.
        Assert.Equal(0L, await Site.Scalar("select count(*) from tblaccexpendituresall where paidto = 'T5 Nobody'"));
    }

    [Fact]
    public async Task JournalEntry()
    {
        Site site = await Site.SignIn();
        Assert.Contains("getSpanTxt()", await site.Get("Accounts/Journal.aspx"));
        // Saves an entry of type C for 900 dated 03/12/2026; an empty reply means success.
        Assert.Equal("", await site.Ajax("journal", "savJournal", "C", "T5 Suspense", "03/12/2026", 900, "Adjustment"));
        // The stored date 2026-12-03 shows the input date is read day first.
        Assert.Equal(900m, await Site.Scalar("select amount from tblaccounttransactions where transname = 'T5 Suspense' and transtype = 'C' and transdate = '2026-12-03'"));
    }
}
