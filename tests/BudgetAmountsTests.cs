/*
 * Checks that saving budget amounts for one year touches only that year's rows. Computer Science
 * is seeded with 5000 this year and 999 last year; 12345 and 678.5 are then saved for last year,
 * and both years are read back. Box takes the first input value after a department's row in the
 * listed table.
 */
using System.Text.RegularExpressions;

public class BudgetAmountsTests
{
    const string Page = "Accounts_budgetamountsmaster";

    static string Box(string list, object deptId)
    {
        return Regex.Match(list, "<tr align='left' name='" + deptId + "'>.*?value='([^']*)'").Groups[1].Value;
    }

    [Fact]
    public async Task SaveLastYearLeavesThisYear()
    {
        Site site = await Site.SignIn();
        // The year is computed at UTC plus 5.5 hours, and the page's first year option after
        // "-Select Year-" is expected to equal it.
        int year = DateTime.UtcNow.AddHours(5.5).Year;
        string thisYear = year.ToString(), lastYear = (year - 1).ToString();
        string page = await site.Get("Accounts/budgetamountsmaster.aspx");
        Assert.Matches("<select name=\"[^\"]*ddlYear\"[^>]*onchange=\"_showBudgetDetails\\(this\\)\"", page);
        Assert.Matches("<option value=\"0\">-Select Year-</option>\\s*<option value=\"" + thisYear + "\">", page);
        Assert.Contains("<option value=\"" + (year - 5) + "\">", page);

        object cs = await Site.Scalar("select departmentid from tbldepartments where departmentname = 'Computer Science'");
        object lib = await Site.Scalar("select departmentid from tbldepartments where departmentname = 'Library'");
        // The upsert keeps the seed repeatable, since reruns overwrite the same (department, year)
        // rows instead of failing on the key.
        await Site.Scalar("insert into tblbudgetamounts(departmentid, budyear, amount) values($1, $2, 5000), ($1, $3, 999) "
            + "on conflict (departmentid, budyear) do update set amount = excluded.amount", cs, thisYear, lastYear);

        Assert.Equal("", await site.Ajax(Page, "SaveBudgetDetails", new[] { cs.ToString(), lib.ToString() }, new[] { "12345", "678.5" }, lastYear));
        string list = await site.Ajax(Page, "ShowBudgetDetails", lastYear);
        Assert.Contains("id='tblBudgetDetails'", list);
        Assert.Equal("12345", Box(list, cs));
        Assert.Equal("678.5", Box(list, lib));

        list = await site.Ajax(Page, "ShowBudgetDetails", thisYear);
        Assert.Equal("5000", Box(list, cs));
        // Library was given an amount only for last year, so its box for this year reads 0.
        Assert.Equal("0", Box(list, lib));
    }
}
