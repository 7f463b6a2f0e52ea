/*
 * Records a withdrawal from a bank account by inserting one row into tblBankWithdrawls from the
 * page's form fields. On the first load, Page_Load fills the account list and sets the date to
 * today in Indian time. On every load, it wires the radio buttons that show or hide the cheque/DD
 * row. btnSubmit_Click reorders the date, quotes each value with SqlText, runs the insert and
 * shows the data layer's message. An empty result means success, and the entry fields are then
 * cleared.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Accounts_BankWithdrawls : System.Web.UI.Page
{
    private NsCAPDAL.CAPStoresDAL dal = new NsCAPDAL.CAPStoresDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        lblmsg.Text = "";
        // The list is filled only on the first load, so the chosen account survives postbacks.
        if (!IsPostBack)
        {
            ddlAccNos.DataTextField = "AccNo";
            ddlAccNos.DataValueField = "AccNo";
            dal.FillDropDown("select AccNo, AccNo from tblBankAccounts", ddlAccNos);
            txtDDate.Value = General.ConvertUTCTimeToIndianTime().ToString("dd-MM-yyyy");
        }
        // These client handlers are added on every request; cash hides the trCHDD row and cheque
        // shows it.
        rbcash.Attributes.Add("onclick", "document.getElementById(\"trCHDD\").style.display=\"none\";");
        rbcheque.Attributes.Add("onclick", "document.getElementById(\"trCHDD\").style.display=\"block\";");
    }
    private static string SqlText(string value)
    {
        // Doubles single quotes so values can sit inside quoted SQL literals; null becomes an
        // empty string.
        return (value == null) ? "" : value.Replace("'", "''");
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        string res = "";
        string SqlStr = "";
        string WithDrawDate;
        if (rbcash.Checked)
        {
            WithDrawDate = txtDDate.Value;
            // Turns dd-MM-yyyy into M-d-yyyy with leading zeros trimmed, for example "07-09-yyyy"
            // becomes "9-7-yyyy"; a value shorter than six characters makes Substring throw.
            WithDrawDate = (WithDrawDate.Substring(3, 2)).TrimStart(new Char[] { '0' }) + "-" + (WithDrawDate.Substring(0, 2)).TrimStart(new Char[] { '0' }) + "-" + WithDrawDate.Substring(6); ;
            SqlStr = "insert into tblBankWithdrawls(accno, amount, mode, wdate, narration) values('" + SqlText(ddlAccNos.SelectedValue) + "', '" + SqlText(txtamount.Text) + "', 'CA', '" + SqlText(WithDrawDate) + "', '" + SqlText(txtNarration.Text) + "')";
            res = dal.SqlCommandExecution2(System.Data.CommandType.Text, SqlStr);
        }
        else
        {
            WithDrawDate = txtDDate.Value;
            WithDrawDate = (WithDrawDate.Substring(3, 2)).TrimStart(new Char[] { '0' }) + "-" + (WithDrawDate.Substring(0, 2)).TrimStart(new Char[] { '0' }) + "-" + WithDrawDate.Substring(6); ;
            // The mode is CH when cheque is checked and DD otherwise; only this branch stores a
            // cheque number.
            SqlStr = "insert into tblBankWithdrawls(accno, amount, mode, wdate, narration, chequeno) values('" + SqlText(ddlAccNos.SelectedValue) + "', '" + SqlText(txtamount.Text) + "', '" + ((rbcheque.Checked) ? "CH" : "DD") + "', '" + SqlText(WithDrawDate) + "', '" + SqlText(txtNarration.Text) + "', '" + SqlText(txtChDD.Text) + "')";
            res = dal.SqlCommandExecution2(System.Data.CommandType.Text, SqlStr);
        }
        // A non-empty result is shown as the message, and the inputs are left unchanged.
        if (res != "")
        {
            lblmsg.Text = res;
            return;
        }
        else
        {
            // The account and date are kept after success, while the amount, cheque number and
            // narration are cleared.
            lblmsg.Text = "Withdrawl successfully entered";
            txtamount.Text = "";
            txtChDD.Text = "";
            txtNarration.Text = "";
        }
        
    }

}
