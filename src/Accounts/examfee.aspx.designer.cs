public partial class Accounts_examfee
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtDate;
}
