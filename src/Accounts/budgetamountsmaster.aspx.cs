/*
 * Serves a page for entering yearly budget amounts per department through Ajax calls. Page_Load
 * registers the class for Ajax and fills the year drop-down, whose change handler runs the page
 * script _showBudgetDetails. ShowBudgetDetails returns an HTML table of departments with editable
 * amount boxes and a Save button. Saving sends parallel arrays of department ids and amounts to
 * SaveBudgetDetails, which packs them into a DataTable and hands it to CAPStoresDAL together with
 * the year.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Ajax;
using NsCAPDAL;
public partial class Accounts_budgetamountsmaster : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration sits outside the IsPostBack check, so it runs on every request.
        Utility.RegisterTypeForAjax(typeof(Accounts_budgetamountsmaster));
        if (!IsPostBack)
        {
            HtmlGenericControl control = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (control != null)
                control.Attributes.Add("onload", "_onBodyLoad()");

            int year = General.ConvertUTCTimeToIndianTime().Year;
            ddlYear.Items.Add(new ListItem("-Select Year-", "0"));
            // Adds the current year and the five years before it, newest first, after a
            // placeholder whose value is 0.
            for (int i = 0; i <= 5; i++)
            {
                ddlYear.Items.Add(new ListItem(year.ToString(), year.ToString()));
                year--;
            }
            ddlYear.Attributes.Add("onchange", "_showBudgetDetails(this)");
        }
    }

    [AjaxMethod]
    public string ShowBudgetDetails(string year)
    {
        StringBuilder strHTML = new StringBuilder();        
        CAPStoresDAL objBudget = new  CAPStoresDAL();        
        DataTable dtDepartments = objBudget.GetBudgetDetails(year);
        
        strHTML.Append("<table width='85%' class='popupTable' cellspacing='0' align='center' id='tblBudgetDetails'>");                                
        strHTML.Append("<tr class='gvHeaderStyle' align='left'>");
        strHTML.Append("<td nowrap='nowrap'>Sl. No.</td>");        
        strHTML.Append("<td>Department</td>");
        strHTML.Append("<td align='center'>Amount</td>");
        strHTML.Append("</tr>");
            
        // The serial number in the first column counts from 1 and rises only for rows actually
        // written.
        int count = 1;
        if (dtDepartments.Rows.Count > 0)
        {
            foreach (DataRow row in dtDepartments.Rows)
            {
                // The row's name attribute carries the DepartmentId that belongs with the amount
                // box in that row.
                strHTML.Append("<tr align='left' name='"+row["DepartmentId"].ToString()+"'>");
                strHTML.Append("<td>");
                strHTML.Append(count.ToString());
                strHTML.Append("</td>");
                strHTML.Append("<td>");
                strHTML.Append(row["DepartmentName"].ToString());
                strHTML.Append("</td>");
                strHTML.Append("<td align='center'>");
                // The text box starts out holding the stored Amount for that department and year.
                strHTML.Append("<input type='text' onfocus=\"selectContent(this)\" onkeypress='validate(event);' onblur='validateEmpty(this)'  value='" + row["Amount"].ToString() +"' style='text-align:right;width:50%'/>");
                strHTML.Append("</td>");                
                strHTML.Append("</tr>");
                count++;
            }
        }        
        else
        {
            // With no rows the table gets one message cell spanning all three columns, and the
            // Save button is still appended after it.
            strHTML.Append("<tr>");
            strHTML.Append("<td align='center' colspan='3' height='30'>");
            strHTML.Append("Sorry! No data found.");
            strHTML.Append("</td>");
            strHTML.Append("</tr>");
        }

        strHTML.Append("</table><br>");
        strHTML.Append("&nbsp;<input type='button' value='Save' class='buttonStyle' onclick='_onSaveClick()'/><br>");
        return strHTML.ToString();
    }

    [AjaxMethod]
    public string SaveBudgetDetails(string[] strDeptIds, string[] strAmounts,string year)
    {
        // Id and DeptId are Int16 columns, so each string id is converted when it is assigned; a
        // value that is not numeric or lies outside the Int16 range throws at that point.
        DataTable dt = new DataTable();
        dt.Columns.Add("Id", Type.GetType("System.Int16"));
        dt.Columns.Add("DeptId", Type.GetType("System.Int16"));
        dt.Columns.Add("Amount", Type.GetType("System.Double"));
        dt.Columns.Add("BudYear", Type.GetType("System.String"));

        int i = 1;
        // The two arrays are parallel: index j pairs a department id with its amount, so
        // strAmounts must hold at least as many entries as strDeptIds. Id is a 1-based sequence
        // number.
        for (int j = 0; j < strDeptIds.Length; j++)
        {
            DataRow row = dt.NewRow();
            row["Id"] = i;
            row["DeptId"] = strDeptIds[j];
            row["Amount"] = strAmounts[j];
            row["BudYear"] =year;
            dt.Rows.Add(row);
            i++;
        }

        CAPStoresDAL objBudget = new CAPStoresDAL();
        // Whatever string the DAL returns goes straight back to the page.
        return objBudget.SaveBudgetDetails(year, dt);
    }
}
