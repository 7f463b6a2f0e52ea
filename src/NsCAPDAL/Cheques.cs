using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPEmpDAL : CAPDAL
    {
        // r is a line of the accounts receipt whose cheque is c (a receipt's cheque is its total; BankDeposits
        // deposits line by line). Cheques of exam fee and fine receipts have no such lines.
        const string LineOfCheque = "r.receiptno = c.receiptno and r.recdate = c.receiptdate and r.ddorchequeno is not distinct from c.ddno";

        /// <summary>The cheques and DDs that receipts took in and nobody has deposited, here or through BankDeposits.</summary>
        public DataTable GetReceivedCheques()
        {
            return GetTable(@"select c.sno, c.receiptno, to_char(c.receiptdate, 'DD/MM/YYYY') receiptdate, c.ddno, b.bankname, c.amount, c.receivedfrom
                from tblaccreceivedcheques c left join tblbanks b on b.bankid = c.bankid
                where c.encashed = 0 and not exists (select 1 from tblaccreceipts r join tblbankdeposits d on d.recid = r.slno where " + LineOfCheque + @")
                order by c.receiptdate, c.sno");
        }

        /// <summary>Runs the page's update of tblAccReceivedCheques; each cheque it deposits goes into tblBankDeposits,
        /// which the account's balance sums: as BankDeposits puts it (a row per receipt line, recid the line), or
        /// as one row when it has no lines.</summary>
        public string UpdateReceivedChequesDetails(string sql)
        {
            return InTransaction(con =>
            {
                List<int> pending = new List<int>();
                using (NpgsqlDataReader dr = Command(con, "select sno from tblaccreceivedcheques where encashed = 0", new object[0]).ExecuteReader())
                    while (dr.Read())
                        pending.Add(dr.GetInt32(0));
                Command(con, sql, new object[0]).ExecuteNonQuery();
                Command(con, @"insert into tblbankdeposits(accno, amount, mode, ddate, narration, recid)
                    select c.depositedaccno, coalesce(r.amount, c.amount), c.paymentmethod, c.depositedon,
                        'Receipt ' || c.receiptno || ' ' || c.paymentmethod || ' ' || coalesce(c.ddno, ''), r.slno
                    from tblaccreceivedcheques c left join tblaccreceipts r on " + LineOfCheque + @"
                    where c.sno = any(@p0) and c.encashed = 1 and c.depositedaccno is not null
                        and not exists (select 1 from tblbankdeposits d where d.recid = r.slno)", new object[] { pending.ToArray() }).ExecuteNonQuery();
                return "";
            });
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
