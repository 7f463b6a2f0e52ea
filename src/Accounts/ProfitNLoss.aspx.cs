/*
 * Shows a profit and loss statement from two grids, one of receipts and one of expenses, each
 * bound from its own data source. On the button click both grids are rebound and the second cell
 * of every data row is summed. Two HTML tables of totals are then written into labels so that both
 * sides end on the same grand total.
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

public partial class ProfitNLoss : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
        {
        }
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    
    protected void dvRec_DataBound(object sender, EventArgs e)
    {     


    }
    private void page_loadcomplete(Object o, EventArgs e)
    {
    }
    protected void dvExp_DataBound(object sender, EventArgs e)
    {

    }
    protected void page_prerender(object o, EventArgs e)
    {
    }
    #region Local Variables
    /// <summary>
    /// Both totals are reset to zero in btn_Click before summing.
    /// </summary>
    private double receipts = -1;
    private double expenses = -1;
    #endregion

    protected void btn_Click(object sender, EventArgs e)
    {
        this.lblGrandTotalE.Text = "";
        this.lblGrandTotalR.Text = "";
        // Rebinding first makes the sums read the current data rather than rows kept from view
        // state.
        dvRec.DataBind();
        dvExp.DataBind();
        receipts = 0;
        foreach (GridViewRow gr in dvRec.Rows)
        {
            if (gr.RowType == DataControlRowType.DataRow)
            {
                // double.Parse uses the current culture and throws on an empty or non-numeric
                // cell, so column 1 must hold the plain amount.
                receipts += double.Parse(gr.Cells[1].Text);
            }
        }

        expenses = 0;
        foreach (GridViewRow gr in dvExp.Rows)
        {
            if (gr.RowType == DataControlRowType.DataRow)
            {
                expenses += double.Parse(gr.Cells[1].Text);
            }
        }
        lblLoss.Text = "";
        lblProfit.Text = "";
        // Equal totals take this branch and show a profit of zero. The expense side adds the
        // profit so its grand total equals receipts: with receipts 500 and expenses 300, expenses
        // show 300 plus a profit of 200, and both sides end at 500.
        if (receipts >= expenses)
        {
            // The custom format places group separators by the culture's group sizes and always
            // prints two decimals; zero prints as .00.
            lblGrandTotalE.Text = "<table><tr><td> Total :</td><td align='right'>" + expenses.ToString("##,##,##,###.00") + "</td></tr>" +
                                       "<tr><td> Profit :</td><td align='right'>" + (receipts - expenses).ToString("##,##,##,###.00") + "</td></tr>" +
                                       "<tr><td> Grand Total :</td><td  align='right'>" + receipts.ToString("##,##,##,###.00") + "</td></tr></table>";
            lblGrandTotalR.Text = "<table><tr><td> Total :</td><td align='right'>" + receipts.ToString("##,##,##,###.00") + "</td></tr>"+

                                        "<tr><td>&nbsp;</td><td>&nbsp;</td></tr>"+
                                        "<tr><td> Grand Total :</td><td  align='right'>" + receipts.ToString("##,##,##,###.00") + "</td></tr></table>"; 

        }
        else if (receipts < expenses)
        {
            // The loss is added on the receipts side, so both grand totals equal expenses.
            lblGrandTotalR.Text = "<table><tr><td> Total :</td><td align='right'>" + receipts.ToString("##,##,##,###.00") + "</td></tr>" +
                                       "<tr><td> Loss :</td><td  align='right'>" + (-receipts + expenses).ToString("##,##,##,###.00") + "</td></tr>" +                                       
                                       "<tr><td> Grand Total :</td><td  align='right'>" + expenses.ToString("##,##,##,###.00") + "</td></tr></table>";
            lblGrandTotalE.Text = "<table><tr><td> Total :</td><td align='right'>" + expenses.ToString("##,##,##,###.00") + "</td></tr>" +

                                      "<tr><td>&nbsp;</td><td>&nbsp;</td></tr>" +
                                        "<tr><td> Grand Total :</td><td  align='right'>" + expenses.ToString("##,##,##,###.00") + "</td></tr></table>"; 
        }
    }

  
}
