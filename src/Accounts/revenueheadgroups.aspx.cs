/*
 * Manages revenue head groups through Ajax methods. FillGroups returns a group drop-down and a
 * checkbox table of heads, joined by "~". FillHeads returns a checkbox table of all heads.
 * SaveHeadGroup rewrites one group as a batch of SQL statements passed to the stores DAL. Encode
 * escapes "~" as well, so data cannot add a second separator to FillGroups' output.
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
using NsCAPDAL;

public partial class Accounts_revenueheadgroups : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    CAPStoresDAL objDAL;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Accounts_revenueheadgroups));
    }
    [AjaxMethod]
    public string FillGroups()
    {
        StringBuilder sbCached = new StringBuilder();
        StringBuilder sb = new StringBuilder();

        sb.Append("<div style='height:200px;overflow-y:scroll'>");
        sb.Append("<table class='popupTable' cellpadding='2' cellspacing='0' id='tblHeads'>");

        objDAL = new CAPStoresDAL();
        DataTable dtRHeadGroups = objDAL.GetRevenueHeadGroups();

        // Each option carries the group's revenue ids as its value, the prefix in name and the
        // receipt number in title. The value "0" is the no-group placeholder.
        sbCached.Append("<select id='ddlGroup' onchange='setRevenueHeads()'><option value='0'>-Select Group-</option>");
        if (dtRHeadGroups != null)
        {
            foreach (DataRow dr in dtRHeadGroups.Rows)
            {
                sbCached.Append("<option value='" + Encode(dr["revenueids"].ToString()) + "' name='" + Encode(dr["prefix"].ToString()) + "' title='" + Encode(dr["receiptno"].ToString()) + "'>" + Encode(dr["groupid"].ToString()) + "</option>");
            }
            // An empty filter selects every row, sorted by rname. The checkbox table therefore
            // lists the same rows as the drop-down in name order, with rid as each value and gid
            // shown.
            DataRow[] foundRows = dtRHeadGroups.Select(string.Empty, "rname");
            foreach (DataRow dr in foundRows)
            {
                sb.Append("<tr>");
                sb.Append("<td>");
                sb.Append("<input type='checkbox' value='" + Encode(dr["rid"].ToString()) + "'/>");
                sb.Append("</td>");
                sb.Append("<td align='left'>" + Encode(dr["rname"].ToString()) + "</td>");
                sb.Append("<td>" + Encode(dr["gid"].ToString()) + "</td>");
                sb.Append("</tr>");
            }
        }

        // The select and the table are closed even when the DAL returned null, which gives an
        // empty drop-down and an empty table.
        sbCached.Append("</select>");
        sb.Append("</table>");
        sb.Append("</div>");
        sb.Append("<br/><input type='button' value='Save' id='btnSave' style='display:none' class='buttonStyle' onclick='onSaveGroupClick()'/>");

        // "~" separates the drop-down from the table, and everything after it is the table and
        // Save button markup.
        sbCached.Append("~");
        sbCached.Append(sb.ToString());
        return sbCached.ToString();
    }
    [AjaxMethod]
    public string FillHeads()
    {
        StringBuilder sbCached = new StringBuilder();
        objDAL = new CAPStoresDAL();
        DataTable dtHeads = objDAL.GetRevenueAllHeads();

        if (dtHeads != null)
        {
            if (dtHeads.Rows.Count > 0)
            {
                sbCached.Append("<div style='height:200px;overflow-y:scroll'>");
                sbCached.Append("<table class='popupTable' cellpadding='2' cellspacing='0' id='tblHeads'>");
                foreach (DataRow dr in dtHeads.Rows)
                {
                    sbCached.Append("<tr>");
                    sbCached.Append("<td>");
                    sbCached.Append("<input type='checkbox' value='" + Encode(dr["revenueid"].ToString()) + "'/>");
                    sbCached.Append("</td>");
                    sbCached.Append("<td align='left'>" + Encode(dr["revenuename"].ToString()) + "</td>");
                    // The third cell stays empty so the layout matches the group column that
                    // FillGroups fills.
                    sbCached.Append("<td></td>");
                    sbCached.Append("</tr>");
                }
                sbCached.Append("</table>");
                sbCached.Append("</div>");
                sbCached.Append("<br/><input type='button' value='Save' id='btnSave' style='display:none' class='buttonStyle' onclick='onSaveGroupClick()'/>");
            }
            else
            {
                sbCached.Append("<span class='style24'>No revenue heads</span>");
            }
        }
        else
        {
            sbCached.Append("<span class='style24'>Error when getting revenue heads</span>");
        }
        return sbCached.ToString();
    }
    [AjaxMethod]
    public string SaveHeadGroup(int groupId, string prefix, int receiptNo, int[] arrRevenueId)
    {
        StringBuilder sbCached = new StringBuilder();

        sbCached.Append("delete from tblRevenueHeadGroup where groupid=" + groupId);

        // The first array element is never inserted: ids are written from index 1 on, and the
        // group row is written only when at least one id is left. For [0, 5, 9] details for 5 and
        // 9 are inserted; for [0] or an empty array only the delete runs.
        if (arrRevenueId.Length > 1)
        {
            // Quotes in the prefix are doubled so it stays a single SQL string literal, and a null
            // prefix is stored as an empty string.
            sbCached.Append("; insert into tblRevenueHeadGroup values(" + groupId + ",'" + (prefix ?? string.Empty).Replace("'", "''") + "'," + receiptNo + ")");

            for (int i = 1; i < arrRevenueId.Length; i++)
            {
                sbCached.Append("; insert into tblRevenueHeadGroupDetails values(" + groupId + "," + arrRevenueId[i] + ")");
            }
        }

        objDAL = new CAPStoresDAL();
        return objDAL.SaveRevenueHeadsGroup(sbCached.ToString());
    }

    private static string Encode(string value)
    {
        // Besides HTML-encoding and escaping apostrophes, this escapes "~" so that FillGroups'
        // separator appears only where it is placed on purpose.
        return HttpUtility.HtmlEncode(value).Replace("'", "&#39;").Replace("~", "&#126;");
    }
}
