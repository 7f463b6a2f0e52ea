using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NsCAPDAL;


public partial class Accounts_BankDeposits : System.Web.UI.Page
{
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            string msg = null;

            switch (HidepageMode.Value)
            {
                case "D":
                    return;

                case "I":

                    string PaymentMode = rbcash.Checked ? rbcash.Text : rbdd.Checked ? rbdd.Text : rbcheque.Text;

                    dal.FillCbAllBranches(ddlAccNos, int.Parse(ddlAccNos.SelectedValue), PaymentMode, DateTime.Parse(txtDDate.Value), decimal.Parse(txtamount.Text), decimal.Parse(HidBalance.Value), General.ToProperCase(txtNarration.Text), char.Parse("I"), hdnchkslNos.Value);

                    break;
            }

            lblmsg.Text = dal.message;
            txtamount.Text = "";
            rbcash.Checked = true;
            ddlAccNos.SelectedValue = "0";
            txtNarration.Text = "";
            sds.SelectCommand = "select DDorChequeNo, amount, DDorChequeDate, slno from tblAccReceipts where PaymentMethod not in ('CA','SC') and Bankid=2 and SLNo not in (select isnull(recid,0) from tblBankDeposits)";
            updGrid.Update();
        }
        catch (Exception ex)
        {
            lblmsg.Text = "<p style='color:Red;font-weight:bold'>" + ex.Message + "</p>";
        }
    }     

    protected void gvChOrDD_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvChOrDD.PageIndex = e.NewPageIndex;
        gvChOrDD.DataBind();
    }
}
