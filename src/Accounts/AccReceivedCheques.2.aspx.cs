using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using NsCAPDAL;


public partial class Accounts_AccReceivedCheques : System.Web.UI.Page
{
    private CAPFeeCollectionDAL fsdal = new CAPFeeCollectionDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        lblmsg.Text = "";
        lblmsg.Visible = false;
        HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
        MasterBody.Attributes.Add("onload", "Status()");
    }
    protected void gv_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DropDownList ddl = (e.Row.FindControl("ddlStatus") as DropDownList);
            ddl.Attributes.Add("onchange", "funstatus(" + e.Row.RowIndex + ")");
        }

    }

    protected void gv_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gv.DataBind();
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        lblmsg.Visible = true;
        int Status = 0;
        foreach (GridViewRow row in gv.Rows)
        {
            System.Web.UI.WebControls.CheckBox cbparams = (row.FindControl("cb") as System.Web.UI.WebControls.CheckBox);
            TextBox tbRemarks = (row.FindControl("tbRemarks") as TextBox);

            DropDownList ddlStatus = (row.FindControl("ddlStatus") as DropDownList);

            if (cbparams.Checked == true)
            {
                string RowId = cbparams.ToolTip;
                if (ddlStatus.SelectedIndex == 0)
                {
                    Status = 0;
                }
                else if (ddlStatus.SelectedIndex == 1)
                {
                    Status = 1;
                }
                else if (ddlStatus.SelectedIndex == 2)
                {
                    Status = 2;
                }
                else if (ddlStatus.SelectedIndex == 3)
                {
                    Status = 3;
                }
                int UserId = Convert.ToInt16(Session["UserID"]);
                int RecId = Convert.ToInt16(RowId);
                string remarks = tbRemarks.Text;
                Array UpdateChequesValues = fsdal.UpdateStatus(RecId, Status, remarks, UserId);
                string status = (string)UpdateChequesValues.GetValue(0);


                if (status == "")
                    lblmsg.Text = "Your record/s have been updated successfully.";
                else
                    lblmsg.Text = "Error while updating the Record/s.  " + status;
            }
        }
        gv.DataBind();
    }
}
