/*
 * Exercises the exam fee, attendance fine, fine receipt and fines report pages through signed-in
 * Ajax calls. Each test checks both the returned HTML fragment and the rows that Site.Scalar reads
 * back from the database. Most tests start from the seeded students and course 1. One test inserts
 * its own T3 course so that its rows can be told apart. Order matters inside each test: a list is
 * shown, fines are saved, then the list is shown again, so each later assertion sees the state the
 * earlier calls left behind.
 */
using System.Text.RegularExpressions;

/// <summary>Exam fee receipt, attendance fines, fine receipt and fines report, over the seed's class.</summary>
public class StudentFeesTests
{
    /// <summary>
    /// Looks up the id the database gave a seeded student. The pages echo this id in title
    /// attributes, so assertions build the expected HTML from it.
    /// </summary>
    static async Task<int> StudentId(string rollNo)
    {
        return Convert.ToInt32(await Site.Scalar("select studentid from tblstudents where rollno = $1", rollNo));
    }

    [Fact]
    public async Task ExamFeeDuesPaidByOneReceipt()
    {
        const string Page = "Accounts_examfee";
        Site site = await Site.SignIn();
        Assert.Contains("EXAM FEE RECEIPT", await site.Get("Accounts/examfee.aspx"));
        int studentId = await StudentId("21CS002");

        // The dues list for 21CS002 has two rows whose last cells carry ids td4 and td5. The first
        // row is 600.00 plus 100.00, making 700.00; adding the 800.00 row gives the 1500.00 total.
        // The receipt below pays both rows by passing "4,5".
        string dues = await site.Ajax(Page, "ShowStudentExamFees", "21CS002");
        Assert.Contains("id='spnName' title='" + studentId + "'>Bhavani Devi</span>", dues);
        Assert.Contains("<td align='left'>15/04/2026</td><td align='right'>600.00</td><td align='right'>100.00</td><td align='right' id='td4'>700.00</td>", dues);
        Assert.Contains("id='td5'>800.00</td>", dues);
        Assert.Contains("<span id='spnTotal'>1500.00</span>", dues);

        string receipt = await site.Ajax(Page, "SaveReceipt", studentId, "4,5", "1500.00", "21CS002", "14/12/2026",
            "Bhavani Devi", "Computer Science and Engineering", "II-II", "II-II, III-I");
        // The receipt number is not parsed from the page's reply. The newest receipt of this
        // student for 1500 is taken as the one just saved, and the receipt HTML must show that
        // number after ": ".
        object receiptNo = await Site.Scalar("select max(receiptno) from tblexamfeereceipts where studentid = $1 and amount = 1500", studentId);
        Assert.Contains(": " + receiptNo + "</td>", receipt);
        Assert.Contains(": 14/12/2026</td>", receipt);
        Assert.Contains("<td align='left'>Exam Fee (II-II, III-I)</td><td align='right'>1500.00</td>", receipt);
        // 1500 is worded in full in the receipt.
        Assert.Contains("Rupees One Thousand Five Hundred Only", receipt);
        // Exactly one row has this receipt number, and it records 1 as the user who entered it.
        Assert.Equal(1L, await Site.Scalar("select count(*) from tblexamfeereceipts where receiptno = $1 and enteredby = 1", receiptNo));

        // Once paid, the same roll number has nothing due. An unknown roll number gets an error
        // text instead of a dues table.
        Assert.Contains("No exam fee dues", await site.Ajax(Page, "ShowStudentExamFees", "21CS002"));
        Assert.Contains("Invalid roll number", await site.Ajax(Page, "ShowStudentExamFees", "NO-SUCH-ROLL"));
    }

    [Fact]
    public async Task AttendanceFinesForFullAndHalfDays()
    {
        const string Page = "Accounts_attendancefine";
        Site site = await Site.SignIn();
        string page = await site.Get("Accounts/attendancefine.aspx");
        Assert.Contains("data-course=\"1\">Computer Science and Engineering</option>", page);
        int anil = await StudentId("21CS001"), bhavani = await StudentId("21CS002");

        // 21CS001: every period of one day and the first half of another; 21CS002: a second half.
        string list = await site.Ajax(Page, "ShowAbsenteesList", 1, 1, 5, 1, 11, 2026, true, "November", "CSE", "III-I");
        // For the fine month of November, the list proposes 10-Dec-2026 as the due date.
        Assert.Contains("id='tblStudents' title='10-Dec-2026'", list);
        // The columns are full days, half days, then an editable amount. One full day plus one
        // half day gives 150.00, while 21CS002's single half day gives 50.00. So this course
        // charges 100 a full day and 50 a half day.
        Assert.Contains("<td title='" + anil + "'>21CS001</td><td >Anil Kumar</td><td align='right'>1</td><td align='right'>1</td><td align='right'><input type='text' style='text-align:right;width:75px' id='txt_1' value='150.00'", list);
        Assert.Contains("<td title='" + bhavani + "'>21CS002</td><td >Bhavani Devi</td><td align='right'>0</td><td align='right'>1</td><td align='right'><input type='text' style='text-align:right;width:75px' id='txt_2' value='50.00'", list);
        // 21CS003 is not listed at all, rather than listed with a zero fine.
        Assert.DoesNotContain("21CS003", list);
        // Nothing is saved yet for the month, so the button reads Generate; after a save it reads
        // Update.
        Assert.Contains("value='Generate'", list);

        // Ids and amounts are parallel lists, each ending in a comma. The typed 120 replaces the
        // proposed 150 for 21CS001, and an empty reply means the save succeeded.
        Assert.Equal("", await site.Ajax(Page, "SaveAttendanceFines", anil + "," + bhavani + ",", "120,50,", "November-2026", "10-Dec-2026"));
        list = await site.Ajax(Page, "ShowAbsenteesList", 1, 1, 5, 1, 11, 2026, true, "November", "CSE", "III-I");
        Assert.Contains("value='Update'", list);
        Assert.Contains("id='txt_1' value='120.00'", list);
        // The due date text 10-Dec-2026 is stored as a date, and dop stays null while the fine is
        // unpaid.
        Assert.Equal(new DateOnly(2026, 12, 10), await Site.Scalar("select duedate from tblstudentfines where studentid = $1 and monthnyear = 'November-2026' and dop is null", anil));

        // Saved again: the unpaid fines are replaced, not added to.
        Assert.Equal("", await site.Ajax(Page, "SaveAttendanceFines", anil + "," + bhavani + ",", "130,50,", "November-2026", "10-Dec-2026"));
        // This count covers every row of the month, paid or not, and it is still one.
        Assert.Equal(1L, await Site.Scalar("select count(*) from tblstudentfines where studentid = $1 and monthnyear = 'November-2026'", anil));

        // Updated after 21CS002 paid: the paid fine stays the only one of the month; 21CS001's is replaced.
        await site.Ajax("Accounts_finereceipt", "SaveFineReceipt", "21CS002", 50.0, "November-2026,", "50.00,", bhavani, "Bhavani Devi",
            "Computer Science and Engineering", "III-I", "10/12/2026", "0.00,");
        Assert.Equal("", await site.Ajax(Page, "SaveAttendanceFines", anil + "," + bhavani + ",", "140,50,", "November-2026", "10-Dec-2026"));
        // count(dop) counts only paid rows, so "1 1" means one row that is the paid one. The third
        // save did not add an unpaid copy beside it.
        Assert.Equal("1 1", await Site.Scalar("select count(*) || ' ' || count(dop) from tblstudentfines where studentid = $1 and monthnyear = 'November-2026'", bhavani));
        // 21CS001's unpaid fine now holds 140, the amount from the latest save.
        Assert.Equal(140m, await Site.Scalar("select amount from tblstudentfines where studentid = $1 and monthnyear = 'November-2026' and dop is null", anil));

        // Course 99 has no fine settings, so the list is refused with a message.
        Assert.Contains("not set for the course", await site.Ajax(Page, "ShowAbsenteesList", 99, 1, 5, 1, 11, 2026, true, "November", "", ""));
    }

    [Fact]
    public async Task AttendanceFineOfACourseWithOneBreak()
    {
        // Four periods, a break after the second; absent for the first two periods of one day: a half day.
        int course = Convert.ToInt32(await Site.Scalar("insert into tblcourses(coursename) values('T3 M.Tech') returning courseid"));
        int branch = Convert.ToInt32(await Site.Scalar("insert into tblbranches(courseid, branchname) values($1, 'T3 VLSI') returning branchid", course));
        // generate_series writes periods 1 to 4, and only period 2 gets a breaktime of 15. That
        // splits the day into two halves of two periods each.
        await Site.Scalar(@"insert into tblperiods(courseid, period, fromtime, totime, breaktime)
            select $1, p, '09:00', '10:00', case p when 2 then 15 else 0 end from generate_series(1, 4) p", course);
        // This course charges 100 a day, due on day 10, and the October fine is later saved and
        // shown with due date 10-Nov-2026.
        await Site.Scalar("insert into tblattendancefinesettings(courseid, amountperday, dueday) values($1, 100, 10)", course);
        // The name holds < and >, so both the list and the fine receipt page must return it
        // HTML-encoded.
        int kiran = Convert.ToInt32(await Site.Scalar(@"insert into tblstudents(rollno, studentname, courseid, branchid, semesterid)
            values('T3MT001', 'T3 Kiran <Day Scholar>', $1, $2, 1) returning studentid", course, branch));
        // Absence from periods 1 and 2 on 5 October covers the whole first half, so the list shows
        // 0 full days and 1 half day.
        await Site.Scalar("insert into tblattendance(studentid, doa, periodno) select $1, '2026-10-05', p from generate_series(1, 2) p", kiran);
        Site site = await Site.SignIn();

        string list = await site.Ajax("Accounts_attendancefine", "ShowAbsenteesList", course, branch, 1, 1, 10, 2026, true, "October", "T3 VLSI", "I-I");
        Assert.Contains("<td >T3 Kiran &lt;Day Scholar&gt;</td><td align='right'>0</td><td align='right'>1</td>", list);
        // Saves half of the 100 a day, which is 50.
        Assert.Equal("", await site.Ajax("Accounts_attendancefine", "SaveAttendanceFines", kiran + ",", "50,", "October-2026", "10-Nov-2026"));
        // The fine is asked for on its due date, and the check here is only on the encoded name.
        Assert.Contains("<span id='spnName'>T3 Kiran &lt;Day Scholar&gt;</span>", await site.Ajax("Accounts_finereceipt", "ShowAttendanceFine", "T3MT001", "10/11/2026"));
    }

    [Fact]
    public async Task FineReceiptWithLateFineAndReport()
    {
        Site site = await Site.SignIn();
        int divya = await StudentId("21EC001");
        // 21EC001 is proposed 200.00 for November, and the test saves that amount unchanged.
        string list = await site.Ajax("Accounts_attendancefine", "ShowAbsenteesList", 1, 2, 5, 1, 11, 2026, true, "November", "ECE", "III-I");
        Assert.Contains("id='txt_1' value='200.00'", list);
        Assert.Equal("", await site.Ajax("Accounts_attendancefine", "SaveAttendanceFines", divya + ",", "200.00,", "November-2026", "10-Dec-2026"));

        const string Page = "Accounts_finereceipt";
        Assert.Contains("ATTENDANCE FINE RECEIPT", await site.Get("Accounts/finereceipt.aspx"));
        // On the due date 10/12/2026 itself, the late fine column shows .00.
        Assert.Contains("<td align='right'> 200.00</td><td align='right'> .00</td>", await site.Ajax(Page, "ShowAttendanceFine", "21EC001", "10/12/2026"));
        // Five days after the due date: 2 a day.
        string fines = await site.Ajax(Page, "ShowAttendanceFine", "21EC001", "15/12/2026");
        Assert.Contains("id='tblFines' title='" + divya + "'", fines);
        // The columns are month, fine, late fine and total.
        Assert.Contains("<td align='left'>November-2026</td><td align='right'> 200.00</td><td align='right'> 10.00</td><td align='right'> 210.00</td>", fines);

        // The total 210.0 must agree with the per-month lists: "210.00," as the month's amount and
        // "10.00," as its late fine.
        string receipt = await site.Ajax(Page, "SaveFineReceipt", "21EC001", 210.0, "November-2026,", "210.00,", divya, "Divya Rani",
            "Electronics and Communication Engineering", "III-I", "15/12/2026", "10.00,");
        Assert.Contains("<td align='left'>November-2026</td><td align='right'>210.00</td>", receipt);
        Assert.Contains("Rupees Two Hundred Ten Only", receipt);
        // After payment nothing is left to show for 21EC001, and an unknown roll number gets an
        // error text.
        Assert.Contains("No attendance fine", await site.Ajax(Page, "ShowAttendanceFine", "21EC001", "15/12/2026"));
        Assert.Contains("Invalid roll number", await site.Ajax(Page, "ShowAttendanceFine", "NO-SUCH-ROLL", "15/12/2026"));

        // Paid today (the data layer is given no date).
        string today = DateTime.UtcNow.AddHours(5.5).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        // The report is asked for a single day, from today to today, because the payment date was
        // set by the data layer. Today is built as UTC plus five and a half hours, in dd/MM/yyyy.
        string report = await site.Ajax("Accounts_finesreport", "ShowReport", today, today);
        // Assert.Matches treats the expected text as a regular expression, so today's date is
        // escaped. The amount shown is the full 210.00 paid, late fine included.
        Assert.Matches("<td>21EC001</td><td>Divya Rani</td><td>November-2026</td><td>" + Regex.Escape(today) + "</td><td align='right'>210.00</td>", report);
        // The report output also includes its print button.
        Assert.Contains("onclick='PrintReport()'", report);
    }
}
