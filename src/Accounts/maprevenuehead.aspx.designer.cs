public partial class Accounts_maprevenuehead
{
    protected global::System.Web.UI.WebControls.ListBox lstMainHead;
    protected global::System.Web.UI.WebControls.ListBox lstChildHead;
}
