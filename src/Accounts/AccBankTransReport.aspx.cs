/*
 * Builds a bank transaction report page. On first load it fills the account list from the bank
 * accounts table, with an "All" entry first. After each grid bind, it shows or hides the two
 * amount columns to match the chosen head.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using NsCAPDAL;

public partial class Accounts_BankTransReport : System.Web.UI.Page
{
    #region Global Variable Decleration
    private double grandTotal;

    #endregion

    #region EVENTS CONTROLS
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CAPStoresDAL capDAL = new CAPStoresDAL();
            ddlaccnos.DataTextField = "AccNo";
            ddlaccnos.DataValueField = "AccNo";

            capDAL.FillDropDown("select AccNo, AccNo from tblBankAccounts", ddlaccnos);
            // Inserted after the fill so it stays first and is selected by default; its value is
            // -1, not an account number.
            ddlaccnos.Items.Insert(0, new ListItem("All", "-1"));
        }
    }
    protected void gvResults_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    protected void btnShow_Click(object sender, EventArgs e)
    {
    }
    #endregion
    protected void gvResults_DataBound(object sender, EventArgs e)
    {
        // Only column 4 shows for "Credits" and only column 5 for "Debits"; any other head shows
        // both. The match is on display text, so it is case-sensitive.
        if (ddlheads.SelectedItem.Text == "Credits")
        {
            gvResults.Columns[5].Visible = false;
            gvResults.Columns[4].Visible = true;
        }
        else if(ddlheads.SelectedItem.Text=="Debits")
        {
            gvResults.Columns[5].Visible = true;
            gvResults.Columns[4].Visible = false;
        }
        else
        {
            gvResults.Columns[5].Visible = true;
            gvResults.Columns[4].Visible = true;
        }
    }
}
