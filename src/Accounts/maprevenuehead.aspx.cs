/*
 * Maps revenue heads into parent and child groups. On first load Page_Load fills two list boxes
 * from the same revenue head table. RevenueHeadMapping saves one parent with its chosen children
 * as a single SQL batch. FillMapHeads reads the heads back and renders each parent with its
 * children as an HTML table with edit and delete links. The objStores field is created again in
 * each method, so no DAL object carries over between Ajax calls.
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
using NsCAPDAL;
using Ajax;

public partial class Accounts_maprevenuehead : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    CAPStoresDAL objStores;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Accounts_maprevenuehead));

        if (!IsPostBack)
        {
            objStores = new CAPStoresDAL();
            DataTable dtRevenueHeads = objStores.GetRevenueHeads();

            // Both lists show the same heads with RevenueId as the value, so a parent and its
            // children are chosen from one set.
            lstMainHead.DataValueField = "RevenueId";
            lstMainHead.DataTextField = "RevenueName";

            lstChildHead.DataValueField = "RevenueId";
            lstChildHead.DataTextField = "RevenueName";

            lstMainHead.DataSource = dtRevenueHeads;
            lstMainHead.DataBind();

            lstChildHead.DataSource = dtRevenueHeads;
            lstChildHead.DataBind();
        }
    }
    [AjaxMethod]
    public string RevenueHeadMapping(int primaryId,string strChildId )
    {
        StringBuilder q1 = new StringBuilder();

        StringBuilder childIds = new StringBuilder();
        // Only entries that parse as integers are kept and joined again, so the id list placed in
        // the SQL is numeric. "3, x,7" becomes "3,7", and a null or empty string gives no ids.
        foreach (string childId in (strChildId ?? string.Empty).Split(','))
        {
            int id;
            if (int.TryParse(childId.Trim(), out id))
                childIds.Append((childIds.Length > 0 ? "," : "") + id);
        }

        // Existing children of this parent are released before the new set is assigned. Without
        // this step, heads the user unticked would keep the old ParentId. Both statements go to
        // the DAL as one batch; with no child ids only the release runs.
        q1.Append("Update tblRevenueHeads Set ParentId=Null Where ParentId=" + primaryId);
        if (childIds.Length > 0)
            q1.Append("; Update tblRevenueHeads Set ParentId=" + primaryId + " Where RevenueId In(" + childIds.ToString() + ")");
        
        objStores = new CAPStoresDAL();
        // The string the DAL returns goes back to the client unchanged.
        return objStores.MapRevenueHeads(q1.ToString());
    }
    /// <summary>
    /// Fill the mapping info
    /// </summary>
    [AjaxMethod]
    public string FillMapHeads(bool allowNew, bool allowEdit, bool allowDelete)
    {
        StringBuilder sb = new StringBuilder();
        objStores = new CAPStoresDAL();
        DataTable dtTemp = objStores.GetRevenueHeads();

        sb.Append("<table width='80%' class='popupTable' cellpadding='2' cellspacing='0'>");
        sb.Append("<tr class='gvHeaderStyle'><td align='left' colspan='5'>Mapping Revenue Heads</td></tr>");
        sb.Append("<tr class='gvHeaderStyle'><td>Sl.No</td><td align='left'>Main Head</td><td align='left'>Sub Heads</td><td align='center'>Edit</td><td align='center'>Delete</td></tr>");

        // The distinct ParentId values, null included, give one candidate row per parent; the null
        // row is skipped inside the loop.
        DataTable dtTempParentIds = dtTemp.DefaultView.ToTable(true, "ParentId");
        // When no head has a non-null ParentId, the "No mapping heads" row is written instead.
        if (dtTemp.Select("ParentId Is Not Null").Length > 0)
        {
            int slNo = 1;
            foreach (DataRow dr in dtTempParentIds.Rows)
            {
                if (dr["ParentId"] != DBNull.Value)
                {
                    DataRow[] foundRowsParent = dtTemp.Select("RevenueId=" + dr["ParentId"].ToString());

                    // A ParentId that matches no RevenueId is skipped, and slNo moves on only for
                    // rendered rows, so the numbering has no gaps. With parents 4 and 9 and head 4
                    // absent, parent 9 is numbered 1.
                    if (foundRowsParent.Length > 0)
                    {
                        StringBuilder sbSubHeads = new StringBuilder();
                        DataRow[] foundRowsChild = dtTemp.Select("ParentId=" + dr["ParentId"].ToString());

                        sbSubHeads.Append("<ul>");
                        foreach (DataRow drSub in foundRowsChild)
                        {
                            // Each child's id goes, encoded, into the li name attribute next to
                            // its name.
                            sbSubHeads.Append("<li name='" + Encode(drSub["RevenueId"].ToString()) + "'>" + Encode(drSub["RevenueName"].ToString()) + "</li>");
                        }

                        sbSubHeads.Append("</ul>");

                        sb.Append("<tr><td valign='top'>" + slNo + "</td><td align='left' valign='top'>" + Encode(foundRowsParent[0]["RevenueName"].ToString()) + "</td><td align='left' valign='top'>" + sbSubHeads.ToString() + "</td>");
                        // The raw ParentId is written into both onclick calls, so the edit and
                        // delete handlers receive the parent's id.
                        sb.Append("<td align='center'><span class='spanLink' onclick='onEditMapClick(this, " + dr["ParentId"] + ")'>Edit</span></td>");
                        sb.Append("<td align='center'><span class='spanLink' onclick='onDeleteMapClick(" + dr["ParentId"] + ")'>Delete</span></td>");
                        slNo++;
                    }
                }
            }
        }
        else
        {
            sb.Append("<tr><td colspan='5' class='style24' align='left'>No mapping heads</td></tr>");
        }
        if (allowNew)
        {
            // allowNew alone decides whether the New Mapping link appears; the rest of the table
            // is the same either way.
            sb.Append("<tr><td colspan='5' align='left'><span class='spanLink' onclick='onNewMapClick()'>[ New Mapping ]</span></td></tr>");
        }
        sb.Append("</table>");

        return sb.ToString();
    }

    private static string Encode(string value)
    {
        return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
    }
}
