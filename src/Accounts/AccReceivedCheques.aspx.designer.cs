public partial class Accounts_AccReceivedCheques
{
    protected global::System.Web.UI.UpdatePanel updGv;
    protected global::System.Web.UI.WebControls.GridView gv;
    protected global::System.Web.UI.WebControls.Button btn;
    protected global::System.Web.UI.WebControls.Label lblmsg;
    protected global::System.Web.UI.WebControls.SqlDataSource sds;
}
