public partial class Accounts_BankWithdrawls
{
    protected global::System.Web.UI.WebControls.DropDownList ddlAccNos;
    protected global::System.Web.UI.WebControls.RadioButton rbcash;
    protected global::System.Web.UI.WebControls.RadioButton rbcheque;
    protected global::System.Web.UI.WebControls.TextBox txtamount;
    protected global::System.Web.UI.WebControls.CustomValidator cvAmount;
    protected global::System.Web.UI.WebControls.TextBox txtChDD;
    protected global::System.Web.UI.WebControls.CustomValidator cvCHDD;
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtDDate;
    protected global::System.Web.UI.WebControls.TextBox txtNarration;
    protected global::System.Web.UI.WebControls.Label lblmsg;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
}
