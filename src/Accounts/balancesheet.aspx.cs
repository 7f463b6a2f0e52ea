/*
 * Builds a balance sheet on first load from Income, Expenditure and Liabilities in the first row
 * returned by CAPEmpDAL.GetBalanceSheet. It derives profit and loss and writes a two-sided HTML
 * table into divBalanceSheet. A null table shows a database error message instead.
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

public partial class balancesheet : System.Web.UI.Page
{
    protected HtmlGenericControl divBalanceSheet;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CAPEmpDAL objEmp = new CAPEmpDAL();
            StringBuilder strReport = new StringBuilder();
            DataTable dt = objEmp.GetBalanceSheet();
            if (dt != null)
            {
                // At least one row is assumed. Only row 0 is read, and each of the three columns
                // must parse as a double.
                DataRow dr = dt.Rows[0];
                double Income = double.Parse(dr["Income"].ToString());
                double Expenditure = double.Parse(dr["Expenditure"].ToString());
                double liabilities = double.Parse(dr["Liabilities"].ToString());
                // Profit is shown as Current Assets, and Loss is what remains after liabilities.
                // For example, Income 1000, Expenditure 400 and Liabilities 200 give Profit 600
                // and Loss 400.
                double Profit = Income - Expenditure;
                double Loss = Profit - liabilities;
                double total1 = 0;
                double total2 = 0;

                    strReport.Append("<table width='100%' class='gvStyle'>");
                    strReport.Append("<tr class='gvHeaderStyle'><td colspan='2' align='left'>Liabilities</b></td><td></td><td align='right' colspan='2'>Assets</td></tr>");
                    strReport.Append("<tr><td colspan='5'>&nbsp;</td></tr>");
                    strReport.Append("<tr><td align='left' style='width:25%'><b>Capital Account</b></td><td style='width:24%' align='right'></td><td style='width:2%'>&nbsp;</td>");
                    // The "#.00" format drops a leading zero, so 0 renders as .00 and 0.5 as .50.
                    strReport.Append("<td style='width:25%' align='left'><b>Current Assets</b></td><td align='right' style='width:24%'>" + Profit.ToString("#.00") + "</td></tr>");
                    strReport.Append("<tr><td align='left'><b>Loans(Liability)</b></td><td align='right'></td><td></td><td></td></td></tr>");
                    strReport.Append("<tr><td align='left'><b>Current Liabilities</b></td><td align='right'>" + liabilities.ToString("#.00") + "</td><td></td><td></td><td></td></tr>");
                    // A positive Loss goes on the liabilities side, so total1 = 200 + 400 = 600
                    // matches total2 = 600. Either branch makes both totals equal to the larger of
                    // Profit and liabilities.
                    if (Loss > 0)
                    {
                        strReport.Append("<tr><td align='left'><b>Profit & Loss A/c</b></td><td align='right'>" + Loss.ToString("#.00") + "</td><td></td><td></td><td></td></tr>");
                        total1 = liabilities + Loss;
                        total2 = Profit;
                    }
                    else
                    {
                        // Otherwise the sign is flipped and the amount goes on the assets side.
                        // For example, Profit 200 and Liabilities 300 give Loss 100, and both
                        // totals come to 300.
                        Loss = -Loss;
                        total2 = Profit + Loss;
                        total1 = liabilities;
                        strReport.Append("<tr><td align='left'></td><td align='right'></td><td></td><td align='left'><b>Profit & Loss A/c</b></td><td align='right'>" + Loss.ToString("#.00") + "</td></tr>");
                    }

                    strReport.Append("<tr><td colspan='5' style='height:100px'>&nbsp;</td></tr>");
                    strReport.Append("<tr><td colspan='5'><hr/></td></tr>");
                    strReport.Append("<tr><td align='center'><b>Total</b></td><td align='right'>" + total1.ToString("#.00") + "</td><td></td><td align='center'><b>Total</b></td><td align='right'>" + total2.ToString("#.00") + "</td></tr>");
                    strReport.Append("</table>");
            }
            else
            {
                strReport.Append("<span class='subMainHead'>Database error...</span>");
            }
            divBalanceSheet.InnerHtml = strReport.ToString();
        }
    }
}
