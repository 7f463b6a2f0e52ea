/// <summary>
/// Drives the bank accounts page as a signed-in user. It checks the bank list on the page, adds two
/// accounts, edits one (including its account number), tries a duplicate number and deletes the
/// other, reading the list back after each change. Every save and delete is expected to return an
/// empty string on success and the database's error text on failure.
/// </summary>
public class BankAccountsTests
{
    const string Page = "Accounts_BankAccounts";

    [Fact]
    public async Task AddListEditDeleteAccounts()
    {
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/BankAccounts.aspx");
        Assert.Matches("<select name=\"[^\"]*ddlbank\"[^>]*>\\s*<option[^>]*value=\"0\">-Select Bank-</option>\\s*<option value=\"\\d+\">", page);
        Assert.Contains(">SBI</option>", page);
        int bankId = Convert.ToInt32(await Site.Scalar("select bankid from tblbanks where bankname = 'SBI'"));

        // The last argument names the account being changed; empty adds a new one, while "T-100"
        // in the edit below renames that row.
        Assert.Equal("", await site.Ajax(Page, "SaveBankAccount", "T-100", "College Fees", bankId, "Main", "Guntur", 5000, "01/04/2026", ""));
        Assert.Equal("", await site.Ajax(Page, "SaveBankAccount", "T-200", "College Salaries", bankId, "Main", "Guntur", 0, "", ""));
        string list = await site.Ajax(Page, "ShowBankAccounts", true, true, true);
        // The list keeps the opening balance and date in the name attributes of the number and
        // holder cells.
        Assert.Contains("name='5000'>T-100</td>", list);
        Assert.Contains("name='01/04/2026'>College Fees</td>", list);
        Assert.Contains(">T-200</td>", list);

        // Edit, number included: the row keeps its data under the new number.
        Assert.Equal("", await site.Ajax(Page, "SaveBankAccount", "T-101", "College Fees A/c", bankId, "Main", "Vijayawada", 6000, "02/04/2026", "T-100"));
        list = await site.Ajax(Page, "ShowBankAccounts", true, true, true);
        Assert.DoesNotContain(">T-100</td>", list);
        Assert.Contains("name='6000'>T-101</td>", list);
        Assert.Contains("name='02/04/2026'>College Fees A/c</td>", list);
        Assert.Contains(">Vijayawada</td>", list);

        // A second account under a number that exists: the database's refusal comes back.
        Assert.Contains("duplicate key", await site.Ajax(Page, "SaveBankAccount", "T-101", "Other", bankId, "", "", 0, "", ""));

        Assert.Equal("", await site.Ajax(Page, "DeleteAccount", "T-200"));
        // With all three flags false, the list carries no onEditAccountClick handler, as asserted
        // below.
        list = await site.Ajax(Page, "ShowBankAccounts", false, false, false);
        Assert.DoesNotContain(">T-200</td>", list);
        Assert.DoesNotContain("onEditAccountClick", list);
        Assert.Contains(">T-101</td>", list);
    }
}
