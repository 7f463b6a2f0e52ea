/*
 * Records an account transaction from the browser: savJournal is exposed to client script, and a
 * DAL call stores the entry and returns its string result.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;
using Ajax;
using System.Web.UI.HtmlControls;

public partial class journal : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(journal));
        HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
        MasterBody.Attributes.Add("onload", "getSpanTxt()");
    }
    [Ajax.AjaxMethod]
    public string savJournal(string transType, string TransName, string TransDate, int Amount, string Narration)
    {
        CAPEmpDAL cdal = new CAPEmpDAL();
        // Char.Parse throws unless transType is exactly one character, and the date is converted
        // before the insert.
        return cdal.InsertAccountTransaction(Char.Parse(transType), TransName, General.DateConversion(TransDate), Amount, Narration); 
    }
}
