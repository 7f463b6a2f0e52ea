using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using NsCAPDAL;

public partial class Accounts_Receipts : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CAPStoresDAL capDAL = new CAPStoresDAL();
            // Filled only on first load; the select keeps its items across postbacks through view
            // state, so refilling would duplicate them.
            capDAL.FillDropDown("select Bank,BankId from tblBanks", drpBank);
        }
    }
}
