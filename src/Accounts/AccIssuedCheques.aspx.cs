/*
 * Processes the checked rows of the issued cheques grid on a button click. Each checked row is
 * updated through the data layer, the returned messages are shown in the label, and the grid is
 * then rebound.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NsCAPDAL;

public partial class AccIssuedCheques : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        lblmsg.Text = "";

       
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        CAPStoresDAL capDAL = new CAPStoresDAL();
        String updation = "";
        foreach (GridViewRow gvRow in gv.Rows)
        {
            if (gvRow.RowType != DataControlRowType.DataRow)
                continue;

            // The checkbox is taken as the second control in the fifth cell, and its ToolTip holds
            // the id passed to the update.
            CheckBox cb = gvRow.Cells[4].Controls[1] as CheckBox;

            if (cb != null && cb.Checked)
                updation = updation + capDAL.UpdateIssuedCheques(Convert.ToInt32(cb.ToolTip))+"<br/>";
        }
        if (updation != "")
        {
            lblmsg.Text = updation;
        }
        gv.DataBind();
    }
}
