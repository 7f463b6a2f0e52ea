public partial class Accounts_Expenditures
{
    protected global::System.Web.UI.WebControls.DropDownList ddlExpHead;
    protected global::System.Web.UI.HtmlControls.HtmlSelect drpBank;
}
