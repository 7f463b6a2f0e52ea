/*
 * Holds a stores data-access object for the expenditures report page.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ajax;



    public partial class AccExpendituresReport : System.Web.UI.Page
    {
        NsCAPDAL.CAPStoresDAL sdal = new NsCAPDAL.CAPStoresDAL();
        
        
    }
