public partial class ProfitNLoss
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;
    protected global::System.Web.UI.WebControls.Button btn;
    protected global::System.Web.UI.WebControls.CustomValidator cvToDate;
    protected global::System.Web.UI.WebControls.Label lblmsg;
    protected global::System.Web.UI.WebControls.GridView dvRec;
    protected global::System.Web.UI.WebControls.SqlDataSource sdsRec;
    protected global::System.Web.UI.WebControls.GridView dvExp;
    protected global::System.Web.UI.WebControls.SqlDataSource sdsExp;
    protected global::System.Web.UI.WebControls.Label lblLoss;
    protected global::System.Web.UI.WebControls.Label lblProfit;
    protected global::System.Web.UI.WebControls.Label lblGrandTotalR;
    protected global::System.Web.UI.WebControls.Label lblGrandTotalE;
}
