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
