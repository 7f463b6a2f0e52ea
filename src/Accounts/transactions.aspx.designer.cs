public partial class Accounts_transactions
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBank;
}
