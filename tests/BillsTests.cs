/// <summary>Bill clearing and purchase order details, over the seed's orders and bills.</summary>
public class BillsTests
{
    const string Page = "billclearing";

    /// <summary>
    /// Runs a scalar query with one $1 parameter and converts the value to int; the helpers below
    /// find seeded rows by their natural keys, so no generated id is hard-coded.
    /// </summary>
    static async Task<int> Id(string sql, string key)
    {
        return Convert.ToInt32(await Site.Scalar(sql, key));
    }

    static Task<int> BillId(string billNo) => Id("select billid from tblsupplierbills where billno = $1", billNo);

    static Task<int> DeptId(string name) => Id("select departmentid from tbldepartments where departmentname = $1", name);

    /// <summary>
    /// Makes sure account B8-100 exists for payments by cheque or draft; "on conflict do nothing"
    /// lets every test call it in any order without a second insert failing.
    /// </summary>
    static async Task Account()
    {
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid) values ('B8-100', 'Bills Test', 1) on conflict do nothing");
    }

    [Fact]
    public async Task StoresBillPaidInPartsUntilCleared()
    {
        await Account();
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/billclearing.aspx");
        Assert.Contains("<option value=\"0\">-Select Department-</option>", page);
        Assert.Contains("<option value=\"B8-100\">SBI - B8-100</option>", page);
        int id = await BillId("SLS-1182");

        // Type S lists the administration's bills whatever department is chosen.
        string list = await site.Ajax(Page, "getBills", "S", await DeptId("Computer Science"), true);
        Assert.Contains($"OnSpnLinkClk('{id}','", list);
        // The four amounts read bill 6200.00, an added 150.00, paid 0.00, and the editable balance
        // 6350.00, that is 6200 + 150 - 0.
        Assert.Contains("PO/S/2026/001</span></td><td>SLS-1182</td><td align='right'>6200.00</td><td align='right'>150.00</td><td align='right'>0.00</td><td align='right'><input text-align='right' type='text' value='6350.00'", list);
        Assert.Contains("<td>Sri Lakshmi Stationers</td>", list);
        Assert.DoesNotContain("SC-2240", list);

        // bilClear2 takes the bill type, an "id:amount" pair, a payment method code, the account,
        // the cheque number, the branch and a dd/MM/yyyy date; the count below finds that date
        // stored as 2026-12-14.
        Assert.Equal("", await site.Ajax(Page, "bilClear2", "S", id + ":2000", "CH", "B8-100", "555111", "Main", "14/12/2026"));
        list = await site.Ajax(Page, "getBills", "S", 0, true);
        // After 2000 is paid, the paid column shows 2000.00 and the balance box 6350 - 2000 =
        // 4350.00.
        Assert.Contains("<td>SLS-1182</td><td align='right'>6200.00</td><td align='right'>150.00</td><td align='right'>2000.00</td><td align='right'><input text-align='right' type='text' value='4350.00'", list);
        // The expenditure's refno is the bill type letter followed by the bill id, here "S" + id.
        Assert.Equal(1L, await Site.Scalar(@"select count(*) from tblaccexpenditures where refno = $1 and amount = 2000 and paymentmethod = 'CH'
            and accno = 'B8-100' and ddorchequeno = '555111' and ddorchequedate = '2026-12-14' and paidto = 'Sri Lakshmi Stationers'", "S" + id));

        // The remaining 4350 paid as CA with account "-1" clears the bill: it leaves the list,
        // amountpaid reaches 6350, and the cash row has a null account.
        Assert.Equal("", await site.Ajax(Page, "bilClear2", "S", id + ":4350", "CA", "-1", "", "", ""));
        Assert.DoesNotContain("SLS-1182", await site.Ajax(Page, "getBills", "S", 0, true));
        Assert.Equal(6350, await Site.Scalar("select amountpaid from tblsupplierbills where billid = $1", id));
        Assert.Equal(1L, await Site.Scalar("select count(*) from tblaccexpenditures where refno = $1 and amount = 4350 and paymentmethod = 'CA' and accno is null", "S" + id));
    }

    [Fact]
    public async Task PaymentBeyondTheBalanceRefused()
    {
        Site site = await Site.SignIn();
        int id = await BillId("SC-2231");
        // 4001 is refused by the database check named payment_within_balance. Nothing is written:
        // amountpaid stays at the seeded 1600 and no expenditure row exists.
        Assert.Contains("payment_within_balance", await site.Ajax(Page, "bilClear2", "S", id + ":4001", "CA", "-1", "", "", ""));
        Assert.Equal(1600, await Site.Scalar("select amountpaid from tblsupplierbills where billid = $1", id));
        Assert.Equal(0L, await Site.Scalar("select count(*) from tblaccexpenditures where refno = $1", "S" + id));
    }

    [Fact]
    public async Task DepartmentBillClearedWhole()
    {
        Site site = await Site.SignIn();
        int id = await BillId("SC-2240"), cs = await DeptId("Computer Science");
        Assert.Contains("<td>SC-2240</td><td align='right'>4500.00</td>", await site.Ajax(Page, "getBills", "D", cs, true));
        // No type D bill is pending for that department, so the list is a message rather than a
        // table.
        Assert.Contains("No Bills Pending", await site.Ajax(Page, "getBills", "D", await DeptId("Mechanical"), true));

        // bilClear pays a department bill whole with no amount given. The cash row holds the full
        // 4500 under the Stores Purchases head, with a narration built from the bill and order
        // numbers.
        Assert.Equal("", await site.Ajax(Page, "bilClear", "D", id, "SC-2240"));
        Assert.Contains("No Bills Pending", await site.Ajax(Page, "getBills", "D", cs, true));
        Assert.Equal("Stores Purchases", await Site.Scalar(@"select h.revenuename from tblaccexpenditures e join tblrevenueheads h on h.revenueid = e.expenditureid
            where e.refno = $1 and e.amount = 4500 and e.paymentmethod = 'CA' and e.narration = 'Bill SC-2240 of PO/D/2026/001'", "D" + id));
    }

    [Fact]
    public async Task LibraryAndTransportBills()
    {
        await Account();
        Site site = await Site.SignIn();
        int id = await BillId("VBH-501"), order = await Id("select orderid from tbllibraryorders where ponumber = $1", "LO/2026/001");
        string list = await site.Ajax(Page, "getBills", "L", await DeptId("Computer Science"), true);
        // Library bills pass both the bill id and the library order id to OnSpnLinkClk, and their
        // amounts read 2500 + 100 - 0 = 2600.
        Assert.Contains($"OnSpnLinkClk('{id}','{order}')\">LO/2026/001</span></td><td>VBH-501</td><td align='right'>2500.00</td><td align='right'>100.00</td><td align='right'>0.00</td><td align='right'><input text-align='right' type='text' value='2600.00'", list);
        Assert.Contains("<td>Vijaya Book House</td>", list);

        // Transport bills are keyed by serialno rather than billid, and both the rid0 cell and the
        // refno "T" + serial use it.
        int serial = await Id("select serialno from tbltransportbills where billno = $1", "KF-3391");
        list = await site.Ajax(Page, "getBills", "T", 0, true);
        Assert.Contains($"id='rid0'>{serial}</td><td id='bno0'>KF-3391</td><td>Vehicle Fuel</td><td>AP07 TB 1234</td><td>20/11/2026</td><td>Ramesh</td><td align='right'>7800.00</td>", list);
        Assert.Contains("<td>Krishna Fuels</td>", list);

        // A draft (DD) payment of 800 leaves 7800 + 0 - 800 = 7000 in the balance box.
        Assert.Equal("", await site.Ajax(Page, "bilClear2", "T", serial + ":800", "DD", "B8-100", "DD-77", "Guntur", "10/12/2026"));
        Assert.Contains("<td align='right'>7800.00</td><td align='right'>0.00</td><td align='right'>800.00</td><td align='right'><input text-align='right' type='text' value='7000.00'",
            await site.Ajax(Page, "getBills", "T", 0, true));
        Assert.Equal("Krishna Fuels", await Site.Scalar("select paidto from tblaccexpenditures where refno = $1 and amount = 800 and paymentmethod = 'DD' and narration = 'Bill KF-3391, vehicle AP07 TB 1234'", "T" + serial));
    }

    [Fact]
    public async Task PurchaseOrderItemsTotalledOnReceivedQuantity()
    {
        Site site = await Site.SignIn();
        int order = await Id("select orderid from tbllibraryorders where ponumber = $1", "LO/2026/001");
        string page = await site.Get("Accounts/PODetails.aspx?BType=L&poid=" + order);
        // Library rows give price, quantity ordered, quantity received and a total on the received
        // quantity: 1250 × 2 = 2500.00. An item with nothing received shows an empty cell and
        // 0.00.
        Assert.Contains("<td>Introduction to Algorithms</td><td>Thomas H. Cormen</td><td>MIT Press</td><td>1250</td><td>3</td><td>2</td><td align='right'>2500.00</td>", page);
        Assert.Contains("<td>Wiley</td><td>850</td><td>2</td><td></td><td align='right'>0.00</td>", page);

        int po = await Id("select poid from tblpurchaseorders where ponumber = $1", "PO/S/2026/001");
        page = await site.Get("Accounts/PODetails.aspx?BType=S&poid=" + po);
        // 250 × 20 = 5000.00, and 30 × 40 received out of 50 ordered = 1200.00, so the total
        // follows the received quantity, not the ordered one.
        Assert.Contains("<td>A4 Paper Ream</td><td>250</td><td>20</td><td>20</td><td align='right'>5000.00</td>", page);
        Assert.Contains("<td>Whiteboard Marker</td><td>30</td><td>50</td><td>40</td><td align='right'>1200.00</td>", page);
    }
}
