public partial class AccIssuedCheques
{
    protected global::System.Web.UI.WebControls.GridView gv;
    protected global::System.Web.UI.WebControls.SqlDataSource sds;
    protected global::System.Web.UI.WebControls.Label lblmsg;
    protected global::System.Web.UI.WebControls.Button btn;
}
