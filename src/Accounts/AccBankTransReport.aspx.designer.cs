public partial class Accounts_BankTransReport
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;
    protected global::System.Web.UI.WebControls.CustomValidator cvToDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlheads;
    protected global::System.Web.UI.WebControls.DropDownList ddlaccnos;
    protected global::System.Web.UI.WebControls.Button btnShow;
    protected global::System.Web.UI.WebControls.GridView gvResults;
    protected global::System.Web.UI.WebControls.SqlDataSource sds;
}
