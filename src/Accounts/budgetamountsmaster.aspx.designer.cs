public partial class Accounts_budgetamountsmaster
{
    protected global::System.Web.UI.WebControls.DropDownList ddlYear;
}
