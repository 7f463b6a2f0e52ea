/*
 * Lets a client script list, add, edit and delete fine types through Ajax-callable methods.
 * Page_Load registers the class so the browser can call its AjaxMethod members, and on the first
 * request it sets the master page body to run _onBodyLoad. ShowFineTypes returns the list as an
 * HTML table string whose Edit and Delete links pass FineId back to _onEditClick and
 * _onDeleteClick. SaveFineType and DeleteFineType hand their arguments to the data layer and
 * return its string reply unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Ajax;

public partial class Accounts_finemaster : System.Web.UI.Page
{
    #region Global Declarations
    /// <summary>
    /// Each Ajax method assigns a new instance before using it, so no method depends on a value
    /// left by another call.
    /// </summary>
    NsCAPDAL.CAPAdminDAL objAdmin;
    #endregion

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Accounts_finemaster));
        if (!IsPostBack)
        {
            // The null check lets the page load without error under a master that has no
            // MasterBody control.
            HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (MasterBody != null)
            {
                MasterBody.Attributes.Add("onload", "_onBodyLoad()");
            }
        }
    }

    /// <summary>
    /// Shows the fine types.
    /// </summary>
    /// <param name="AllowEdit">if set to <c>true</c> [allow edit].</param>
    /// <param name="AllowDelete">if set to <c>true</c> [allow delete].</param>
    /// <returns></returns>
    [AjaxMethod()]
    public string ShowFineTypes(bool AllowEdit, bool AllowDelete)
    {
        StringBuilder sb = new StringBuilder();
        objAdmin = new NsCAPDAL.CAPAdminDAL();

        DataTable dt = objAdmin.GetFines();
        // A null table or one with no rows yields an empty string, so the client gets no table,
        // not even a header.
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                sb.Append("<table width='75%' class='popupTable' cellspacing='0'>");
                sb.Append("<tr class='gvHeaderStyle'>");
                sb.Append("<td style='width:5%'>Sl.No</td>");
                sb.Append("<td style='width:40%' align='left'>Fine Type</td>");
                sb.Append("<td >Edit</td>");
                sb.Append("<td>Delete</td>");
                sb.Append("</tr>");
                int index = 1;
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append("<tr>");
                    sb.Append("<td>" + index + "</td>");
                    sb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["FineType"].ToString()) + "</td>");
                    sb.Append("<td>");
                    if (AllowEdit)
                    {
                        // The name is JavaScript-encoded for the quoted string argument and then
                        // HTML-encoded because it sits inside a double-quoted onclick attribute;
                        // FineId is written unquoted as a number.
                        sb.Append("<span class='spanLink' onclick=\"_onEditClick('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dr["FineType"].ToString())) + "'," + dr["FineId"].ToString() + ")\">Edit</span>");
                    }
                    sb.Append("</td>");
                    sb.Append("<td>");
                    // FineId 1 never gets a Delete link, even when AllowDelete is true, though it
                    // can still get an Edit link.
                    if (dr["FineId"].ToString() != "1")
                    {
                        if (AllowDelete)
                        {
                            sb.Append("<span class='spanLink' onclick='_onDeleteClick(" + dr["FineId"].ToString() + ")'>Delete</span>");
                        }
                    }
                    sb.Append("</td>");
                    sb.Append("</tr>");
                    index = index + 1;
                }
                sb.Append("</table>");
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Saves the fine type.
    /// </summary>
    /// <param name="fineId">The fine id.</param>
    /// <param name="fineType">Type of the fine.</param>
    /// <returns></returns>
    [AjaxMethod()]
    public string SaveFineType(int fineId, string fineType)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        return (objAdmin.SaveFine(fineId, fineType));
    }

    /// <summary>
    /// Deletes the fine type.
    /// </summary>
    /// <param name="fineId">The fine id.</param>
    /// <returns></returns>
    [AjaxMethod()]
    public string DeleteFineType(int fineId)
    {
        objAdmin = new NsCAPDAL.CAPAdminDAL();
        return (objAdmin.DeleteFine(fineId));
    }

}
