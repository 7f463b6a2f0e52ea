using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPEmpDAL : CAPDAL
    {
        // The lines of the cheque's receipt (a receipt's cheque is its total; BankDeposits deposits line by line).
        const string ReceiptLines = @"select r.slno, r.amount from tblaccreceipts r where r.receiptno = c.receiptno
            and r.recdate = c.receiptdate and r.ddorchequeno is not distinct from c.ddno";

        /// <summary>The cheques and DDs that receipts took in and nobody has deposited, here or through
        /// BankDeposits (while a line of the receipt is not in tblBankDeposits).</summary>
        public DataTable GetReceivedCheques()
        {
            return GetTable(@"select c.sno, c.receiptno, to_char(c.receiptdate, 'DD/MM/YYYY') receiptdate, c.ddno, b.bankname, c.amount, c.receivedfrom
                from tblaccreceivedcheques c left join tblbanks b on b.bankid = c.bankid
                where c.encashed = 0 and exists (select 1 from (" + ReceiptLines + @") r
                    where not exists (select 1 from tblbankdeposits d where d.recid = r.slno))
                order by c.receiptdate, c.sno");
        }

        /// <summary>Runs the page's update of tblAccReceivedCheques; what a cheque deposited adds to its account
        /// goes into tblBankDeposits as BankDeposits puts it (a row per receipt line, recid the line), which
        /// the account's balance sums.</summary>
        public string UpdateReceivedChequesDetails(string sql)
        {
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    Command(con, sql, new object[0]).ExecuteNonQuery();
                    Command(con, @"insert into tblbankdeposits(accno, amount, mode, ddate, narration, recid)
                        select c.depositedaccno, r.amount, c.paymentmethod, c.depositedon, 'Receipt ' || c.receiptno || ' ' || c.paymentmethod || ' ' || coalesce(c.ddno, ''), r.slno
                        from tblaccreceivedcheques c cross join lateral (" + ReceiptLines + @") r
                        where c.encashed = 1 and c.depositedaccno is not null
                            and not exists (select 1 from tblbankdeposits d where d.recid = r.slno)", new object[0]).ExecuteNonQuery();
                    tran.Commit();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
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
