public partial class Accounts_attendancefine
{
    protected global::UserControls_CourseBranchSemester CourseBranchSemester1;
    protected global::System.Web.UI.WebControls.DropDownList ddlYear;
}
