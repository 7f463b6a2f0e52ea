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

    /// <summary>The revenue heads (type R or B) as options: value the head's id, text its name.</summary>
    [AjaxMethod]
    public string GetRevenueHeads()
    {
        return Options(new CAPStoresDAL().GetRevenueHeads(), "revenueid", "revenuename");
    }

    /// <summary>The courses as options: value the course's id, text its name.</summary>
    [AjaxMethod]
    public string GetCourses()
    {
        DataSet ds = new CAPAdminDAL().GetCoursesBranchesSemesters();
        return Options(ds == null ? null : ds.Tables[0], "courseid", "coursename");
    }

    private static string Options(DataTable dt, string valueField, string textField)
    {
        StringBuilder sb = new StringBuilder();
        if (dt != null)
            foreach (DataRow dr in dt.Rows)
                sb.Append("<option value='" + dr[valueField] + "'>" + HttpUtility.HtmlEncode(dr[textField].ToString()) + "</option>");
        return sb.ToString();
    }
}
