using System.Data;
using System.Text;
using System.Web;
using Ajax;
using NsCAPDAL;

/// <summary>[AjaxMethod]s that several page scripts share to fill their lists.</summary>
public class AjaxGeneral
{
    /// <summary>The college's bank accounts as options: value the account number, text the bank and the number.</summary>
    [AjaxMethod]
    public string GetCollegeAccounts()
    {
        StringBuilder sb = new StringBuilder();
        DataTable dt = new CAPEmpDAL().GetBankAccounts();
        if (dt != null)
            foreach (DataRow dr in dt.Rows)
                sb.Append("<option value='" + HttpUtility.HtmlEncode(dr["accno"].ToString()).Replace("'", "&#39;") + "'>"
                    + HttpUtility.HtmlEncode(dr["bankname"] + " - " + dr["accno"]) + "</option>");
        return sb.ToString();
    }
}
