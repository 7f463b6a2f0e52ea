/*
 * Lets a user tick received cheques or DDs in a grid and save, for each ticked row, the chosen
 * dropdown text and the text box value. Row binding wires each checkbox to enable its row's
 * dropdown and text box in the browser and preselects the dropdown from its tooltip. The button
 * then sends every ticked row to UpdateReceivedCheques and shows the joined replies.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using NsCAPDAL;
public partial class Accounts_AccReceivedCheques : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        lblmsg.Text = "";
            
    }

    protected void btn_Click(object sender, EventArgs e)
    {
        CAPStoresDAL obj = new CAPStoresDAL();
        string sMsg = "";
        foreach (GridViewRow row in gv.Rows)
        {

            if (row.RowType == DataControlRowType.DataRow)
            {
               
               
                // Controls[1] and Controls[3] index into the template cells' children, so these
                // positions must match the markup; the row id travels in the checkbox tooltip.
                CheckBox cb = (row.Cells[0].Controls[1]) as CheckBox;
                DropDownList dd = (row.Cells[4].Controls[1]) as DropDownList;
                TextBox tb = (row.Cells[4].Controls[3]) as TextBox;
                if (cb.Checked)
                {
                    sMsg += obj.UpdateReceivedCheques(int.Parse(cb.ToolTip), dd.SelectedItem.Text, tb.Text)+"<br/>";
                }
            }
        }
        lblmsg.Text = sMsg;
        // Rebinding reloads the grid from its data source so saved rows show their new state.
        gv.DataBind();
    }


    protected void gv_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            CheckBox cb = (e.Row.Cells[0].Controls[1]) as CheckBox;
            
            DropDownList dd = (e.Row.Cells[4].Controls[1]) as DropDownList;
            TextBox tb = (e.Row.Cells[4].Controls[3]) as TextBox;
            cb.Attributes.Add("onclick", "document.getElementById('" + dd.ClientID +
                "').disabled=!document.getElementById('" + cb.ClientID + "').checked; document.getElementById('" + tb.ClientID + "').disabled=!document.getElementById('" + cb.ClientID + "').checked;");
            dd.SelectedIndex = dd.Items.IndexOf(dd.Items.FindByText(dd.ToolTip.Trim()));
        }
        
    }
    protected void gv_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv.PageIndex = e.NewPageIndex;
    }

    
}
