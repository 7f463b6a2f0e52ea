/*
 * Lists, edits, deletes and prints account transactions through AJAX calls backed by CAPAdminDAL.
 * ShowTransactions renders receipts ("R") or expenditures ("E") as an HTML table. Hidden cells in
 * that table hold the serial, reference and bank fields that the client posts back to the update
 * and delete methods. The receipt methods decode a RefNo of one table letter, a student id and an
 * optional "_" suffix into a table name or a fine id. The expenditure methods read a type letter
 * followed by a pay id. The receipt calls and expenditure delete require a positive session UserId
 * and return "SE" otherwise.
 */
using System.Data;
using System.Text;
using System.Web.UI.HtmlControls;
using Ajax;
using NsCAPDAL;
using System;
using System.Web.UI;
using System.Web;

public partial class Accounts_transactions : System.Web.UI.Page
{
    /// <summary>
    /// Each method assigns a new instance before use, so no state carries between calls.
    /// </summary>
    CAPAdminDAL objAdmin;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Accounts_transactions));
        // AjaxGeneral is registered as well, so the page's script can also call shared helpers
        // from that type.
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        if (!IsPostBack)
        {
            HtmlGenericControl body = (HtmlGenericControl)Master.FindControl("MasterBody");
            if (body != null)
                body.Attributes.Add("onload", "_onBodyLoad()");
            objAdmin = new CAPAdminDAL();
            // Adds a "-Select-" row with BankId 0 at index 0, so the dropdown opens with no real
            // bank chosen.
            DataTable dtBanks = objAdmin.GetBanks();
            DataRow drBank = dtBanks.NewRow();
            drBank["BankId"] = 0;
            drBank["BankName"] = "-Select-";
            dtBanks.Rows.InsertAt(drBank, 0);
            ddlBank.DataTextField = "BankName";
            ddlBank.DataValueField = "BankId";
            ddlBank.DataSource = dtBanks;
            ddlBank.DataBind();

        }
        
    }

    [AjaxMethod]
    public string ShowTransactions(string TransType, string fromDate, bool AllowEdit, bool AllowDelete, string toDate, string rollNo, string receiptNo)
    {
        StringBuilder html = new StringBuilder();
        objAdmin = new CAPAdminDAL();
        fromDate = General.DateConversion(fromDate);
        toDate = General.DateConversion(toDate);

        // Dates go through General.DateConversion before the query. A null table is shown as a
        // database error, while an empty one gives "No data found".
        DataTable dt = objAdmin.GetAccountTransactions(Convert.ToChar(TransType), fromDate, toDate, rollNo, receiptNo);

        if (dt != null)
        {
            html.Append("<div style='width:1000px;overflow-x:Scroll'>");
            html.Append("<table width='100%' class='popupTable' cellspacing='0' cellpadding='2' id='tbltransactions'>");
            int i = 1;
            html.Append("<tr class='gvHeaderStyle'><td>Sl.No</td><td align='left'>" + (TransType == "R" ? "Revenue Head" : "Expenditure Head") + "</td>");
            html.Append("<td align='left'>Receipt.No</td>");
            html.Append("<td align='left'>" + (TransType == "R" ? "Received From" : "Pay To") + "</td>");
            html.Append("<td align='right'>Amount</td><td align='left'>Trans.Mode</td>");
            html.Append("<td align='left'>Narration</td><td>Date</td><td>Edit</td><td>Delete</td>");
            if (TransType == "E")
            {
                html.Append("<td>Print</td>");
            }
            html.Append("<td style='display:none'>Id</td><td style='display:none'>RefNo</td>");
            html.Append("<td style='display:none'>Bankid</td><td style='display:none'>Branch</td>");
            html.Append("<td style='display:none'>DDNo</td><td style='display:none'>DDDate</td></tr>");

            bool bAlt = false;//alternating table row

            foreach (DataRow dr in dt.Rows)
            {
                string className = string.Empty;
                // Rows alternate: the first has no class, the second gets evenRow, and so on.
                if (bAlt == true)
                {
                    className = "class='evenRow'";
                    bAlt = false;
                }
                else
                {
                    bAlt = true;
                }
                double dAmount = Convert.ToDouble(dr["Amount"]);
                bool bHideEdit = false;
                // Receipt numbers longer than three characters that start with "COU" get dashes
                // instead of edit and delete controls. In "E" mode such rows also get no Print
                // cell.
                if(dr["ReceiptNo"].ToString().Length>3 && dr["ReceiptNo"].ToString().Substring(0,3)=="COU")
                {
                    bHideEdit = true;
                }
                html.Append("<tr id='trow" + i + "' " + className + "><td>" + i + "</td>");
                html.Append("<td align='left' name='head'>" + HttpUtility.HtmlEncode(dr["Head"].ToString()) + "</td>");
                html.Append("<td align='left' name='receiptno'>" + HttpUtility.HtmlEncode(dr["ReceiptNo"].ToString()) + "</td>");
                html.Append("<td align='left' name='transby' id='tdTrans_" + i + "'>" + HttpUtility.HtmlEncode(dr["TransBy"].ToString()) + "</td>");
                // The title keeps the raw amount for the edit form, while the cell shows it
                // formatted with "#.00".
                html.Append("<td align='right' name='amount' id='tdAmount_" + i + "' title='" + dAmount + "'>" + dAmount.ToString("#.00") + "</td>");
                html.Append("<td align='left' id='tdMode_" + i + "' name='pmode' title='" + dr["paymentmethod"].ToString() + "'>" + dr["PayMode"].ToString() + "</td>");
                html.Append("<td align='left' name='narration' id='tdNarration_" + i + "'>" + HttpUtility.HtmlEncode(dr["Narration"].ToString()) + "</td>");
                html.Append("<td align='left' name='tdate' id='tdDop_" + i + "' >" + dr["RecDate"].ToString() + "</td>");
                if (!bHideEdit)
                {
                    // AllowEdit and AllowDelete only hide the icons with display:none. The icons
                    // are emitted either way.
                    html.Append("<td align='center'><div class='editimage' onclick='_onEditClick(" + i + ",this)' style='display:" + (AllowEdit ? "block" : "none") + "'></div></td>");
                    // Delete passes SlNo and RefNo straight to the client handler. RefNo carries
                    // the type letter and ids that the delete methods parse.
                    html.Append("<td align='center'><div  class='deleteimage' style='display:" + (AllowDelete ? "block" : "none") + "' onclick=\"_onDeleteClick(" + dr["SlNo"].ToString() + ",'" + dr["RefNo"].ToString() + "')\"></div></td>");
                    if (TransType == "E")
                    {
                        html.Append("<td><span class='spanLink' onclick='onVoucherPrintClick(" + i + ")'>Print</span></td>");
                    }
                }
                else
                {
                    html.Append("<td><span title='You can edit counciling entry screen'>-</span></td>");
                    html.Append("<td><span title='You can delete counciling entry screen'>-</span></td>");
                }
                // The hidden cells keep the fields the edit form needs. The client finds them by
                // name attribute within the row.
                html.Append("<td style='display:none' name='slno' id='tdSlNo_" + i + "'>" + dr["SlNo"].ToString() + "</td>");
                html.Append("<td style='display:none' name='refno'>" + dr["RefNo"].ToString() + "</td>");
                html.Append("<td style='display:none' name='bankid'>" + dr["BankId"].ToString() + "</td>");
                html.Append("<td style='display:none' name='branch'>" + HttpUtility.HtmlEncode(dr["Branch"].ToString()) + "</td>");
                html.Append("<td style='display:none' name='ddno'>" + HttpUtility.HtmlEncode(dr["DDNo"].ToString()) + "</td>");
                html.Append("<td style='display:none' name='dddate'>" + dr["DDDate"].ToString() + "</td>");
                html.Append("</tr>");
                i = i + 1;
            }
            if (i == 1)
            {
                html.Append("<tr><td colspan='4'>No data found !</td></tr>");
            }
            html.Append("</table>");
            html.Append("</div>");
        }
        else
        {
            html.Append("<span class='style24'>Database error !</span>");
        }
        return html.ToString();
    }

    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string UpdateAccountReceipt(int SerialNo, string RefNo, string Amount, string TransDate, string Paymethod, int BankId, string DDNo, string Branch, string DDDate, string Narration, string updatereason)
    {
        int iLoginUserId = Convert.ToInt32(Session["UserId"]);
        if (iLoginUserId <= 0)
            return "SE";//Session expired
        objAdmin = new CAPAdminDAL();
        TransDate = General.DateConversion(TransDate);
        if (DDDate != "")
        {
            DDDate = General.DateConversion(DDDate);
        }
        // RefNo is decoded as a letter, a student id and an optional "_" part. "L42_3" gives table
        // "L3" for student 42, and "L42" gives "L1". "F42_2" gives fine id 2, and "F42" gives 1.
        // Any other letter is the table name alone, with fine id 0. A non-numeric id throws.
        string strTableName = RefNo.Substring(0, 1);
        int iFineId = 0;
        int iStudentId = 0;
        string strRefNo = RefNo.Substring(1);
        string[] arrRefNos = strRefNo.Split('_');
        iStudentId = int.Parse(arrRefNos[0]);
        if (strTableName == "L")
        {
            strTableName += arrRefNos.Length > 1 ? arrRefNos[1] : "1";
        }
        else if (strTableName == "F")
        {
            iFineId = arrRefNos.Length > 1 ? int.Parse(arrRefNos[1]) : 1;//Attendance Fine is 1
        }
        // Amount is parsed with double.Parse in the current culture, and bad text throws before
        // the DAL is reached.
        return objAdmin.UpdateAccountReceipt(SerialNo, iStudentId, double.Parse(Amount), TransDate, Paymethod, BankId, DDNo, Branch, DDDate, Narration, iFineId, strTableName, iLoginUserId, updatereason);
    }

    [AjaxMethod]
    public string UpdateAccountExpenditure(int SerialNo, string RefNo, string Amount, string TransDate, string Paymethod, int BankId, string DDNo, string Branch, string DDDate, string Narration)
    {
        objAdmin = new CAPAdminDAL();
        TransDate = General.DateConversion(TransDate);
        if (DDDate != "")
        {
            DDDate = General.DateConversion(DDDate);
        }
        // For expenditures, RefNo is a type letter followed by a numeric pay id. For example,
        // "E15" gives 'E' and 15.
        char TransType = Convert.ToChar(RefNo.Substring(0, 1));
        int payid = int.Parse(RefNo.Substring(1));
        return objAdmin.UpdateAccountExpenditure(SerialNo, double.Parse(Amount), TransDate, Paymethod, BankId, DDNo, Branch, DDDate, Narration, TransType, payid);
    }

    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string DeleteAccountReceipt(int SerialNo, string RefNo, string deletereason)
    {
        int loginUserId = Convert.ToInt32(Session["UserId"]);
        if (loginUserId > 0)
        {
            // Decodes RefNo exactly as UpdateAccountReceipt does, with the same L and F rules and
            // the same defaults of "1" and fine id 1.
            string strTableName = RefNo.Substring(0, 1);
            int iFineId = 0;
            int iStudentId = 0;
            string strRefNo = RefNo.Substring(1);
            string[] arrRefNos = strRefNo.Split('_');
            iStudentId = int.Parse(arrRefNos[0]);

            if (strTableName == "L")
            {
                if (arrRefNos.Length > 1)
                    strTableName += arrRefNos[1];
                else
                    strTableName += "1";
            }
            else if (strTableName == "F")
            {
                if (arrRefNos.Length > 1)
                    iFineId = int.Parse(arrRefNos[1]);
                else
                    iFineId = 1;//Attendance Fine is 1
            }
            objAdmin = new CAPAdminDAL();
            return objAdmin.DeleteAccountReceipt(SerialNo, strTableName, iStudentId, iFineId, loginUserId, deletereason);
        }
        else
        {
            return "SE";//Session expired
        }
    }

    [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    public string DeleteAccountExpenditure(int SerialNo, string RefNo)
    {
        int loginUserId = Convert.ToInt32(Session["UserId"]);
        if (loginUserId <= 0)
            return "SE";//Session expired
        // Same letter-plus-pay-id decoding as UpdateAccountExpenditure, done only after the
        // session check passes.
        char TransType = Convert.ToChar(RefNo.Substring(0, 1));
        int payid = int.Parse(RefNo.Substring(1));
        objAdmin = new CAPAdminDAL();
        return objAdmin.DeleteAccountExpenditure(SerialNo, payid, TransType, loginUserId);

    }

    [AjaxMethod]
    public string VoucherPrint(int slNo,string dop,string paidTo,string narration,double amount,string payMethod,string voucherno)
    {
        General gn = new General();

        return gn.VoucherOnWhitePaper(slNo, dop, paidTo, narration, amount, payMethod,voucherno);
        
    }

}
