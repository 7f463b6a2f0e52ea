/*
 * Backs the revenue heads page, whose script calls the Ajax methods registered in Page_Load to
 * list, save and delete heads. AllRevenues builds the listing as an HTML string from the rows
 * returned by GetRevenueAllHeads. insUpdRevenue and DelRevenue pass their arguments to the shared
 * CAPStoresDAL field and return its string result unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NsCAPDAL;
using System.Text;
using Ajax;
public partial class Accounts_RevenueHeads : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// A single DAL instance per page object, used by all three Ajax methods.
    /// </summary>
    CAPStoresDAL dal = new CAPStoresDAL();
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registering both types lets browser script call the AjaxMethod members of this page and
        // of AjaxGeneral.
        Utility.RegisterTypeForAjax(typeof(Accounts_RevenueHeads));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        // Attaches RevHeadOnLoad to the master's body element; if the master has no control named
        // MasterBody, body is null and the Attributes call throws.
        HtmlGenericControl body = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("MasterBody");
        body.Attributes.Add("onload", "RevHeadOnLoad()");
    }

    [AjaxMethod]
    public string insUpdRevenue(int revId, string revenue, string headType, string accountno,int displayorder)
    {
        revenue = General.ToProperCase(revenue); 
        // A revId of 0 marks a new head and yields 'I'; any other value, such as 5, yields 'U', an
        // update of that id.
        char insupd = (revId == 0 ? 'I' : 'U');
        // char.Parse accepts exactly one character, so headType must be a single code; an empty or
        // longer string throws FormatException, which is not caught here.
        return dal.InsertUpdateRevenueHead(insupd, revId, revenue, char.Parse(headType), accountno, displayorder);
    }

  /// <summary>
  /// Always returns HTML: either the table, or a red error paragraph when any exception occurs.
  /// </summary>
  [AjaxMethod]
    public string AllRevenues(bool AllowEdit, bool AllowDelete, bool allownew)
    {
        try
        {
            StringBuilder strb = new StringBuilder();         
            DataTable dtReveune = dal.GetRevenueAllHeads();
            // The Add New button is written only when allownew is true, even when there are no
            // rows.
            if (allownew)
            {
                strb.Append("<table cellpadding='2' width=85%' cellspacing='0' >");
                strb.Append("<tr><td align='left'><input type='button' class='newbuttonStyle' id='newButt' value='Add New' onclick='OnNewClick()' /></td></tr>");
                strb.Append("</table>");
            }
            if (dtReveune.Rows.Count > 0)
            {
                strb.Append("<table cellpadding='2' id='tblRevenue' width=85%' cellspacing='0' class='popupTable'>");
                strb.Append("<tr class='gvHeaderStyle' align='left'>");
                strb.Append("<th>Sl.No</th>");
                strb.Append("<th align='left'>Head Name</th>");
                strb.Append("<th align='left'>Type</th>");
                strb.Append("<td align='left'>Bank Acc.No</td>");
                 strb.Append("<td align='left'>Display<br/>Order</td>");
                strb.Append("<th></th>");
                strb.Append("<th></th>");
                strb.Append("</tr>");
                for (int rev = 0; rev < dtReveune.Rows.Count; rev++)
                {
                    DataRow dr = dtReveune.Rows[rev];
                    // Maps codes R, E and B to names; any other code is shown as stored, and an
                    // empty code makes Substring throw, which the catch turns into the error
                    // paragraph.
                    string strHeadType = dr["HeadType"].ToString();
                    if (strHeadType == "R") { strHeadType = "Revenue"; }
                    else if (strHeadType == "E") { strHeadType = "Expenditure"; }
                    else if (strHeadType == "B") { strHeadType = "Both"; }
                    // The row's name attribute carries RevenueId, which identifies the head that
                    // the row represents.
                    strb.Append("<tr align='left' name='" + dr["RevenueId"].ToString() + "'>");
                    strb.Append("<td>" + Convert.ToString(rev + 1) + "</td>");
                    strb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["RevenueName"].ToString()) + "</td>");
                    strb.Append("<td align='left' name='" + strHeadType.Substring(0,1) + "'>" + strHeadType + "</td>");
                    strb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["bankaccountno"].ToString().Trim()) + "</td>");
                    strb.Append("<td align='left'>" + HttpUtility.HtmlEncode(dr["displayorder"].ToString().Trim()) + "</td>");
                    // Edit addresses the row by its 1-based position, so the third row calls
                    // OnEditRow(3), while delete passes RevenueId. When AllowEdit is false, the
                    // icon is still written but hidden with display:none.
                    strb.Append("<td><div class='editimage' title='edit' onclick='OnEditRow(" + Convert.ToString(rev + 1) + ")' style='display:" + (AllowEdit ? "block" : "none") + "'></div></td>");
                    // Only rows whose Mode is U get a delete icon; all other rows show Not Allowed
                    // whatever AllowDelete is.
                    if (dtReveune.Rows[rev]["Mode"].ToString() == "U")
                    {
                        strb.Append("<td><div class='deleteimage' title='delete' onclick='OnDelRow(" + dr["RevenueId"].ToString() + ")' style='display:" + (AllowDelete ? "block" : "none") + "'></div></td>");
                    }
                    else
                    {
                        strb.Append("<td>Not Allowed</td>");
                    }
                    strb.Append("</tr>");
                }
                strb.Append("</table>");
            }
            else
            {
                strb.Append("<span class='subMainHead'>No Revenues types</span>");
            }
            return strb.ToString();
        }
        catch (Exception ex)
        {
            return "<p style='color:Red;font-weight:bold'>" + HttpUtility.HtmlEncode(ex.Message) + "</p>";
        }
    }

  [AjaxMethod]
  public string DelRevenue(int revid)
  {
      // Returns the DAL's result string unchanged; this method checks nothing about the head
      // before deleting.
      return dal.DeleteRevenueHead(revid);
  }

  }
