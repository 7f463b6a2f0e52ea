/*
 * Serves a bank-account admin page. On first load it fills the bank dropdown, and its Ajax methods
 * build the account list as an HTML string, save an account, or delete one through the data layer.
 * Page_Load registers the class with the Ajax utility so the browser can call the AjaxMethod
 * members. Each of those calls creates its own CAPEmpDAL in objEmp. ShowBankAccounts shows or
 * hides the New, edit and delete controls according to flags passed in by the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NsCAPDAL;

public class Accounts_BankAccounts : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Reassigned at the start of every Ajax method, so no data-layer state is carried from one
    /// call to the next.
    /// </summary>
    private CAPEmpDAL objEmp;
    protected HtmlTable t1;
    protected DropDownList ddlbank;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the Ajax methods stay callable after a
        // postback.
        Ajax.Utility.RegisterTypeForAjax(typeof(Accounts_BankAccounts));
        if (!IsPostBack)
        {
            CAPAdminDAL objAdmin = new CAPAdminDAL();
            try
            {
                ddlbank.DataTextField = "bankname";
                ddlbank.DataValueField = "bankid";
                ddlbank.DataSource = objAdmin.GetBanks();
                ddlbank.DataBind();
                // The placeholder is inserted after DataBind because binding replaces the item
                // list. Its value "0" sits apart from the real bank ids.
                ddlbank.Items.Insert(0, new ListItem("-Select Bank-", "0"));
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Get Bank Accounts table
    /// </summary>
    /// <param name="allownew"></param>
    /// <param name="allowedit"></param>
    /// <param name="allowdelete"></param>
    /// <returns></returns>
    [Ajax.AjaxMethod]
    public string ShowBankAccounts(bool allownew, bool allowedit, bool allowdelete)
    {
        StringBuilder sbAccounts = new StringBuilder();
        objEmp = new CAPEmpDAL();
        DataTable dtAccounts = objEmp.GetBankAccounts();
        // A null table yields an empty string. With allownew set and zero rows, only the New
        // Account button is returned and no table is built.
        if (dtAccounts != null)
        {
            if (allownew)
            {
                sbAccounts.Append("<table width='90%' cellpadding='2' cellspacing='0'>");
                sbAccounts.Append("<tr><td align='left'><input type='button' class='newbuttonStyle' onclick='onNewAccountClick()' value='New Account'/></td></tr>");
                sbAccounts.Append("</table>");
            }
            if (dtAccounts.Rows.Count > 0)
            {
                sbAccounts.Append("<table width='90%' class='popupTable' cellpadding='2' cellspacing='0' id='tblaccounts'>");
                sbAccounts.Append("<tr class='gvHeaderStyle'>");
                sbAccounts.Append("<td>Sl.No</td>");
                sbAccounts.Append("<td align='left'>Acc.No</td>");
                sbAccounts.Append("<td align='left'>Acc.Holder</td>");
                sbAccounts.Append("<td align='left'>Bank</td>");
                sbAccounts.Append("<td align='left'>Branch</td>");
                sbAccounts.Append("<td align='left'>City</td>");
                sbAccounts.Append("<td align='right'>Current Balance</td>");
                sbAccounts.Append("<td></td>");
                sbAccounts.Append("<td></td>");
                sbAccounts.Append("</tr>");

                // Numbering counts rendered rows from 1 and is unrelated to any stored id.
                int slNo = 1;
                foreach (DataRow row in dtAccounts.Rows)
                {
                    sbAccounts.Append("<tr>");
                    sbAccounts.Append("<td>" + slNo + "</td>");
                    // Opening balance, opening date and bank id are not shown as columns. They
                    // ride in the cells' name attributes so the row carries them alongside the
                    // visible text.
                    sbAccounts.Append("<td align='left' name='" + HtmlText(row["opbalance"]) + "'>" + HtmlText(row["accno"]) + "</td>");
                    sbAccounts.Append("<td align='left' name='" + HtmlText(row["openingdate"]) + "'>" + HtmlText(row["accholdername"]) + "</td>");
                    sbAccounts.Append("<td name='" + HtmlText(row["bankid"]) + "' align='left'>" + HtmlText(row["bankname"]) + "</td>");
                    sbAccounts.Append("<td align='left'>" + HtmlText(row["branch"]) + "</td>");
                    sbAccounts.Append("<td align='left'>" + HtmlText(row["city"]) + "</td>");
                    sbAccounts.Append("<td align='right'>" + HtmlText(row["currentbalance"]) + "</td>");
                    // Both action cells are always written, even when empty, so every row keeps
                    // the same column count as the header.
                    sbAccounts.Append("<td>");
                    if (allowedit)
                    {
                        sbAccounts.Append("<div class='editimage' title='edit' onclick='onEditAccountClick(this)'></div>");
                    }
                    sbAccounts.Append("</td>");
                    sbAccounts.Append("<td>");
                    if (allowdelete)
                    {
                        sbAccounts.Append("<div class='deleteimage' title='delete' onclick='onDeleteAccountClick(this)'></div>");
                    }
                    sbAccounts.Append("</td>");
                    sbAccounts.Append("</tr>");
                    slNo++;
                }
                sbAccounts.Append("</table>");
            }
        }
        return sbAccounts.ToString();
    }

    /// <summary>
    /// Convert.ToString turns null or DBNull into an empty string before encoding. Single quotes
    /// then become &amp;#39; because every attribute here is single-quoted. For example, O'Brien
    /// becomes O&amp;#39;Brien and cannot close a name='...' attribute.
    /// </summary>
    private static string HtmlText(object value)
    {
        return HttpUtility.HtmlEncode(Convert.ToString(value)).Replace("'", "&#39;");
    }

    /// <summary>
    /// Insert Update Bank Account
    /// </summary>
    /// <param name="accno"></param>
    /// <param name="accholdername"></param>
    /// <param name="bankid"></param>
    /// <param name="branch"></param>
    /// <param name="city"></param>
    /// <param name="openingbalance"></param>
    /// <param name="openingdate"></param>
    /// <param name="oldaccno"></param>
    /// <returns></returns>
    [Ajax.AjaxMethod]
    public string SaveBankAccount(string accno, string accholdername, int bankid, string branch, string city, int openingbalance, string openingdate, string oldaccno)
    {
        objEmp = new CAPEmpDAL();
        // The client's date string goes through General.DateConversion before it reaches the data
        // layer, which receives only the converted form.
        openingdate = General.DateConversion(openingdate);
        // Whatever string the data layer returns goes back unchanged to the Ajax caller.
        return objEmp.InsertUpdateBankAccount(accno, accholdername, bankid, branch, city, openingbalance, openingdate, oldaccno);
    }

    /// <summary>
    /// Delete Bank Account
    /// </summary>
    /// <param name="accno"></param>
    /// <returns></returns>
    [Ajax.AjaxMethod]
    public string DeleteAccount(string accno)
    {
        objEmp = new CAPEmpDAL();
        // The account is identified only by accno, and the data layer's result string is passed
        // straight back to the caller.
        return objEmp.DeleteBankAccount(accno);
    }
}
