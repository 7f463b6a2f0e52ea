using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using NsAccounts;
using NsCAPDAL;

public partial class rptreceipts : System.Web.UI.Page
{
    CApReports objReports;
    lib objLib;
    CHTMLGrid objGrid = new CHTMLGrid();
}
