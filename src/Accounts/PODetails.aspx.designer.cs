public partial class Accounts_PODetails
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divData;
}
