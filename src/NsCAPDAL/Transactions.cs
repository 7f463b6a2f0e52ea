using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPAdminDAL : CAPDAL
    {
        /// <summary>The fees the student paid (table 0) and the student (table 1); null for an unknown
        /// roll number or on a database error.</summary>
        public DataSet GetStudentFees(string rollNo)
        {
            DataTable student = GetTable(@"select s.studentid, s.studentname, b.branchname branch, m.semestername semester
                from tblstudents s join tblbranches b on b.branchid = s.branchid join tblsemesters m on m.semesterid = s.semesterid
                where s.rollno = @p0", rollNo);
            if (student == null || student.Rows.Count == 0)
                return null;
            DataTable fees = GetTable(@"select d.slno, d.feetypeid, d.yearid, t.feename, y.yearname, d.amount, d.paidamount, d.refundamount
                from tblfeesdues d join tblfeetypes t on t.feetypeid = d.feetypeid join tblacademicyears y on y.yearid = d.yearid
                where d.studentid = @p0 and d.paidamount > 0 order by d.yearid, d.feetypeid", student.Rows[0]["studentid"]);
            if (fees == null)
                return null;
            DataSet ds = new DataSet();
            ds.Tables.AddRange(new[] { fees, student });
            return ds;
        }

        /// <summary>The receipts (type R) or expenditures (E) not deleted, between the dates (yyyy-MM-dd),
        /// of the roll number and with the receipt (voucher) number; "" leaves a filter out.</summary>
        public DataTable GetAccountTransactions(char type, string from, string to, string rollNo, string receiptNo)
        {
            const string columns = @"t.amount, t.paymentmethod, case t.paymentmethod when 'CH' then 'Cheque' when 'DD' then 'DD' else 'Cash' end paymode,
                    coalesce(t.narration, '') narration, t.bankid, coalesce(t.branch, '') branch, coalesce(t.ddorchequeno, '') ddno,
                    coalesce(to_char(t.ddorchequedate, 'DD/MM/YYYY'), '') dddate";
            if (type == 'R')
                return GetTable(@"select t.slno, t.refno, t.head, t.receiptno, t.receivedfrom transby, to_char(t.recdate, 'DD/MM/YYYY') recdate, " + columns + @"
                    from tblallreceipts t left join tblstudents s on s.studentid = t.studentid
                    where t.deleteddate is null and t.recdate between coalesce(cast(nullif(@p0, '') as date), t.recdate) and coalesce(cast(nullif(@p1, '') as date), t.recdate)
                        and (@p2 = '' or s.rollno = @p2) and (@p3 = '' or t.receiptno = @p3)
                    order by t.recdate, t.receiptno, t.slno", from, to, rollNo, receiptNo);
            return GetTable(@"select t.slno, t.refno, h.revenuename head, t.slno::text receiptno, t.paidto transby, to_char(t.expdate, 'DD/MM/YYYY') recdate, " + columns + @"
                from tblaccexpenditures t left join tblrevenueheads h on h.revenueid = t.expenditureid
                where t.expdate between coalesce(cast(nullif(@p0, '') as date), t.expdate) and coalesce(cast(nullif(@p1, '') as date), t.expdate)
                    and (@p2 = '' or t.paidto = @p2 or exists (select 1 from tblfeerefunddetails d join tblfeesdues f on f.slno = d.serialno
                        join tblstudents s on s.studentid = f.studentid where d.refno = t.slno and s.rollno = @p2))
                    and (@p3 = '' or t.slno::text = @p3)
                order by t.expdate, t.slno", from, to, rollNo, receiptNo);
        }

        /// <summary>Changes a receipt of the source tableName (A accounts, E exam fee, F fine), keeping
        /// who changed it, when and why.</summary>
        public string UpdateAccountReceipt(int slNo, int studentId, double amount, string date, string payMethod, int bankId, string ddNo, string branch, string ddDate, string narration, int fineId, string tableName, int userId, string reason)
        {
            string[] source = ReceiptSource(tableName);
            if (source == null)
                return "Unknown receipt " + tableName;
            bool cash = payMethod == "CA";
            return ChangeReceipt(tableName, string.Format(@"update {0} set amount = @p2, {2} = cast(@p3 as date), paymentmethod = @p4, bankid = @p5,
                    branch = @p6, ddorchequeno = @p7, ddorchequedate = cast(nullif(@p8, '') as date), narration = @p9,
                    updatedby = @p10, updateddate = @p11, updatereason = @p12
                where {1} = @p0 and coalesce(studentid, 0) = @p1 and deleteddate is null returning receiptno::text", source),
                slNo, studentId, amount, date, payMethod, cash || bankId <= 0 ? null : (object)bankId, cash ? null : branch,
                cash ? null : ddNo, cash ? "" : ddDate, narration, userId, General.ConvertUTCTimeToIndianTime(), reason);
        }

        /// <summary>Deletes a receipt (the row stays, marked with who deleted it, when and why); what an
        /// exam fee or fine receipt paid is unpaid again.</summary>
        public string DeleteAccountReceipt(int slNo, string tableName, int studentId, int fineId, int userId, string reason)
        {
            string[] source = ReceiptSource(tableName);
            if (source == null)
                return "Unknown receipt " + tableName;
            string sql = string.Format(@"update {0} set deletedby = @p2, deleteddate = @p3, deletereason = @p4
                where {1} = @p0 and coalesce(studentid, 0) = @p1 and deleteddate is null returning receiptno::text", source);
            if (tableName == "E")
                sql = "with r as (" + sql + "), u as (update tblexamregistrations set receiptno = null where receiptno = @p0 and studentid = @p1) select * from r";
            else if (tableName == "F")
                sql = @"with r as (" + sql + @"), u as (update tblstudentfines set dop = null, latefine = 0, receiptno = null
                    where receiptno = @p0 and studentid = @p1 and fineid = @p5) select * from r";
            return ChangeReceipt(tableName, sql, slNo, studentId, userId, General.ConvertUTCTimeToIndianTime(), reason, fineId);
        }

        /// <summary>Changes an expenditure (type letter and id of refno: E voucher, R fee refund). A
        /// refund's amount is that of the fees it paid back.</summary>
        public string UpdateAccountExpenditure(int slNo, double amount, string date, string payMethod, int bankId, string ddNo, string branch, string ddDate, string narration, char type, int payId)
        {
            bool cash = payMethod == "CA";
            DataTable old = GetTable("select amount from tblaccexpenditures where slno = @p0 and refno = @p1", slNo, type.ToString() + payId);
            if (old == null)
                return "Database error";
            if (old.Rows.Count == 0)
                return "The expenditure does not exist";
            if (type == 'R' && Convert.ToDecimal(old.Rows[0]["amount"]) != (decimal)amount)
                return "A fee refund's amount is that of the fees paid back: delete the refund and refund again";
            // The college account paid from stays while its bank does; at another bank it is the college's one account there.
            return Execute(@"update tblaccexpendituresall set amount = @p1, expdate = cast(@p2 as date), paymentmethod = @p3,
                    accno = case when @p3 = 'CA' then null when bankid is not distinct from @p4 then accno
                        else (select max(accno) from tblbankaccounts where bankid = @p4 having count(*) = 1) end,
                    bankid = @p4, ddorchequeno = @p5, branch = @p6, ddorchequedate = cast(nullif(@p7, '') as date), narration = @p8, updateddate = @p9
                where slno = @p0",
                slNo, amount, date, payMethod, cash || bankId <= 0 ? null : (object)bankId, cash ? null : ddNo, cash ? null : branch,
                cash ? "" : ddDate, narration, General.ConvertUTCTimeToIndianTime());
        }

        /// <summary>Deletes an expenditure (the row stays, marked with who deleted it and when); the
        /// fees a deleted refund paid back count what the other refunds paid back.</summary>
        public string DeleteAccountExpenditure(int slNo, int payId, char type, int userId)
        {
            return Execute(@"with e as (update tblaccexpendituresall set deletedby = @p2, deleteddate = @p3
                    where slno = @p0 and refno = @p1 and deleteddate is null returning slno)
                update tblfeesdues f set refundamount = coalesce((select sum(d.refundamount) from tblfeerefunddetails d
                        join tblaccexpenditures x on x.slno = d.refno where d.serialno = f.slno and d.refno not in (select slno from e)), 0)
                where f.slno in (select serialno from tblfeerefunddetails where refno in (select slno from e))",
                slNo, type.ToString() + payId, userId, General.ConvertUTCTimeToIndianTime());
        }

        /// <summary>Receipts (R) or expenditures (E) dated between the dates (yyyy-MM-dd), deleted ones
        /// too, with the names of who entered, changed and deleted them.</summary>
        public DataTable GetAccountTransactionsHistory(char type, string from, string to)
        {
            return GetTable(@"select t.transno, t.transamount, i.employeename insertemployee, t.inserteddate, u.employeename updateemployee,
                    t.updateddate, t.updatereason, t.deletedby, d.employeename deleteemployees, t.deleteddate, t.deletereason
                from (" + HistorySql(type) + @") t left join tblemployees i on i.employeeid = t.insertedby
                    left join tblemployees u on u.employeeid = t.updatedby left join tblemployees d on d.employeeid = t.deletedby
                order by t.transdate, t.transno", from, to);
        }

        /// <summary>The same transactions with the employees' ids (table 0), and the employees who
        /// entered, changed or deleted any of them (table 1).</summary>
        public DataSet GetAccountTransactionsHistory(char type, string from, string to, bool byEmployee)
        {
            string sql = HistorySql(type);
            DataTable[] tables = {
                GetTable("select * from (" + sql + ") t order by t.transdate, t.transno", from, to),
                GetTable(@"select employeeid, employeecode, employeename from tblemployees where employeeid in
                    (select unnest(array[insertedby, updatedby, deletedby]) from (" + sql + ") t) order by employeecode", from, to) };
            if (tables.Contains(null))
                return null;
            DataSet ds = new DataSet();
            ds.Tables.AddRange(tables);
            return ds;
        }

        /// <summary>The history's rows: number, amount, date, who and when (ids), why.</summary>
        private static string HistorySql(char type)
        {
            return (type == 'R'
                ? "select receiptno transno, recdate transdate, slno, amount transamount"
                : "select slno::text transno, expdate transdate, slno, amount transamount") + @",
                    insertedby, inserteddate, updatedby, updateddate, updatereason, deletedby, deleteddate, deletereason
                from " + (type == 'R' ? "tblallreceipts where recdate" : "tblaccexpendituresall where expdate") + " between cast(@p0 as date) and cast(@p1 as date)";
        }

        /// <summary>A receipt source's table, key and date column: A accounts, E exam fee, F fine receipts.</summary>
        private static string[] ReceiptSource(string tableName)
        {
            switch (tableName)
            {
                case "A": return new[] { "tblaccreceiptsall", "slno", "recdate" };
                case "E": return new[] { "tblexamfeereceipts", "receiptno", "dop" };
                case "F": return new[] { "tblfinereceipts", "receiptno", "dop" };
                default: return null;
            }
        }

        /// <summary>Runs a change of one receipt (sql selects its receipt number) and brings the cheque
        /// or DD awaiting deposit of that receipt in line with what is left of it.</summary>
        private static string ChangeReceipt(string source, string sql, params object[] values)
        {
            return InTransaction(con =>
            {
                object receiptNo = Command(con, sql, values).ExecuteScalar();
                if (receiptNo == null)
                    return "The receipt does not exist or was deleted";
                Command(con, @"delete from tblaccreceivedcheques where receiptno = @p0 and encashed = 0;
                    insert into tblaccreceivedcheques(receiptno, receiptdate, paymentmethod, ddno, dddate, bankid, branch, amount, receivedfrom)
                    select receiptno, recdate, paymentmethod, ddorchequeno, ddorchequedate, bankid, branch, sum(amount), receivedfrom
                    from tblallreceipts where source = @p1 and receiptno = @p0 and deleteddate is null and paymentmethod <> 'CA'
                        and not exists (select 1 from tblaccreceivedcheques where receiptno = @p0)
                    group by receiptno, recdate, paymentmethod, ddorchequeno, ddorchequedate, bankid, branch, receivedfrom",
                    new object[] { receiptNo, source }).ExecuteNonQuery();
                return "";
            });
        }
    }

    public partial class CAPStoresDAL : CAPDAL
    {
        /// <summary>
        /// Pays fees back to the student: an expenditure of the system's Fee Refund head (3), refno R and
        /// its number, with a line per fee (RefNo set to that number); then runs the page's updates
        /// of the fees. remarks: the page passes "".
        /// </summary>
        public string SaveRefundFee(string rollNo, double amount, string remarks, string sqlUpdates, int userId, int studentId, DataTable lines, string pMode, string chqNo, int bankId, string chqDate, string refundDate, string narration)
        {
            if (lines.Rows.Count == 0)
                return "No fee to refund";
            bool cash = pMode == "CA";
            return InTransaction(con =>
            {
                int slNo = Convert.ToInt32(Command(con, @"insert into tblaccexpendituresall(slno, expenditureid, amount, expdate, paymentmethod,
                        bankid, ddorchequeno, ddorchequedate, narration, paidto, refno, insertedby, inserteddate)
                    select n.id, 3, @p0, cast(@p1 as date), @p2, @p3, @p4, cast(@p5 as date), @p6,
                        (select studentname || ' (' || rollno || ')' from tblstudents where studentid = @p7), 'R' || n.id, @p8, @p9
                    from (select nextval('tblaccexpendituresall_slno_seq') id) n returning slno",
                    new object[] { amount, refundDate, pMode, cash || bankId <= 0 ? null : (object)bankId, cash ? null : chqNo,
                        cash ? null : (chqDate == "" ? refundDate : chqDate), narration, studentId, userId, General.ConvertUTCTimeToIndianTime() }).ExecuteScalar());
                foreach (DataRow row in lines.Rows)
                {
                    row["RefNo"] = slNo;
                    Command(con, "insert into tblfeerefunddetails(refno, serialno, refundamount) values (@p0, @p1, @p2)",
                        new object[] { slNo, Convert.ToInt32(row["SerialNo"]), decimal.Parse(row["RefundAmount"].ToString(), CultureInfo.InvariantCulture) }).ExecuteNonQuery();
                }
                Command(con, sqlUpdates, new object[0]).ExecuteNonQuery();
                return "";
            });
        }
    }
}
