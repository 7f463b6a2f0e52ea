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
