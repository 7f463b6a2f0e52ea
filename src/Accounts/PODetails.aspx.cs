/*
 * Renders a purchase order's line items as an HTML table into divData, and the BType query value
 * picks the data source. Library orders ('L') come from the employee DAL and have title, author
 * and publisher columns. Store orders ('S', 'D' or 'C') come from the stores DAL and have item
 * names. Both branches build the markup in one StringBuilder, encode each cell through Encode, and
 * work out the total column from unit rate and received quantity.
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

public partial class Accounts_PODetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// HTML-encodes a value and also turns apostrophes into &amp;#39;, so the text stays inert even
    /// where the markup uses single-quoted attributes.
    /// </summary>
    private static string Encode(string value)
    {
        return HttpUtility.HtmlEncode(value).Replace("'", "&#39;");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // char.Parse needs exactly one character, so a missing or longer BType throws before any
        // work is done. A letter other than L, S, D or C passes the letter check below but leaves
        // divData untouched.
        char bType = char.Parse(Request.QueryString["BType"]);

        DataTable dtTemp;

        if (char.IsLetter(bType))
        {
            StringBuilder sbCached = new StringBuilder();
            int poId = int.Parse(Request.QueryString["poid"]);
            if (bType == 'L')
            {
                CAPEmpDAL objDAL = new CAPEmpDAL();
                dtTemp = objDAL.GetLibraryPODetails(poId);

                // A null table leaves divData as it was. An empty table reaches the assignment
                // below with an empty builder and clears divData.
                if (dtTemp != null)
                {
                    if (dtTemp.Rows.Count > 0)
                    {
                        sbCached.Append("<table><tr class='gvHeaderStyle'><th>Title</th><th>Author Name</th><th>Publisher Name</th>");
                        sbCached.Append("<th>Unit Rate</th><th>Req.qty</th><th>Rec.Qty</th><th>Total Amount</th></tr>");

                        foreach (DataRow dr in dtTemp.Rows)
                        {
                            sbCached.Append("<tr><td>" + Encode(dr["Title"].ToString()) + "</td><td>" + Encode(dr["AuthorName"].ToString()) + "</td>");
                            sbCached.Append("<td>" + Encode(dr["PublisherName"].ToString()) + "</td><td>" + Encode(dr["UnitRate"].ToString()) + "</td>");
                            sbCached.Append("<td>" + Encode(dr["ReqQty"].ToString()) + "</td><td>" + Encode(dr["RecQty"].ToString()) + "</td>");
                            // The total is unit rate times received quantity, with an empty RecQty
                            // counted as 0 and ".00" appended. A rate of 25 with RecQty 4 shows
                            // "100.00"; with RecQty empty it shows "0.00".
                            sbCached.Append("<td align='right'>" + (int.Parse(dr["UnitRate"].ToString()) * int.Parse(dr["RecQty"].ToString()==""?"0":dr["RecQty"].ToString())) + ".00</td></tr>");
                        }
                        sbCached.Append("</table>");
                    }
                    divData.InnerHtml = sbCached.ToString();
                }
            }
            else if (bType == 'S' || bType == 'D' || bType == 'C')
            {
                CAPStoresDAL objDAL = new CAPStoresDAL();
                dtTemp = objDAL.GetPurchaseOrderDetails(poId);

                if (dtTemp != null)
                {
                    if (dtTemp.Rows.Count > 0)
                    {
                        sbCached.Append("<table><tr class='gvHeaderStyle'><th>Item Name</th><th>Unit Rate</th><th>Quantity</th>");
                        sbCached.Append("<th>Rec.Qty</th><th>Total Amount</th></tr>");

                        foreach (DataRow dr in dtTemp.Rows)
                        {
                            sbCached.Append("<tr><td>" + Encode(dr["ItemName"].ToString()) + "</td>");
                            sbCached.Append("<td>" + Encode(dr["UnitRate"].ToString()) + "</td>");
                            sbCached.Append("<td>" + Encode(dr["Quantity"].ToString()) + "</td><td>" + Encode(dr["RecQty"].ToString()) + "</td>");
                            // This uses the same total rule as the library branch, and the ordered
                            // Quantity column plays no part in it.
                            sbCached.Append("<td align='right'>" + (int.Parse(dr["UnitRate"].ToString()) * int.Parse(dr["RecQty"].ToString()==""?"0":dr["RecQty"].ToString())) + ".00</td></tr>");
                        }
                        sbCached.Append("</table>");
                    }
                    divData.InnerHtml = sbCached.ToString();
                }
            }
        }
    }
}
