/// <summary>
/// Runs the head masters through their Ajax methods: revenue and expenditure heads are added,
/// renamed and deleted, heads are put into receipt groups, and sub heads are mapped under a main
/// head. Expenditure heads are stored as revenue heads of type E or B, so they are looked up
/// through a query that maps the one onto the other. Names are saved in proper case, and each test
/// reads rows back by the proper-cased form. Heads the system keeps (ids 1 and 3) show "Not
/// Allowed" instead of a delete link.
/// </summary>
public class HeadsTests
{
    /// <summary>
    /// Ajax page names of the revenue head, expenditure head, head group and head mapping pages.
    /// </summary>
    const string Rev = "Accounts_RevenueHeads", Exp = "Trnsport_ExpenditureHeads",
        Grp = "Accounts_revenueheadgroups", Map = "Accounts_maprevenuehead";

    /// <summary>Adds a revenue head (name in proper case) through the page; its id.</summary>
    static async Task<int> AddHead(Site site, string name)
    {
        // Id 0 adds a head of type R, with no bank account and 0 in the last field.
        Assert.Equal("", await site.Ajax(Rev, "insUpdRevenue", 0, name, "R", "", 0));
        // max picks the newest head when the name occurs more than once; the name must already be
        // in proper case, or no row matches.
        return Convert.ToInt32(await Site.Scalar("select max(revenueid) from tblrevenueheads where revenuename = $1", name));
    }

    [Fact]
    public async Task AddEditDeleteRevenueHead()
    {
        Site site = await Site.SignIn();
        Assert.Contains("RevHeadOnLoad()", await site.Get("Accounts/RevenueHeads.aspx"));
        // on conflict do nothing lets the account already exist.
        await Site.Scalar("insert into tblbankaccounts(accno, accholdername, bankid) values ('H-3001', 'Heads Test', 1) on conflict do nothing");

        // "hostel FEE zq" is stored as "Hostel Fee Zq"; the account H-3001 and 40 show in the
        // row's last two columns.
        Assert.Equal("", await site.Ajax(Rev, "insUpdRevenue", 0, "hostel FEE zq", "R", "H-3001", 40));
        int id = Convert.ToInt32(await Site.Scalar("select revenueid from tblrevenueheads where revenuename = 'Hostel Fee Zq'"));
        string list = await site.Ajax(Rev, "AllRevenues", true, true, true);
        // The row is keyed by the id in its name attribute and ends with a delete link for that
        // id.
        Assert.Matches($"name='{id}'><td>\\d+</td><td align='left'>Hostel Fee Zq</td><td align='left' name='R'>Revenue</td><td align='left'>H-3001</td><td align='left'>40</td>.*?OnDelRow\\({id}\\)", list);

        // Saving with the id changes the type to B, shown as "Both", and clears the account.
        Assert.Equal("", await site.Ajax(Rev, "insUpdRevenue", id, "hostel fee b zq", "B", "", 41));
        list = await site.Ajax(Rev, "AllRevenues", true, true, true);
        Assert.Matches($"name='{id}'><td>\\d+</td><td align='left'>Hostel Fee B Zq</td><td align='left' name='B'>Both</td><td align='left'></td><td align='left'>41</td>", list);

        Assert.Equal("", await site.Ajax(Rev, "DelRevenue", id));
        Assert.DoesNotContain($"name='{id}'>", await site.Ajax(Rev, "AllRevenues", true, true, true));

        // A head the system needs: no delete link, and the database refuses it.
        Assert.Matches("name='1'><td>\\d+</td><td align='left'>Exam Fee</td>.*?<td>Not Allowed</td></tr>", list);
        // Deleting head 1 directly is refused with a message, and the row stays.
        Assert.Contains("cannot be deleted", await site.Ajax(Rev, "DelRevenue", 1));
        Assert.Equal("Exam Fee", await Site.Scalar("select revenuename from tblrevenueheads where revenueid = 1"));
    }

    [Fact]
    public async Task AddEditDeleteExpenditureHead()
    {
        Site site = await Site.SignIn();
        Assert.Contains("ExpHeadOnLoad()", await site.Get("Accounts/ExpenditureHeads.aspx"));
        // Expenditure heads are revenue heads of type E or B, with their columns renamed to the
        // expenditure names.
        const string given = "select Revenueid ExpenditureId,RevenueName ExpenditureName from tblrevenueheads where headtype='E' or headtype='B'";

        // "I" inserts with id 0; "U" below updates by id.
        Assert.Equal("", await site.Ajax(Exp, "insUpdExpenditure", "I", 0, "garden UPKEEP zq"));
        int id = Convert.ToInt32(await Site.Scalar($"select expenditureid from ({given}) x where expenditurename = 'Garden Upkeep Zq'"));
        string list = await site.Ajax(Exp, "AllExpenditures", true, true);
        Assert.Matches($"<tr><td style='display:none'>{id}</td><td>Garden Upkeep Zq</td>.*?OnDelRow\\(\\d+\\)", list);
        // Head 3 is listed with Edit but "Not Allowed" in place of delete.
        Assert.Matches("<td style='display:none'>3</td><td>Fee Refund</td><td><span[^>]*>Edit</span></td><td>Not Allowed</td></tr>", list);

        Assert.Equal("", await site.Ajax(Exp, "insUpdExpenditure", "U", id, "garden care zq"));
        Assert.Contains($"<td style='display:none'>{id}</td><td>Garden Care Zq</td>", await site.Ajax(Exp, "AllExpenditures", true, true));
        Assert.Equal("Garden Care Zq", await Site.Scalar($"select expenditurename from ({given}) x where expenditureid = $1", id));

        Assert.Equal("", await site.Ajax(Exp, "DelExpenditure", id));
        Assert.DoesNotContain("Garden Care Zq", await site.Ajax(Exp, "AllExpenditures", true, true));
    }

    [Fact]
    public async Task SaveGroupAndSaveItAgain()
    {
        Site site = await Site.SignIn();
        Assert.Contains("revenueheadgroups.js", await site.Get("Accounts/revenueheadgroups.aspx"));
        int a = await AddHead(site, "Group Head One Zq"), b = await AddHead(site, "Group Head Two Zq");

        // Index 0 is not a head: the method reads from index 1 on.
        Assert.Equal("", await site.Ajax(Grp, "SaveHeadGroup", 901, "Z'Q", 17, new[] { 0, a, b }));
        // The reply is the group options and the head rows, joined at the first '~'.
        string[] parts = (await site.Ajax(Grp, "FillGroups")).Split('~', 2);
        // An option's value lists the group's head ids comma-separated; its name is the encoded
        // group name and its title the number saved with it.
        Assert.Contains($"<option value='{a},{b}' name='Z&#39;Q' title='17'>901</option>", parts[0]);
        Assert.Contains($"value='{a}'/></td><td align='left'>Group Head One Zq</td><td>901</td>", parts[1]);
        Assert.Contains($"value='{b}'/></td><td align='left'>Group Head Two Zq</td><td>901</td>", parts[1]);

        // Saving the group again with only a replaces its heads: b is released and its group cell
        // is empty.
        Assert.Equal("", await site.Ajax(Grp, "SaveHeadGroup", 901, "ZQ", 18, new[] { 0, a }));
        parts = (await site.Ajax(Grp, "FillGroups")).Split('~', 2);
        Assert.Contains($"<option value='{a}' name='ZQ' title='18'>901</option>", parts[0]);
        Assert.Contains($"value='{b}'/></td><td align='left'>Group Head Two Zq</td><td></td>", parts[1]);

        // No head after index 0: the group goes.
        Assert.Equal("", await site.Ajax(Grp, "SaveHeadGroup", 901, "ZQ", 18, new[] { 0 }));
        Assert.DoesNotContain(">901</option>", await site.Ajax(Grp, "FillGroups"));
    }

    [Fact]
    public async Task MapAndRemapHeads()
    {
        Site site = await Site.SignIn();
        int main = await AddHead(site, "Map Main Zq"), c1 = await AddHead(site, "Map Child One Zq"),
            c2 = await AddHead(site, "Map Child Two Zq"), c3 = await AddHead(site, "Map Child Three Zq");
        string page = await site.Get("Accounts/maprevenuehead.aspx");
        // Both lists hold the new heads. The child list allows many picks, with the multiple
        // attribute before or after the list's id.
        Assert.Matches($"lstMainHead\"[^>]*>[\\s\\S]*?<option value=\"{main}\">Map Main Zq</option>", page);
        Assert.Matches($"lstChildHead\"[^>]*>[\\s\\S]*?<option value=\"{c1}\">Map Child One Zq</option>", page);
        Assert.Matches("<select[^>]*multiple=\"multiple\"[^>]*lstChildHead|<select[^>]*lstChildHead[^>]*multiple=\"multiple\"", page);

        // Sub heads are sent as one comma-separated string of ids.
        Assert.Equal("", await site.Ajax(Map, "RevenueHeadMapping", main, $"{c1},{c2}"));
        string list = await site.Ajax(Map, "FillMapHeads", true, true, true);
        // The two items may come in either order, but there must be exactly two.
        Assert.Matches($"<td align='left' valign='top'>Map Main Zq</td><td align='left' valign='top'><ul>(<li name='({c1}|{c2})'>[^<]*</li>){{2}}</ul>", list);

        // Remapped: the child left out is released.
        Assert.Equal("", await site.Ajax(Map, "RevenueHeadMapping", main, $"{c2},{c3}"));
        list = await site.Ajax(Map, "FillMapHeads", true, true, true);
        Assert.Matches($"Map Main Zq</td><td align='left' valign='top'><ul>(<li name='({c2}|{c3})'>[^<]*</li>){{2}}</ul>", list);
        Assert.DoesNotContain($"<li name='{c1}'>", list);
        // The released sub head's parentid is null.
        Assert.Equal(DBNull.Value, await Site.Scalar("select parentid from tblrevenueheads where revenueid = $1", c1));
        // Mapped rows carry Edit and Delete links keyed by the main head.
        Assert.Contains($"onclick='onEditMapClick(this, {main})'>Edit</span>", list);
        Assert.Contains($"onclick='onDeleteMapClick({main})'>Delete</span>", list);

        // Deleted: mapped with no sub heads, the row leaves the list and its sub heads are free.
        Assert.Equal("", await site.Ajax(Map, "RevenueHeadMapping", main, ""));
        Assert.DoesNotContain("Map Main Zq", await site.Ajax(Map, "FillMapHeads", true, true, true));
        // Afterwards no head has the main head as parent.
        Assert.Equal(0L, await Site.Scalar("select count(*) from tblrevenueheads where parentid = $1", main));
    }
}
