/// <summary>
/// Exercises the fine type master through its Ajax methods. Saving with id 0 adds a type, saving
/// with an id renames it, and deleting removes it. Each result is read back from the list, whose
/// Edit and Delete links carry the type's name and id. A seeded type with id 1 is listed with Edit
/// only.
/// </summary>
public class FineMasterTests
{
    const string Page = "Accounts_finemaster";

    [Fact]
    public async Task AddRenameDeleteFineType()
    {
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/finemaster.aspx");
        Assert.Contains("onload=\"_onBodyLoad()\"", page);
        Assert.Contains("../AjaxControls/finemaster.js", page);

        // Id 0 adds a new type; an empty reply means it was saved.
        Assert.Equal("", await site.Ajax(Page, "SaveFineType", 0, "T4 Library Fine"));
        // The id is read from the table, as the save reply does not carry it.
        int id = Convert.ToInt32(await Site.Scalar("select fineid from tblfines where finetype = 'T4 Library Fine'"));
        string list = await site.Ajax(Page, "ShowFineTypes", true, true);
        Assert.Contains("_onEditClick('T4 Library Fine'," + id + ")", list);
        Assert.Contains("_onDeleteClick(" + id + ")", list);

        // The name is text in its cell and a script string in the Edit link.
        Assert.Equal("", await site.Ajax(Page, "SaveFineType", id, "T4 Lab's Fine <Block A>"));
        list = await site.Ajax(Page, "ShowFineTypes", true, true);
        Assert.DoesNotContain("T4 Library Fine", list);
        Assert.Contains("<td align='left'>T4 Lab&#39;s Fine &lt;Block A&gt;</td>", list);
        Assert.Contains("_onEditClick('T4 Lab\\u0027s Fine \\u003cBlock A\\u003e'," + id + ")", list);

        Assert.Equal("", await site.Ajax(Page, "DeleteFineType", id));
        Assert.DoesNotContain("T4 Lab", await site.Ajax(Page, "ShowFineTypes", true, true));
    }

    [Fact]
    public async Task AttendanceFineIsListedWithoutDelete()
    {
        Site site = await Site.SignIn();
        string list = await site.Ajax(Page, "ShowFineTypes", true, true);
        Assert.Contains("_onEditClick('Attendance Fine',1)", list);
        // The Attendance Fine row, id 1, has no Delete link.
        Assert.DoesNotContain("_onDeleteClick(1)", list);
    }
}
