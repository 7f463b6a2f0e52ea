using System;
using System.Data;
using System.Linq;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL : CAPDAL
    {
        /// <summary>A head's (0: every head's) receipts and expenditures on the day (yyyy-MM-dd) and
        /// its balance before it: credits and debits (HeadId, Person, Amount), opening (HeadId, OPBalAmount).</summary>
        public DataSet GetDayBook(int headId, string date)
        {
            return HeadTransactions(headId, date, date);
        }

        /// <summary>As GetDayBook, over the dates from and to ("": no end).</summary>
        public DataSet GetProfitAndLoss(int headId, string from, string to)
        {
            return HeadTransactions(headId, from, to);
        }

        // Receipts come from the view of every receipt, which names their head.
        private static DataSet HeadTransactions(int headId, string from, string to)
        {
            const string range = "{0} between cast(@p1 as date) and coalesce(cast(nullif(@p2, '') as date), {0})";
            DataTable[] tables = {
                GetTable(@"select h.revenueid headid, r.receivedfrom person, r.amount
                    from tblallreceipts r join tblrevenueheads h on h.revenuename = r.head
                    where r.deleteddate is null and (@p0 = 0 or h.revenueid = @p0) and " + string.Format(range, "r.recdate") + " order by r.recdate, r.slno",
                    headId, from, to),
                GetTable(@"select expenditureid headid, paidto person, amount from tblaccexpenditures
                    where (@p0 = 0 or expenditureid = @p0) and " + string.Format(range, "expdate") + " order by expdate, slno",
                    headId, from, to),
                GetTable(@"select h.revenueid headid,
                        coalesce((select sum(r.amount) from tblallreceipts r where r.deleteddate is null and r.head = h.revenuename and r.recdate < cast(@p1 as date)), 0)
                        - coalesce((select sum(amount) from tblaccexpenditures where expenditureid = h.revenueid and expdate < cast(@p1 as date)), 0) opbalamount
                    from tblrevenueheads h where @p0 = 0 or h.revenueid = @p0", headId, from) };
            if (tables.Contains(null))
                return null;
            DataSet ds = new DataSet();
            ds.Tables.AddRange(tables);
            return ds;
        }

        // Every movement of money with what it adds to cash and to the banks: kind T (between cash
        // and a bank; method W withdrawn, D deposited), R (a receipt) or P (a payment; method CA cash).
        private const string Movements = @"(
            select 'T' kind, transtype method, tdate, 'Cash ' || case transtype when 'W' then 'withdrawn from ' else 'deposited into ' end || accountno revenuename,
                amount, narration, serialno ord, case transtype when 'W' then amount else -amount end cash, case transtype when 'W' then -amount else amount end bank
                from tblbankcashtransactions
            union all select 'T', 'D', ddate, 'Cash deposited into ' || accno, amount, narration, slno, -amount, amount from tblbankdeposits where mode = 'CA'
            union all select 'T', 'W', wdate, 'Cash withdrawn from ' || accno, amount, narration, slno, amount, -amount from tblbankwithdrawls where mode = 'CA'
            union all select 'R', paymentmethod, recdate, head, amount, narration, slno,
                    case paymentmethod when 'CA' then amount else 0 end, case paymentmethod when 'CA' then 0 else amount end
                from tblallreceipts where deleteddate is null
            union all select 'P', e.paymentmethod, e.expdate, coalesce(h.revenuename, e.paidto), e.amount, e.narration, e.slno,
                    case e.paymentmethod when 'CA' then -e.amount else 0 end, case e.paymentmethod when 'CA' then 0 else -e.amount end
                from tblaccexpenditures e left join tblrevenueheads h on h.revenueid = e.expenditureid
            union all select 'P', mode, wdate, 'Withdrawn from ' || accno || coalesce(' by ' || chequeno, ''), amount, narration, slno, 0, -amount
                from tblbankwithdrawls where mode <> 'CA') m";

        /// <summary>The day book between the dates (yyyy-MM-dd): the movements between cash and bank
        /// (transtype), the receipts and the payments (paymentmethod), each with revenuename and amount
        /// (and narration when asked); the cash and bank balances before from.</summary>
        public DataSet GetDayBook(string from, ref double cashOpening, ref double bankOpening, ref string error, string to, bool withNarration)
        {
            string columns = withNarration ? "revenuename, amount, narration" : "revenuename, amount";
            string select = "select method {0}, " + columns + " from " + Movements
                + " where kind = '{1}' and tdate between cast(@p0 as date) and cast(@p1 as date) order by tdate, ord";
            DataTable[] tables = {
                GetTable(string.Format(select, "transtype", "T"), from, to),
                GetTable(string.Format(select, "paymentmethod", "R"), from, to),
                GetTable(string.Format(select, "paymentmethod", "P"), from, to),
                GetTable(@"select coalesce((select sum(cashonhand) from tblcashonhand), 0) + coalesce(sum(cash), 0) cash,
                        coalesce((select sum(opbalance) from tblbankaccounts), 0) + coalesce(sum(bank), 0) bank
                    from " + Movements + " where tdate < cast(@p0 as date)", from) };
            if (tables.Contains(null))
            {
                error = "Database error";
                return null;
            }
            cashOpening = Convert.ToDouble(tables[3].Rows[0]["cash"]);
            bankOpening = Convert.ToDouble(tables[3].Rows[0]["bank"]);
            DataSet ds = new DataSet();
            ds.Tables.AddRange(tables.Take(3).ToArray());
            return ds;
        }
    }

    public partial class CAPEmpDAL : CAPDAL
    {
        /// <summary>One row: the receipts (Income) and the expenditures (Expenditure) of all time, and
        /// what the college still owes (Liabilities: the unpaid part of its bills).</summary>
        public DataTable GetBalanceSheet()
        {
            return GetTable(@"select (select coalesce(sum(amount), 0) from tblallreceipts where deleteddate is null) income,
                (select coalesce(sum(amount), 0) from tblaccexpenditures) expenditure,
                (select coalesce(sum(amount + misccharges - amountpaid), 0) from tblsupplierbills)
                    + (select coalesce(sum(amount + misccharges - amountpaid), 0) from tbltransportbills) liabilities");
        }
    }
}
