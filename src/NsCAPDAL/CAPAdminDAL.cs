/*
 * Reads the list of banks, ordered by name, for admin pages.
 */
using System.Data;

namespace NsCAPDAL
{
    public partial class CAPAdminDAL : CAPDAL
    {
        public DataTable GetBanks()
        {
            return GetTable("select bankid, bankname from tblbanks order by bankname");
        }
    }
}
