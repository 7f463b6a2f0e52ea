/*
 * Serves a bill-clearing page. On load it fills the department and bank selectors, and client
 * script then calls the Ajax methods. getBills asks the data layer for uncleared bills of one type
 * and returns an HTML table. In that table the checkbox, hidden id and balance cells carry a
 * row-index suffix, and a hidden field holds the row count, so script can walk rows 0 to count
 * minus one. bilClear and bilClear2 pass the chosen bills and payment details to the data layer
 * and return its text reply unchanged. All three share the empdal instance.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Configuration;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;
using System.Security.Cryptography;
using NsCAPDAL;
using Ajax;
using AmountInWords;
public class billclearing : System.Web.UI.Page
{
    protected DropDownList ddlDepartment;
    protected HtmlSelect drpBank;

    /// <summary>
    /// Data-layer object used by getBills, bilClear and bilClear2.
    /// </summary>
    CAPEmpDAL empdal = new CAPEmpDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        CAPAdminDAL adminDal = new CAPAdminDAL();
        adminDal.FillDepartments(ddlDepartment);
        // Forces the first department entry's value to 0, which is what getBills receives as
        // deptId when that entry is selected.
        ddlDepartment.Items[0].Value = "0";
        HtmlGenericControl MasterBody = (HtmlGenericControl)Master.FindControl("MasterBody");
        // Runs the client IntlzCntrls function once the master page body has loaded.
        MasterBody.Attributes.Add("onload", "IntlzCntrls()");
        // Exposes this class's AjaxMethod members to client script.
        Utility.RegisterTypeForAjax(typeof(billclearing));
        adminDal.Dispose();

        CAPStoresDAL objSDal = new CAPStoresDAL();
        drpBank.DataTextField = "BankName";
        drpBank.DataValueField = "AccNo";
        drpBank.DataSource = objSDal.GetCollegeBanks();
        drpBank.DataBind();
        // Added after DataBind, so the Select Bank placeholder with value -1 sits at the end of
        // the list rather than the top.
        drpBank.Items.Add(new ListItem("Select Bank", "-1"));
        objSDal.Dispose();
    }
    [AjaxMethod]
    public string getBills(string billtype, int deptId, bool AllowNew)
    {
        StringBuilder strBills = new StringBuilder();
        if (billtype == "S")
        {
            // For type S the department sent by the client is ignored, and the admin department
            // from General is used instead.
            deptId = General.GetAdminDepartmentId();
        }

        // char.Parse needs a string of exactly one character; anything else throws before the
        // query runs.
        DataTable dtBills = empdal.GetUnClearedBills(char.Parse(billtype), deptId);
        if (dtBills != null)
        {
            if (dtBills.Rows.Count > 0)
            {
                string ct = "<th>select</th><th style='width:25%;display:none'>ReceiptId</th><th style='width:25%'>Bill Number</th><th style='width:15%'>Expenditure Name</th><th style='width:15%'>VehicleNo</th><th style='width:15%'>Bill Date</th><th style='width:15%'>BilledBy</th>";
                // Non-T types show PO Number and Bill Number columns; type T keeps the
                // expenditure, vehicle, date and billed-by columns.
                if (billtype != "T")
                    ct = "<th>select</th><th style='width:25%;display:none'>ReceiptId</th><th style='width:25%'>PO Number</th><th style='width:25%'>Bill Number</th>";
                strBills.Append("<table cellpadding='2' cellspacing='0' class='popupTable' width='85%'><tr class='gvHeaderStyle' align='left'>" + ct + "<th style='width:20%'>Amount</th><th style='width:20%'>Misc Charges</th><th style='width:20%'>Amount Paid</th><th style='width:20%'>Balance</th><th style='width:10%; display:none;'>SupplierId</th><th>Supplier Name</th></tr>");
                int rcount = 0;
                string row;
                foreach (DataRow dr in dtBills.Rows)
                {
                    row = "";
                    if (billtype != "T")
                    {
                        // The PO number is a link whose click passes the row ID and POId to the
                        // client OnSpnLinkClk function.
                        row = "<td><input type='checkbox' id='chk" + rcount.ToString() + "' /></td><td style='display:none' id='rid" + rcount.ToString() + "'>" + dr["ID"].ToString() + "</td><td><span class='spanLink' onclick=\"OnSpnLinkClk('" + dr["ID"].ToString() + "','" + dr["POId"].ToString() + "')\">" + dr["PONumber"].ToString() + "</span></td>";
                        strBills.Append("<tr align='left' id='row" + rcount.ToString() + "'>" + row);
                        // Amounts get .00 appended to their text, so a value of 1500 shows as
                        // 1500.00; the balance goes in an editable text box with the same suffix.
                        strBills.Append("<td>" + dr["BillNo"].ToString() + "</td><td align='right'>" + dr["Amount"].ToString() + ".00</td><td align='right'>" + dr["MiscCharges"].ToString() + ".00</td><td align='right'>" + dr["AmountPaid"].ToString() + ".00</td><td align='right'><input text-align='right' type='text' value='" + dr["Balance"].ToString() + ".00' id='txtBalance" + rcount.ToString() + "' /></td><td style='display:none' id='supid" + rcount.ToString() + "'>" + dr["SupplierId"].ToString() + "</td><td>" + dr["SupplierName"].ToString() + "</td></tr>");

                    }
                    else
                    {
 strBills.Append("<tr align='left' id='row" + rcount.ToString() + "'><td><input type='checkbox' id='chk" + rcount.ToString() + "' /></td><td  style='display:none'  id='rid" + rcount.ToString() + "'>" + dr["SerialNo"].ToString() + "</td><td id='bno" + rcount.ToString() + "'>" + dr["BillNo"].ToString() + "</td><td>" + dr["ExpenditureName"].ToString() + "</td><td>" + dr["VehicleNo"].ToString() + "</td>");   
 strBills.Append("<td>" + dr["BillDate"].ToString() + "</td><td>" + dr["BilledBy"].ToString() + "</td><td align='right'>" + dr["Amount"].ToString() + ".00</td><td align='right'>" + dr["MiscCharges"].ToString() + ".00</td><td align='right'>" + dr["AmountPaid"].ToString() + ".00</td><td align='right'><input text-align='right' type='text' value='" + dr["Balance"].ToString() + ".00' id='txtBalance" + rcount.ToString() + "' /></td><td style='display:none' id='supid" + rcount.ToString() + "'>" + rcount.ToString() + "</td><td>" + dr["SupplierName"].ToString() + "</td></tr>");
     
                    }
                    rcount = rcount + 1;
                }
                // hdnRowCount holds the number of rows written; for example, 3 bills give ids chk0
                // to chk2 and a value of 3.
                strBills.Append("</table><input type='hidden' id='hdnRowCount' name='hdnRowCount' value='" + rcount.ToString() + "' />");

            }
            else
            {
                // The inline script hides the trsubmit element when there are no bills to clear.
                strBills.Append("<span class='subMainHead'>No Bills Pending</span> <script> document.getElementById('trsubmit').style.display='none';</script>");
            }
        }
        else
        {
            // A null table from the data layer is reported as an error, which is kept apart from
            // an empty result.
            strBills.Append("<p style='color:Red'>Error occured while getting data</p>");
        }

        return strBills.ToString();

    }
    [AjaxMethod]
    public string bilClear(string bilTyp, int Id, string billNo)
    {
        // bilTyp must be a single character for char.Parse; the reply text from the data layer is
        // returned as is.
        return empdal.BillClearing(char.Parse(bilTyp), Id);
    }
    [AjaxMethod]
    public string bilClear2(string BillType,string data,string PayMethod,string BankId,string DDNo,string Branch,string DDDate)
    {
        // The demand draft date is converted by General.DateConversion before it reaches the data
        // layer.
        DDDate = General.DateConversion(DDDate);
        return empdal.BillClearing2(BillType, data, PayMethod, BankId, DDNo, Branch, DDDate);
    }
}
