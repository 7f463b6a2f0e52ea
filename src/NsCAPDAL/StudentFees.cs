using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPAdminDAL : CAPDAL
    {
        /// <summary>The lists of the course/branch/semester control: courses, branches (with their
        /// course), semesters, and the sections the students are in.</summary>
        public DataSet GetCoursesBranchesSemesters()
        {
            DataTable[] tables = {
                GetTable("select courseid, coursename from tblcourses order by coursename"),
                GetTable("select branchid, courseid, branchname from tblbranches order by branchname"),
                GetTable("select semesterid, semestername from tblsemesters order by semesterid"),
                GetTable("select distinct section, chr(64 + section) sectionname from tblstudents order by section") };
            if (tables.Contains(null))
                return null;
            DataSet ds = new DataSet();
            ds.Tables.AddRange(tables);
            return ds;
        }

        /// <summary>The student's unpaid exam registrations; null when the roll number does not exist
        /// (or on a database error).</summary>
        public DataTable GetStudentExamFees(string rollNo)
        {
            DataTable student = GetTable("select studentid from tblstudents where rollno = @p0", rollNo);
            if (student == null || student.Rows.Count == 0)
                return null;
            return GetTable(@"select s.studentid, s.studentname, m.semestername, b.branchname branch, r.semesterid,
                    to_char(r.dor, 'DD/MM/YYYY') dor, r.regamount, r.fine
                from tblexamregistrations r join tblstudents s on s.studentid = r.studentid
                    join tblbranches b on b.branchid = s.branchid join tblsemesters m on m.semesterid = r.semesterid
                where r.studentid = @p0 and r.receiptno is null order by r.semesterid", student.Rows[0]["studentid"]);
        }

        /// <summary>One receipt for the student's unpaid registrations of the semesters semIds
        /// ("4,5"); gives the new receipt number.</summary>
        public string SaveExamFeeReceipt(int studentId, string semIds, string dop, string rollNo, double amount, ref string receiptNo, int userId)
        {
            return FeeReceipt(out receiptNo, @"with r as (insert into tblexamfeereceipts(studentid, dop, amount, enteredby, entereddate)
                    values (@p0, cast(@p1 as date), @p2, @p3, @p4) returning receiptno),
                u as (update tblexamregistrations set receiptno = (select receiptno from r)
                    where studentid = @p0 and receiptno is null and semesterid = any(@p5))
                select receiptno from r",
                studentId, dop, amount, userId, General.ConvertUTCTimeToIndianTime(), FeeIds(semIds));
        }

        /// <summary>For a class and month: the students, their absences (doa as the page writes a
        /// date with "dd/MM/yyyy"), the course's periods, and the attendance fines of that month.</summary>
        public DataSet GetAbsenteesOnDay(int courseId, int branchId, int semesterId, int section, int month, int year, out double amountPerDay, out string error, string monthName, out int dueDay)
        {
            amountPerDay = 0;
            dueDay = 0;
            error = "";
            DataTable settings = GetTable("select amountperday, dueday from tblattendancefinesettings where courseid = @p0", courseId);
            if (settings == null)
            {
                error = "Database error";
                return null;
            }
            if (settings.Rows.Count == 0)
            {
                error = "Attendance fine per day is not set for the course";
                return null;
            }
            amountPerDay = Convert.ToDouble(settings.Rows[0]["amountperday"]);
            dueDay = Convert.ToInt32(settings.Rows[0]["dueday"]);

            const string classStudents = "select studentid from tblstudents where courseid = @p0 and branchid = @p1 and semesterid = @p2 and section = @p3";
            // The culture's date separator: the page compares doa with d.ToString("dd/MM/yyyy").
            string separator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
            DataTable[] tables = {
                GetTable(@"select studentid, rollno, studentname from tblstudents
                    where courseid = @p0 and branchid = @p1 and semesterid = @p2 and section = @p3 order by rollno",
                    courseId, branchId, semesterId, section),
                GetTable(@"select studentid, to_char(doa, 'DD' || @p6 || 'MM' || @p6 || 'YYYY') doa, periodno from tblattendance
                    where studentid in (" + classStudents + ") and doa >= make_date(@p4, @p5, 1) and doa < make_date(@p4, @p5, 1) + interval '1 month'",
                    courseId, branchId, semesterId, section, year, month, separator),
                GetTable("select period, breaktime from tblperiods where courseid = @p0 order by period", courseId),
                GetTable(@"select studentid, dop, amount from tblstudentfines
                    where fineid = 1 and monthnyear = @p4 and studentid in (" + classStudents + ") order by dop nulls first",
                    courseId, branchId, semesterId, section, monthName + "-" + year) };
            if (tables.Contains(null))
            {
                error = "Database error";
                return null;
            }
            DataSet ds = new DataSet();
            ds.Tables.AddRange(tables);
            return ds;
        }

        /// <summary>Stores the fines (one month's, fine 1) in place of the unpaid ones of that month
        /// of the students allIds ("1,2,"); a student whose fine of that month is paid keeps it and gets no other.</summary>
        public string SaveStudentAttendanceFines(DataTable fines, string allIds)
        {
            if (fines.Rows.Count == 0)
                return "";
            return InTransaction(con =>
            {
                Command(con, "delete from tblstudentfines where fineid = 1 and monthnyear = @p0 and dop is null and studentid = any(@p1)",
                    new object[] { fines.Rows[0]["MonthNYear"], FeeIds(allIds) }).ExecuteNonQuery();
                foreach (DataRow row in fines.Rows)
                    Command(con, @"insert into tblstudentfines(studentid, fineid, monthnyear, amount, duedate) select @p0, @p1, @p2, @p3, @p4
                        where not exists (select 1 from tblstudentfines where studentid = @p0 and fineid = 1 and monthnyear = @p2 and dop is not null)",
                        new object[] { row["StudentId"], Convert.ToInt32(row["FineId"]), row["MonthNYear"], row["Amount"], row["DueDate"] }).ExecuteNonQuery();
                return "";
            });
        }

        /// <summary>The student (with the course's late fine per day) and the unpaid attendance fines;
        /// an unknown roll number sets error.</summary>
        public DataSet GetStudentAttendanceFine(string rollNo, ref string error)
        {
            DataTable student = GetTable(@"select s.studentname, b.branchname branch, m.semestername semester, s.studentid,
                    coalesce(f.latefine, 0) latefine
                from tblstudents s join tblbranches b on b.branchid = s.branchid join tblsemesters m on m.semesterid = s.semesterid
                    left join tblattendancefinesettings f on f.courseid = s.courseid
                where s.rollno = @p0", rollNo);
            DataTable fines = student == null || student.Rows.Count == 0 ? null
                : GetTable(@"select monthnyear, amount, duedate from tblstudentfines
                    where studentid = @p0 and fineid = 1 and dop is null order by slno", student.Rows[0]["studentid"]);
            if (student == null || (student.Rows.Count > 0 && fines == null))
            {
                error = "Database error";
                return null;
            }
            if (student.Rows.Count == 0)
            {
                error = "Invalid roll number";
                return null;
            }
            DataSet ds = new DataSet();
            ds.Tables.AddRange(new[] { student, fines });
            return ds;
        }

        /// <summary>Pays the student's unpaid attendance fines of the months ("November-2026,") with
        /// their late fines ("10.00,") on today's date; gives the receipt's number.</summary>
        public string SaveAttendanceFineReceipt(string rollNo, string months, int studentId, ref int paymentId, double amount, string fines, int userId)
        {
            string[] monthList = months.Split(',').Where(m => m != "").ToArray();
            decimal[] lateFines = fines.Split(',').Where(f => f != "").Select(f => decimal.Parse(f, CultureInfo.InvariantCulture)).ToArray();
            DateTime now = General.ConvertUTCTimeToIndianTime();
            string receiptNo;
            string error = FeeReceipt(out receiptNo, @"with r as (insert into tblfinereceipts(studentid, dop, amount, enteredby, entereddate)
                    values (@p0, @p1, @p2, @p3, @p4) returning receiptno),
                u as (update tblstudentfines f set dop = @p1, latefine = m.latefine, receiptno = (select receiptno from r)
                    from unnest(@p5, @p6) m(monthnyear, latefine)
                    where f.studentid = @p0 and f.fineid = 1 and f.dop is null and f.monthnyear = m.monthnyear)
                select receiptno from r",
                studentId, now.Date, amount, userId, now, monthList, lateFines);
            if (error == "")
                paymentId = int.Parse(receiptNo);
            return error;
        }

        /// <summary>Attendance fines paid between the dates (yyyy-MM-dd), late fine included.</summary>
        public DataTable ShowAttendanceFineReport(string from, string to)
        {
            return GetTable(@"select f.amount + f.latefine amount, s.rollno, s.studentname, f.monthnyear, to_char(f.dop, 'DD/MM/YYYY') dop
                from tblstudentfines f join tblstudents s on s.studentid = f.studentid
                where f.fineid = 1 and f.dop between cast(@p0 as date) and cast(@p1 as date) order by f.dop, s.rollno", from, to);
        }

        /// <summary>The ids of a list such as "4,5" or "1,2," (a trailing comma ends the page's lists).</summary>
        private static int[] FeeIds(string list)
        {
            return list.Split(',').Where(s => s != "").Select(int.Parse).ToArray();
        }

        /// <summary>Runs a statement that saves a receipt and selects its number: "" or the error.</summary>
        private static string FeeReceipt(out string receiptNo, string sql, params object[] values)
        {
            receiptNo = "";
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                    receiptNo = Command(con, sql, values).ExecuteScalar().ToString();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
