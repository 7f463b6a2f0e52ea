-- Rows the jobs need that no page of this module creates.

insert into tblBanks(bankname) values ('SBI'), ('HYDERABAD SBH'), ('VISAKAHAPATNAM SBH'), ('CANARA'),
    ('INDIAN KOTAK MAHINDRA BANK LTD'), ('STATE BANK OF HYDERABAD - SAGAR');

insert into tblEmployees(employeecode, employeename) values ('E001', 'Accounts Officer'), ('E002', 'Cashier');

insert into tblDepartments(departmentname) values ('Computer Science'), ('Electronics'), ('Mechanical'),
    ('Library'), ('Transport'), ('Administration');

insert into tblFines(fineid, finetype) values (1, 'Attendance Fine');
select setval('tblfines_fineid_seq', 1);

insert into tblCourses(coursename) values ('B.Tech');
insert into tblBranches(courseid, branchname) values (1, 'Computer Science and Engineering'), (1, 'Electronics and Communication Engineering');
insert into tblSemesters(semestername) values ('I-I'), ('I-II'), ('II-I'), ('II-II'), ('III-I'), ('III-II'), ('IV-I'), ('IV-II');
insert into tblStudents(rollno, studentname, courseid, branchid, semesterid, section) values
    ('21CS001', 'Anil Kumar', 1, 1, 5, 1),
    ('21CS002', 'Bhavani Devi', 1, 1, 5, 1),
    ('21CS003', 'Chandra Sekhar', 1, 1, 5, 1),
    ('21EC001', 'Divya Rani', 1, 2, 5, 1);

-- Heads
insert into tblRevenueHeads(revenueid, revenuename, headtype, displayorder, mode) values
    (1, 'Exam Fee', 'R', 1, 'S'),
    (2, 'Attendance Fine', 'R', 2, 'S'),
    (3, 'Fee Refund', 'E', 3, 'S'),
    (4, 'Tuition Fee', 'R', 4, 'U'),
    (5, 'Library Fee', 'R', 5, 'U'),
    (6, 'Transport Fee', 'R', 6, 'U'),
    (7, 'Salaries', 'E', 7, 'U'),
    (8, 'Electricity', 'E', 8, 'U'),
    (9, 'Bank Charges', 'B', 9, 'U');
select setval('tblrevenueheads_revenueid_seq', 9);

insert into tblRevenueHeadGroup(groupid, prefix, receiptno) values (1, 'TF', 1), (2, 'TR', 1);
insert into tblRevenueHeadGroupDetails(groupid, revenueid) values (1, 4), (1, 5), (2, 6);

-- Student fees: exam fee dues, the timetable and November 2026's absences
insert into tblExamRegistrations(studentid, semesterid, dor, regamount, fine) values
    (1, 5, '2026-10-20', 800, 0),
    (2, 4, '2026-04-15', 600, 100),
    (2, 5, '2026-10-20', 800, 0);

insert into tblPeriods(courseid, period, fromtime, totime, breaktime) values
    (1, 1, '09:00', '09:50', 0), (1, 2, '09:50', '10:40', 10), (1, 3, '10:50', '11:40', 0),
    (1, 4, '11:40', '12:30', 40), (1, 5, '13:10', '14:00', 0), (1, 6, '14:00', '14:50', 0),
    (1, 7, '14:50', '15:40', 0);

insert into tblAttendanceFineSettings(courseid, amountperday, dueday, latefine) values (1, 100, 10, 2);

-- 21CS001: a full day and a first half; 21CS002: a second half; 21EC001: two full days;
-- a single period missed counts nothing.
insert into tblAttendance(studentid, doa, periodno)
select 1, date '2026-11-02', p from generate_series(1, 7) p
union all select 1, date '2026-11-03', p from generate_series(1, 4) p
union all select 1, date '2026-11-04', 6
union all select 2, date '2026-11-05', p from generate_series(5, 7) p
union all select 4, d, p from generate_series(1, 7) p, unnest(array[date '2026-11-02', date '2026-11-09']) d;

-- Transactions: fees 21CS003 paid (the library fee not yet)
insert into tblFeeTypes(feename) values ('Tuition Fee'), ('Transport Fee'), ('Library Fee');
insert into tblAcademicYears(yearname) values ('2025-26'), ('2026-27');
insert into tblFeesDues(studentid, feetypeid, yearid, amount, paidamount) values
    (3, 1, 2, 35000, 35000), (3, 2, 2, 8000, 8000), (3, 3, 2, 1500, 0);
