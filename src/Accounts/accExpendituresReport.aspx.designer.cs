public partial class AccExpendituresReport
{
    protected global::System.Web.UI.WebControls.DropDownList ddlheads;
}
