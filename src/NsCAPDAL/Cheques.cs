using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPEmpDAL : CAPDAL
    {
        /// <summary>The cheques and DDs that receipts took in and nobody has deposited yet.</summary>
        public DataTable GetReceivedCheques()
        {
            return GetTable(@"select c.sno, c.receiptno, to_char(c.receiptdate, 'DD/MM/YYYY') receiptdate, c.ddno, b.bankname, c.amount, c.receivedfrom
                from tblaccreceivedcheques c left join tblbanks b on b.bankid = c.bankid
                where c.encashed = 0 order by c.receiptdate, c.sno");
        }

        /// <summary>Runs the page's update of tblAccReceivedCheques.</summary>
        public string UpdateReceivedChequesDetails(string sql)
        {
            return Execute(sql);
        }
    }

    public partial class CAPStoresDAL : CAPDAL
    {
        /// <summary>Marks the cheque of the expenditure expId encashed.</summary>
        public string UpdateIssuedCheques(int expId)
        {
            return Execute("update tblaccexpenditures set encashed = true where slno = @p0", expId);
        }

        /// <summary>Records the bank chosen and the text beside it, and clears the party's cheque.</summary>
        public string UpdateReceivedCheques(int cheqId, string bank, string text)
        {
            return Execute("update accreceivedcheques set bankname = @p1, bankdetails = @p2, cheqstatus = 'Cleared' where cheqid = @p0",
                cheqId, bank, text);
        }
    }
}
