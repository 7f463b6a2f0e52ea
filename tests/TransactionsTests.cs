/// <summary>Fee refund, transactions (find, edit, delete, voucher print) and history tracking.</summary>
public class TransactionsTests
{
    /// <summary>
    /// All calls to the transactions page use this page name; the refund, receipt and history pages
    /// are named at their own calls.
    /// </summary>
    const string Page = "Accounts_transactions";

    /// <summary>
    /// Runs a query and converts its single value to int, with params letting each test pass the
    /// $1, $2 values inline.
    /// </summary>
    static async Task<int> Id(string sql, params object[] values)
    {
        return Convert.ToInt32(await Site.Scalar(sql, values));
    }

    [Fact]
    public async Task RefundPartOfAPaidFeeByChequeThenDeleteTheRefund()
    {
        Site site = await Site.SignIn();
        Assert.Contains("FEE REFUND", await site.Get("Accounts/transfer.aspx"));
        int student = await Id("select studentid from tblstudents where rollno = '21CS003'");
        int fee = await Id("select slno from tblfeesdues where studentid = $1 and feetypeid = 2", student);
        int bank = await Id("select bankid from tblbanks where bankname = 'SBI'");
        // Paid fees of 21CS003 are listed under its student id, with Transport Fee paid in full at
        // 8000.00 and Library Fee not listed.
        string fees = await site.Ajax("Accounts_transfer", "ShowPayments", "21CS003", true);
        Assert.Contains("id='tblPayments' title='" + student + "'", fees);
        Assert.Contains("<td>Transport Fee</td><td>2026-27</td><td align='right'>8000.00</td><td align='right'>8000.00</td>", fees);
        Assert.DoesNotContain("Library Fee", fees);

        // Refunds 3000 of the fee row found above. The fee's slno list and amount list end in
        // commas, payment is by cheque T10-RF-1 on the bank found above, and the reason comes
        // last. An empty reply means the refund was saved.
        Assert.Equal("", await site.Ajax("Accounts_transfer", "AmountRefund", "21CS003", 3000.0, fee + ",", student, "3000.00,",
            new[] { 2 }, new[] { 2 }, new string[0], "CH", "T10-RF-1", bank, "15/03/2026", "", "Leaves the bus"));
        fees = await site.Ajax("Accounts_transfer", "ShowPayments", "21CS003", true);
        // The fee's row now carries the title Refund:3000.
        Assert.Contains("<tr align='left' title='Refund:3000'><td><input type='checkbox' id='chk_2' onclick='_onCheck(this)'  value='2'", fees);
        // The refundable amount drops from 8000.00 to 5000.00.
        Assert.Contains("value='5000.00' disabled='disabled' title='5000.00'", fees);

        // Paid out as an expenditure of the Fee Refund head, found by the roll number.
        int voucher = await Id("select slno from tblaccexpenditures where ddorchequeno = 'T10-RF-1' and paymentmethod = 'CH' and bankid = $1 and insertedby = 1", bank);
        // Lists expenditures ('E') dated 15/03/2026, filtered by roll number 21CS003 rather than
        // by voucher number.
        string list = await site.Ajax(Page, "ShowTransactions", "E", "15/03/2026", true, true, "15/03/2026", "21CS003", "");
        Assert.Contains("<td align='left' name='head'>Fee Refund</td><td align='left' name='receiptno'>" + voucher + "</td>", list);
        // A refund voucher's delete handler receives the voucher number together with the
        // reference 'R' plus that number.
        Assert.Contains("_onDeleteClick(" + voucher + ",'R" + voucher + "')", list);
        // An attempt to change the refund voucher's amount to 2000 is refused with a message.
        Assert.Contains("A fee refund's amount", await site.Ajax(Page, "UpdateAccountExpenditure", voucher, "R" + voucher, "2000", "15/03/2026", "CH", bank, "T10-RF-1", "", "", ""));

        // A Site that never signed in gets SE. The signed-in delete that follows succeeds, which
        // shows the voucher was still there.
        Assert.Equal("SE", await new Site().Ajax(Page, "DeleteAccountExpenditure", voucher, "R" + voucher));
        Assert.Equal("", await site.Ajax(Page, "DeleteAccountExpenditure", voucher, "R" + voucher));
        // Deleting the refund restores the refundable amount to the full 8000.00, and the
        // transaction list no longer finds it.
        Assert.Contains("value='8000.00' disabled='disabled' title='8000.00'", await site.Ajax("Accounts_transfer", "ShowPayments", "21CS003", true));
        Assert.Contains("No data found", await site.Ajax(Page, "ShowTransactions", "E", "15/03/2026", true, true, "15/03/2026", "21CS003", ""));
    }

    [Fact]
    public async Task ReceiptFoundChangedDeletedAndItsHistory()
    {
        // Creates a head, group 9101 with prefix T10R and counter 1, and the link between them, so
        // this receipt's number comes from that group.
        int head = await Id("insert into tblrevenueheads(revenuename, headtype, mode) values('T10 Hostel Fee', 'R', 'U') returning revenueid");
        await Site.Scalar("insert into tblrevenueheadgroup(groupid, prefix, receiptno) values(9101, 'T10R', 1)");
        await Site.Scalar("insert into tblrevenueheadgroupdetails(groupid, revenueid) values(9101, $1)", head);
        int bank = await Id("select bankid from tblbanks where bankname = 'CANARA'");
        int anil = await Id("select studentid from tblstudents where rollno = '21CS001'");
        Site site = await Site.SignIn();
        Assert.Contains("<option value=\"0\">-Select-</option>", await site.Get("Accounts/transactions.aspx"));
        // Records a cheque receipt of 1200 from 21CS001 as a student payer ('S'), with the head
        // and amount lists ending in commas.
        await site.Ajax("Accounts_Receipts", "saveAccReceipt", head, 1200, "17/03/2026", "CH", bank, "T10-CHQ", "Main", "16/03/2026",
            "Hostel", "21CS001", "T10 Hostel Fee", head + ",", "1200,", 9101, "S");
        int slNo = await Id("select slno from tblaccreceipts where revenueid = $1", head);
        // The receipt number is text, and it is read back rather than assembled from the prefix
        // and counter.
        string receiptNo = (string)(await Site.Scalar("select receiptno from tblaccreceipts where slno = $1", slNo))!;

        // Found first by date alone; the next call searches the whole year by receipt number.
        string list = await site.Ajax(Page, "ShowTransactions", "R", "17/03/2026", true, true, "17/03/2026", "", "");
        Assert.Contains("<td align='left' name='head'>T10 Hostel Fee</td><td align='left' name='receiptno'>" + receiptNo + "</td>", list);
        list = await site.Ajax(Page, "ShowTransactions", "R", "01/01/2026", true, true, "31/12/2026", "", receiptNo);
        // The mode cell keeps the code CH in its title and shows the word Cheque.
        Assert.Contains("title='1200'>1200.00</td><td align='left' id='tdMode_1' name='pmode' title='CH'>Cheque</td>", list);
        // The receipt's reference is 'A' plus the student id, and the delete handler receives it
        // beside slno.
        Assert.Contains("_onDeleteClick(" + slNo + ",'A" + anil + "')", list);
        // No second row is listed for this receipt number.
        Assert.DoesNotContain("trow2", list);

        // Changed by the cashier with a reason: the cheque awaiting deposit follows. Nobody signed in changes nothing.
        Assert.Equal("SE", await new Site().Ajax(Page, "UpdateAccountReceipt", slNo, "A" + anil, "900", "17/03/2026", "CH", bank, "T10-CHQ",
            "Main", "16/03/2026", "Hostel", "T10 no session"));
        // User 2 changes the amount to 1000 with a reason containing < and >. The history below
        // names this user as Cashier and shows the reason encoded.
        Assert.Equal("", await (await Site.SignIn(2)).Ajax(Page, "UpdateAccountReceipt", slNo, "A" + anil, "1000", "17/03/2026", "CH", bank, "T10-CHQ",
            "Main", "16/03/2026", "Hostel", "T10 typed 1200 <see bill>"));
        Assert.Contains("title='1000'>1000.00</td>", await site.Ajax(Page, "ShowTransactions", "R", "17/03/2026", true, true, "17/03/2026", "21CS001", receiptNo));
        // The pending cheque row for the receipt now holds the new amount.
        Assert.Equal(1000m, await Site.Scalar("select amount from tblaccreceivedcheques where receiptno = $1", receiptNo));

        // The delete reason is the third argument. Without a session the call gets SE, and the
        // signed-in delete that follows still succeeds.
        Assert.Equal("SE", await new Site().Ajax(Page, "DeleteAccountReceipt", slNo, "A" + anil, "T10 no session"));
        Assert.Equal("", await site.Ajax(Page, "DeleteAccountReceipt", slNo, "A" + anil, "T10 entered twice"));
        Assert.Contains("No data found", await site.Ajax(Page, "ShowTransactions", "R", "01/01/2026", true, true, "31/12/2026", "", receiptNo));
        // Deleting the receipt also removes its pending cheque row.
        Assert.Equal(0L, await Site.Scalar("select count(*) from tblaccreceivedcheques where receiptno = $1", receiptNo));

        // The history of receipts ('R') for 17/03/2026 shows one row per receipt. That row holds
        // the number, the last amount 1000.00, who entered it, who changed it and why, and who
        // deleted it and why. The [^<]+ cells are left unasserted.
        string history = await site.Ajax("Accounts_historytracking", "ShowHistory", "R", "17/03/2026", "17/03/2026");
        Assert.Matches("<td class='cellBorder'>" + receiptNo + "</td><td align='right' class='cellBorder'>1000.00</td><td class='cellBorder'>Accounts Officer</td>"
            + "<td class='cellBorder'>[^<]+</td><td class='cellBorder'>Cashier</td><td class='cellBorder'>[^<]+</td><td class='cellBorder'>T10 typed 1200 &lt;see bill&gt;</td>"
            + "<td class='cellBorder'>Accounts Officer</td><td class='cellBorder'>[^<]+</td><td class='cellBorder'>T10 entered twice</td>", history);
        history = await site.Ajax("Accounts_historytracking", "ShowHistoryByEmployee", "R", "17/03/2026", "17/03/2026");
        // Under E001 the receipt may follow other rows of that day, so any number of earlier rows
        // is allowed before it.
        Assert.Matches("E001, Accounts Officer</td></tr>(<tr><td class='cellBorder'>\\d+</td><td class='cellBorder'>[^<]+</td>.*?</tr>)*"
            + "<tr><td class='cellBorder'>\\d+</td><td class='cellBorder'>" + receiptNo + "</td>", history);
        // Listed under both employees, counted once in the grand total.
        Assert.Contains("E002, Cashier</td></tr><tr><td class='cellBorder'>1</td><td class='cellBorder'>" + receiptNo + "</td>", history);
        // The change reason appears encoded in this view too.
        Assert.Contains("T10 typed 1200 &lt;see bill&gt;</td>", history);
        // With the receipt listed under both E001 and E002, the table still ends with a total of
        // 1000.00 rather than 2000.00.
        Assert.EndsWith("Total</td><td align='right'>1000.00</td><td colspan='2'>&nbsp;</td></tr></table></td></tr></table></div>", history);
    }

    [Fact]
    public async Task ExpenditureEditedAndVoucherPrinted()
    {
        Site site = await Site.SignIn();
        // Records a cash expenditure of 2500 on 18/03/2026, with "-1" for no bank account and
        // blank cheque details.
        await site.Ajax("Accounts_Expenditures", "saveAccExpenditure", 7, 2500, "18/03/2026", "CA", "-1", "", "", "", "March wages", "T10 Ramesh", "Salaries");
        int slNo = await Id("select slno from tblaccexpenditures where paidto = 'T10 Ramesh'");
        // Amount, date and narration change in one call. For cash the bank is passed as 0, and the
        // reference is 'E' plus slno.
        Assert.Equal("", await site.Ajax(Page, "UpdateAccountExpenditure", slNo, "E" + slNo, "2600.50", "19/03/2026", "CA", 0, "", "", "", "March wages and bonus <Diwali>"));
        string list = await site.Ajax(Page, "ShowTransactions", "E", "19/03/2026", true, true, "19/03/2026", "", slNo.ToString());
        // The title keeps the raw 2600.5, while the cell shows two decimals.
        Assert.Contains("title='2600.5'>2600.50</td>", list);
        Assert.Contains("March wages and bonus &lt;Diwali&gt;</td><td align='left' name='tdate' id='tdDop_1' >19/03/2026</td>", list);
        // The row offers a voucher print, which is called next with the edited values passed
        // again.
        Assert.Contains("onVoucherPrintClick(1)", list);

        string voucher = await site.Ajax(Page, "VoucherPrint", slNo, "19/03/2026", "T10 Ramesh", "March wages and bonus", 2600.5, "CA", slNo.ToString());
        Assert.Contains("id='tblReport'", voucher);
        Assert.Contains(">2600.50</td>", voucher);
        // 2600.5 is worded as 2600 rupees and 50 paise.
        Assert.Contains("Two Thousand Six Hundred and Fifty Paise", voucher);
    }

    [Fact]
    public async Task DeletedExamFeeReceiptLeavesTheFeeUnpaid()
    {
        int chandra = await Id("select studentid from tblstudents where rollno = '21CS003'");
        // Registers 21CS003 for semester 1 with 450 due, so the exam fee page has a due to
        // receipt.
        await Site.Scalar("insert into tblexamregistrations(studentid, semesterid, dor, regamount) values($1, 1, '2026-03-01', 450)", chandra);
        Site site = await Site.SignIn();
        await site.Ajax("Accounts_examfee", "SaveReceipt", chandra, "1", "450.00", "21CS003", "20/03/2026", "Chandra Sekhar", "CSE", "I-I", "I-I");
        // The receipt number is written onto the registration row, so the test reads it from
        // there.
        int receipt = await Id("select receiptno from tblexamregistrations where studentid = $1 and semesterid = 1", chandra);

        string list = await site.Ajax(Page, "ShowTransactions", "R", "20/03/2026", true, true, "20/03/2026", "21CS003", receipt.ToString());
        Assert.Contains("<td align='left' name='head'>Exam Fee</td><td align='left' name='receiptno'>" + receipt + "</td>", list);
        // Exam fee receipts carry the reference 'E' plus the student id, unlike the 'A' of general
        // receipts.
        Assert.Equal("", await site.Ajax(Page, "DeleteAccountReceipt", receipt, "E" + chandra, "T10 wrong student"));
        Assert.Contains("No data found", await site.Ajax(Page, "ShowTransactions", "R", "20/03/2026", true, true, "20/03/2026", "21CS003", receipt.ToString()));
        // With the receipt deleted, the 450.00 is listed as due again.
        Assert.Contains("<td align='right'>450.00</td>", await site.Ajax("Accounts_examfee", "ShowStudentExamFees", "21CS003"));
    }
}
