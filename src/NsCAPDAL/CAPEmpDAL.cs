/*
 * Maintains the college's bank accounts: lists them with a computed balance, inserts one or
 * updates one keyed by its old number, and deletes one. All of this goes through the shared
 * GetTable and Execute helpers with positional @p parameters.
 */
using System.Data;

namespace NsCAPDAL
{
    public partial class CAPEmpDAL : CAPDAL
    {
        /// <summary>The college's bank accounts; the current balance is the opening balance plus
        /// what the account's transactions add or take.</summary>
        public DataTable GetBankAccounts()
        {
            // Each correlated sum is wrapped in coalesce so an account with no rows in a table
            // adds zero; cash transactions of type D add and any other type subtracts. For
            // example, opening 1000, a D of 200, a deposit of 300 and an expenditure of 100 give
            // 1400.
            return GetTable(@"select a.accno, a.accholdername, a.bankid, b.bankname, a.branch, a.city, a.opbalance,
                    to_char(a.openingdate, 'DD/MM/YYYY') openingdate, a.opbalance
                    + coalesce((select sum(case c.transtype when 'D' then c.amount else -c.amount end) from tblbankcashtransactions c where c.accountno = a.accno), 0)
                    + coalesce((select sum(d.amount) from tblbankdeposits d where d.accno = a.accno), 0)
                    - coalesce((select sum(w.amount) from tblbankwithdrawls w where w.accno = a.accno), 0)
                    - coalesce((select sum(e.amount) from tblaccexpenditures e where e.accno = a.accno), 0) currentbalance
                from tblbankaccounts a join tblbanks b on b.bankid = a.bankid order by a.accno");
        }

        /// <summary>Inserts the account when oldaccno is "", else updates the account oldaccno.</summary>
        public string InsertUpdateBankAccount(string accno, string accholdername, int bankid, string branch, string city, int openingbalance, string openingdate, string oldaccno)
        {
            // An empty openingdate becomes NULL through nullif before the cast, rather than
            // failing as a date.
            if (oldaccno == "")
                return Execute(@"insert into tblbankaccounts(accno, accholdername, bankid, branch, city, opbalance, openingdate)
                    values(@p0, @p1, @p2, @p3, @p4, @p5, cast(nullif(@p6, '') as date))",
                    accno, accholdername, bankid, branch, city, openingbalance, openingdate);
            // The key itself may change, since accno is set from @p0 while the row is found by
            // @p7.
            return Execute(@"update tblbankaccounts set accno = @p0, accholdername = @p1, bankid = @p2, branch = @p3, city = @p4,
                    opbalance = @p5, openingdate = cast(nullif(@p6, '') as date) where accno = @p7",
                accno, accholdername, bankid, branch, city, openingbalance, openingdate, oldaccno);
        }

        public string DeleteBankAccount(string accno)
        {
            return Execute("delete from tblbankaccounts where accno = @p0", accno);
        }
    }
}
