/*
 * Shows the stored cash-on-hand amount and date as an HTML fragment for browser script, and saves
 * a new amount and date. Page_Load registers the page class with the Ajax library so the browser
 * can call the two [AjaxMethod] members. When no record exists, ShowCashOnHand returns editable
 * inputs and a Save button wired to onCashSaveClick. SaveCashonHand converts the date and passes
 * both values to the data layer.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Ajax;
using System.Data;

using NsCAPDAL;

public partial class Accounts_cashonhand : System.Web.UI.Page
{
    #region ========================== PAGE EVENTS ==========================
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers this page type with the Ajax library so the [AjaxMethod] members below can be
        // called from browser script.
        Utility.RegisterTypeForAjax(typeof(Accounts_cashonhand));
    }
    #endregion

    #region ========================== AJAX METHODS ==========================
    [AjaxMethod]
    public string ShowCashOnHand()
    {
        StringBuilder strHTML = new StringBuilder();

        CAPEmpDAL objEmpDAL = new CAPEmpDAL();
        DataTable dtCashOnHand = objEmpDAL.GetCashOnHand();

        // A null table is reported as a database error, while an empty table means no cash-on-hand
        // has been recorded yet.
        if (dtCashOnHand != null)
        {
            strHTML.Append("<table width='80%' cellpadding='2' cellspacing='0' class='popupTable'>");
            strHTML.Append("<tr><td style='width:25%' align='right'>Cash on Hand</td>");
            strHTML.Append("<td align='left' nowrap='nowrap'>");

            // With no row the inputs stay editable. Otherwise only the first row is shown and both
            // inputs are disabled with no Save button, so once a value exists this page offers no
            // way to enter another.
            if (dtCashOnHand.Rows.Count == 0)
            {
                strHTML.Append("<input type='text' id='txtamount' onkeypress='validate(event)' style='text-align:right'/>&nbsp;");
                strHTML.Append("<input type='text' id='txtdate' class='datePicker'/>&nbsp;");
                strHTML.Append("<input type='button' value='Save' class='buttonStyle' onclick='onCashSaveClick()'/>");
            }
            else
            {
                strHTML.Append("<input type='text' id='txtamount' value='" + dtCashOnHand.Rows[0]["cashonhand"].ToString() + "' style='text-align:right' disabled='disabled'/>&nbsp;");
                strHTML.Append("<input type='text' id='txtdate' value='" + dtCashOnHand.Rows[0]["cashondate"].ToString() + "' disabled='disabled'/>");
            }
            strHTML.Append("</td>");
            strHTML.Append("</tr>");
            strHTML.Append("</table>");
        }
        else
        {
            strHTML.Append("<span class='style24'>Sorry database error </span>");
        }
        return strHTML.ToString();
    }

    [AjaxMethod]
    public string SaveCashonHand(int amount,string ondate)
    {
        CAPEmpDAL objEmpDAL = new CAPEmpDAL();
        // The incoming date string goes through General.DateConversion before storage, and the
        // string InsertCashOnHand returns goes straight back to the caller.
        ondate = General.DateConversion(ondate);
        return objEmpDAL.InsertCashOnHand(amount,ondate);
    }
    #endregion
}
