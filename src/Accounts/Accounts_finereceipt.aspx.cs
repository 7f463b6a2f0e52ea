using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NsCAPDAL;
using Ajax;


    public partial class Accounts_finereceipt : System.Web.UI.Page
    {
       
    }
