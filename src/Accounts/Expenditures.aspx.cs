/*
 * Records an expenditure voucher. On first load the page fills the head and account lists. Client
 * script then calls saveAccExpenditure, which converts the dates, saves through
 * InsertAccExpenditureDetails, and returns either the voucher HTML from VoucherOnWhitePaper or the
 * error inside a tblreport div.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NsCAPDAL;
using Ajax;
using System.Text;

public partial class Accounts_Expenditures : System.Web.UI.Page
{
    CAPStoresDAL sdal = new CAPStoresDAL();
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Accounts_Expenditures));
        Utility.RegisterTypeForAjax(typeof(AjaxGeneral));
        if (!IsPostBack)
        {
            ddlExpHead.DataTextField = "ExpenditureName";
            ddlExpHead.DataValueField = "ExpenditureID";
            ddlExpHead.DataSource = sdal.GetAccExpenditureHeads();
            ddlExpHead.DataBind();

            drpBank.DataTextField = "BankName";
            drpBank.DataValueField = "AccNo";
            drpBank.DataSource = sdal.GetCollegeBanks();
            drpBank.DataBind();
            // The -1 entry means no account; the data layer treats BankId -1 as cash.
            drpBank.Items.Insert(0, new ListItem("Select Account", "-1"));

        }
    }
    /// <summary>
    /// Read access to session lets the method check the signed-in user; without a UserId it returns
    /// just SE.
    /// </summary>
    [AjaxMethod(HttpSessionStateRequirement.Read)]
    public string saveAccExpenditure(int ExpenditureId, int Amount, string DOP, string PayMethod, string BankId, string DDNo, string Branch, string DDDate, string Narration, string PaidTo, string headname)
    {
        StringBuilder sb = new StringBuilder();
        if (Session["UserId"] != null)
        {
            DOP = General.DateConversion(DOP);
            // The DD date is converted only when one is given, so cash payments pass an empty
            // string.
            if (DDDate != "")
            {
                DDDate = General.DateConversion(DDDate);
            }
            int UserId = Convert.ToInt32(Session["UserId"]); string res = string.Empty; StringBuilder sbTotal = new StringBuilder();
            int AcctransactionId = 0;
            string Accnumber = string.Empty;
            res = sdal.InsertAccExpenditureDetails(ExpenditureId, Amount, DOP, PayMethod, BankId, DDNo, Branch, DDDate, Narration, PaidTo, ref AcctransactionId, UserId, ref Accnumber);
            if (res == "")
            {
                // The head name prefixes the narration only on the printed voucher, after the
                // record is saved.
                Narration = headname + "- " + Narration;
                General gen = new General();
                sb.Append(gen.VoucherOnWhitePaper(AcctransactionId, DOP, PaidTo, Narration, Amount, PayMethod, Accnumber));
            }
            else
            {
                sb.Append("<div id='tblreport'>" + res + "</div>"); ;
            }
        }
        else
            sb.Append("SE");
        return sb.ToString();
    }
}
