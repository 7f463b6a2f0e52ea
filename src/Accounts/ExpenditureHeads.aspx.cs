/*
 * Serves the expenditure-head page through Ajax methods. The page registers itself for Ajax and
 * makes the master body call ExpHeadOnLoad, and client script then calls these methods to list,
 * add or update, and delete heads. The list comes back as an HTML table whose hidden first cell
 * carries the head id, with edit and delete links that name the row by its 1-based position.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using NsCAPDAL;

public class Trnsport_ExpenditureHeads : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private CAPStoresDAL dal = new CAPStoresDAL();

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Trnsport_ExpenditureHeads));
        HtmlGenericControl masterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
        // Master.FindControl is cast without a null check, so the master page must contain
        // MasterBody.
        masterBody.Attributes.Add("onload", "ExpHeadOnLoad()");
    }

    /// <summary>
    /// Insert Update Expenditure
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="expId"></param>
    /// <param name="expediture"></param>
    /// <returns></returns>
    [Ajax.AjaxMethod]
    public string insUpdExpenditure(string mode, int expId, string expediture)
    {
        // The name is put in proper case before it reaches the data layer.
        expediture = General.ToProperCase(expediture);
        // char.Parse needs mode to be exactly one character, otherwise it throws.
        return dal.InsertUpdateAccExpenditureHead(char.Parse(mode), expId, expediture);
    }

    /// <summary>
    /// Get Expenditure table
    /// </summary>
    /// <param name="AllowEdit"></param>
    /// <param name="AllowDelete"></param>
    /// <returns></returns>
    [Ajax.AjaxMethod]
    public string AllExpenditures(bool AllowEdit, bool AllowDelete)
    {
        string result;
        try
        {
            StringBuilder sbExp = new StringBuilder();
            DataTable dtExp = dal.GetAccExpenditureHeads();
            if (dtExp.Rows.Count > 0)
            {
                sbExp.Append("<table cellpadding='2' id='tblExpeditch' style='width:60%' cellspacing='0' border='0'><tr class='gvHeaderStyle'><th>Expenditure Name</th><th style='width:10%'>Edit</th><th style='width:10%'>Delete</th></tr>");
                for (int i = 0; i < dtExp.Rows.Count; i++)
                {
                    DataRow row = dtExp.Rows[i];
                    string rowNo = Convert.ToString(i + 1);

                    sbExp.Append("<tr><td style='display:none'>" + HtmlText(row["ExpenditureId"]) + "</td>");
                    sbExp.Append("<td>" + HtmlText(row["ExpenditureName"]) + "</td>");
                    // The Edit link is always written and is only hidden by style when the flag is
                    // false.
                    sbExp.Append("<td><span class='spanLink' onclick='OnEditRow(" + rowNo + ")' style='display:" + (AllowEdit ? "block" : "none") + "'>Edit</span></td>");

                    // Only rows whose Mode is U get a delete link; other rows show Not Allowed.
                    if (row["Mode"].ToString() == "U")
                    {
                        sbExp.Append("<td><span class='spanLink' onclick='OnDelRow(" + rowNo + ")' style='display:" + (AllowDelete ? "block" : "none") + "'>Delete</span></td></tr>");
                    }
                    else
                    {
                        sbExp.Append("<td>Not Allowed</td></tr>");
                    }
                }
                sbExp.Append("</table>");
            }
            else
            {
                sbExp.Append("<span class='subMainHead'>No Expenditure types</span>");
            }
            result = sbExp.ToString();
        }
        catch (Exception ex)
        {
            // Any failure, such as the data layer throwing, is returned as a red paragraph instead
            // of an exception.
            result = "<p style='color:Red;font-weight:bold'>" + ex.Message + "</p>";
        }
        return result;
    }

    private static string HtmlText(object value)
    {
        // HtmlEncode, plus replacing apostrophes with &#39;, keeps values from breaking the
        // single-quoted attributes and the markup built here.
        return HttpUtility.HtmlEncode(Convert.ToString(value)).Replace("'", "&#39;");
    }

    /// <summary>
    /// Delete Expenditure
    /// </summary>
    /// <param name="expid"></param>
    /// <returns></returns>
    [Ajax.AjaxMethod]
    public string DelExpenditure(int expid)
    {
        // Returns the data layer's message string unchanged.
        return dal.DeleteAccExpenditureHead(expid);
    }
}
