using System;
using System.Data;
using System.Linq;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL : CAPDAL
    {
        /// <summary>The receipts' lines between the dates (yyyy-MM-dd) of the head revenueId ("" or
        /// "0": every head) from students of the course courseId (0: anyone).</summary>
        public DataTable GetReceipts(string from, string to, string revenueId, int courseId)
        {
            return GetTable(@"select r.receiptno, to_char(r.recdate, 'DD/MM/YYYY') recdate, h.revenuename head, r.amount,
                    coalesce(r.narration, '') description, coalesce(c.coursename, '') coursename, r.receivedfrom,
                    case r.paymentmethod when 'CA' then 'Cash' when 'CH' then 'Cheque' else 'DD' end paymentmode,
                    coalesce(r.ddorchequeno, '') ddorchequeno
                from tblaccreceipts r join tblrevenueheads h on h.revenueid = r.revenueid
                    left join tblstudents s on s.studentid = r.studentid left join tblcourses c on c.courseid = s.courseid
                where r.recdate between cast(@p0 as date) and cast(@p1 as date)
                    and (@p2 in ('', '0') or cast(r.revenueid as text) = @p2) and (@p3 = 0 or s.courseid = @p3)
                order by r.recdate, r.slno", from, to, revenueId, courseId);
        }

        /// <summary>The account's lines between the dates (from yyyy-MM-dd, to with its time) in date
        /// order, and the balance before from: the opening balance moved by every earlier line.
        /// null, with error set, on a database error.</summary>
        public DataTable GetBankTransactions(string accountno, string from, string to, ref double openingBalance, ref string error)
        {
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                {
                    openingBalance = Convert.ToDouble(Command(con, @"select coalesce(sum(a.opbalance), 0) + coalesce((select sum(case when t.transtype = 'W' then -t.amount else t.amount end)
                        from tblbanktransactions t where t.accno = @p0 and t.tdate < cast(@p1 as date)), 0) from tblbankaccounts a where a.accno = @p0",
                        new object[] { accountno, from }).ExecuteScalar());
                    DataTable dt = new DataTable();
                    using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(con, @"select transtype, to_char(tdate, 'DD/MM/YYYY') tdate, headname, serialno, amount,
                            coalesce(narration, '') narration
                        from tblbanktransactions where accno = @p0 and tdate >= cast(@p1 as date) and tdate <= cast(@p2 as timestamp)
                        order by tblbanktransactions.tdate, transtype, recid", new object[] { accountno, from, to })))
                        adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>The expenditures between the dates (yyyy-MM-dd) of the head headId (-1: every head).</summary>
        public DataTable GetExpenditureReport(string from, string to, int headId)
        {
            return GetTable(@"select e.slno voucherno, to_char(e.expdate, 'DD/MM/YYYY') date, coalesce(h.revenuename, '') head, e.amount,
                    coalesce(e.narration, '') description, e.paidto,
                    case e.paymentmethod when 'CA' then 'Cash' when 'CH' then 'Cheque' else 'DD' end paymode,
                    coalesce(e.ddorchequeno, '') ddorchequeno
                from tblaccexpenditures e left join tblrevenueheads h on h.revenueid = e.expenditureid
                where e.expdate between cast(@p0 as date) and cast(@p1 as date) and (@p2 = -1 or e.expenditureid = @p2)
                order by e.expdate, e.slno", from, to, headId);
        }
    }

    public partial class CAPAdminDAL : CAPDAL
    {
        // The day's receipts (date as typed, dd/MM/yyyy), one row each, in the order entered; the
        // employees table holds every employee, relieved ones too, so empname names them all.
        private const string DayReceipts = @"select r.receiptno, min(r.slno) firstslno, max(s.rollno) rollno,
                coalesce(max(s.studentname), max(r.receivedfrom)) studentname,
                sum(case when r.paymentmethod = 'CA' then r.amount else 0 end) cashamt,
                sum(case when r.paymentmethod <> 'CA' then r.amount else 0 end) ddamt,
                coalesce(max(e.employeename), '') empname, cast('' as text) relievedemployee
            from tblaccreceipts r left join tblstudents s on s.studentid = r.studentid
                left join tblemployees e on e.employeeid = r.insertedby
            where r.recdate = cast(@p0 as date) group by r.receiptno";

        /// <summary>The day's receipts: receipt number, the student's roll number and name (the
        /// payer's name for anyone else), the cash and the cheque/DD amounts, who entered it.</summary>
        public DataTable GetAggregateReceiptsReport(string date)
        {
            return GetTable(@"select receiptno, coalesce(rollno, '') rollno, studentname, cashamt, ddamt, empname, relievedemployee
                from (" + DayReceipts + ") d order by firstslno", General.DateConversion(date));
        }

        /// <summary>The day's fee particulars: the heads (revenue heads, and any head of the day's
        /// lines), the day's students, the lines of the day's receipts, and the receipts with who
        /// entered them.</summary>
        public DataSet GetFeeParticularsOnDay(string date)
        {
            string day = General.DateConversion(date);
            DataTable[] tables = {
                GetTable(@"select revenueid, revenuename from tblrevenueheads
                    where headtype in ('R', 'B') or revenueid in (select revenueid from tblaccreceipts where recdate = cast(@p0 as date))
                    order by displayorder, revenuename", day),
                GetTable(@"select distinct s.rollno, s.studentid, s.studentname from tblaccreceipts r join tblstudents s on s.studentid = r.studentid
                    where r.recdate = cast(@p0 as date) order by s.rollno", day),
                GetTable(@"select receiptno, revenueid, amount, receivedfrom from tblaccreceipts
                    where recdate = cast(@p0 as date) order by slno", day),
                GetTable("select receiptno, empname, relievedemployee relievedempname from (" + DayReceipts + ") d order by firstslno", day) };
            if (tables.Contains(null))
                return null;
            DataSet ds = new DataSet();
            ds.Tables.AddRange(tables);
            return ds;
        }
    }
}
