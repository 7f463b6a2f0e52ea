/*
 * Records bank deposits into one of the college accounts, either as one cash amount or as one row
 * per ticked cheque or DD in a grid. On first load the date box is filled with today's Indian
 * date, and on submit that date is reformatted. Every insert result is collected. If any result is
 * non-empty it is shown and the form is left as it is; otherwise the form is cleared and the grid
 * is rebound.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public partial class Accounts_BankDeposits : System.Web.UI.Page
{
    private NsCAPDAL.CAPStoresDAL dal = new NsCAPDAL.CAPStoresDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        lblmsg.Text = "";
        if (!IsPostBack)
        {
            ddlAccNos.DataTextField = "AccNo";
            ddlAccNos.DataValueField = "AccNo";
            dal.FillDropDown("select AccNo, AccNo from tblBankAccounts", ddlAccNos);
            txtDDate.Value = General.ConvertUTCTimeToIndianTime().ToString("dd/MM/yyyy");
        }
        // Set on every load so the client script that switches between the cash and cheque rows
        // survives postbacks.
        rbcash.Attributes.Add("onclick", "document.getElementById('trCA').style.display='block'; document.getElementById('trCHDD').style.display='none'; ResizeIFrame(); ");
        rbcheque.Attributes.Add("onclick", "document.getElementById('trCHDD').style.display='block'; document.getElementById('trCA').style.display='none'; ResizeIFrame(); ");
    }
    private static string SqlText(string value)
    {
        // Doubles single quotes so a value can sit inside a quoted SQL literal; null becomes an
        // empty string.
        return (value == null) ? "" : value.Replace("'", "''");
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        lblmsg.Text = "";
        string res = "";
        string SqlStr = "";
        bool deposit = false;
        string DepositDate;
        if (rbcash.Checked)
        {
            DepositDate = txtDDate.Value;
            // Turns dd/MM/yyyy into month-day-year with leading zeros trimmed, so 07/09/yyyy
            // becomes 9-7-yyyy; shorter input makes Substring throw.
            DepositDate = (DepositDate.Substring(3, 2)).TrimStart(new Char[] { '0' }) + "-" + (DepositDate.Substring(0, 2)).TrimStart(new Char[] { '0' }) + "-" + DepositDate.Substring(6);

            SqlStr = "insert into tblBankDeposits(accno, amount, mode, ddate, narration) values('" + SqlText(ddlAccNos.SelectedValue) + "', '" + SqlText(txtamount.Text) + "', 'CA', '" + SqlText(DepositDate) + "', '" + SqlText(txtNarration.Text) + "')";
            res = dal.SqlCommandExecution2(System.Data.CommandType.Text, SqlStr);
            deposit = true;
        }
        else
        {
            foreach (GridViewRow g in gvChOrDD.Rows)
            {
                if (g.RowType == DataControlRowType.DataRow)
                {
                    // The checkbox tooltip holds the received-cheque id that is stored as recid.
                    CheckBox c = (CheckBox)g.Cells[0].Controls[1];
                    if (c != null && c.Checked)
                    {
                        DepositDate = txtDDate.Value;
                        DepositDate = (DepositDate.Substring(3, 2)).TrimStart(new Char[] { '0' }) + "-" + (DepositDate.Substring(0, 2)).TrimStart(new Char[] { '0' }) + "-" + DepositDate.Substring(6);
                        // insert transaction
                        string amount = decimal.Parse(g.Cells[2].Text.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                        // The amount and id are parsed and printed again with the invariant
                        // culture, so only numbers reach the unquoted SQL values; a malformed cell
                        // throws a FormatException.
                        string recId = long.Parse(c.ToolTip.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                        // Mode is CH when the cheque button is on, otherwise DD.
                        SqlStr = "insert into tblBankDeposits(accno, amount, mode, ddate, narration, recid) values('" + SqlText(ddlAccNos.SelectedValue) + "', " + amount + ",  '" + ((rbcheque.Checked) ? "CH" : "DD") + "', '" + SqlText(DepositDate) + "', '" + SqlText(txtNarration.Text) + "', " + recId + ")";
                        deposit = true;
                        // Results are appended, so a failing row's message does not stop later
                        // rows from being inserted.
                        res += dal.SqlCommandExecution2(System.Data.CommandType.Text, SqlStr);

                    }
                }
            }
        }
        // final depoit checking   and rebind
        if (res != "")
        {
            lblmsg.Text = res;
            return;
        }
        else
        {
            // deposit stays false only when the cheque branch found no ticked row.
            if (deposit)
                lblmsg.Text = "Deposit Successfully Entered";
            else
                lblmsg.Text = "No cheques selected";
            txtamount.Text = "";
            txtNarration.Text = "";
            gvChOrDD.DataBind();
            // Resets the form to cash mode for the next entry.
            rbcash.Checked = true;

        }
    }
    protected void gvChOrDD_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        gvChOrDD.PageIndex = e.NewPageIndex;
    }
}
