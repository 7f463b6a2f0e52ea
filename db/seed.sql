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

-- Bills: suppliers, stores and library orders with their bills, transport bills
update tblDepartments set isadmin = true where departmentname = 'Administration';

insert into tblRevenueHeads(revenuename, headtype, displayorder) values
    ('Stores Purchases', 'E', 10), ('Library Books', 'E', 11), ('Vehicle Fuel', 'E', 12), ('Vehicle Repairs', 'E', 13);

insert into tblSuppliers(suppliername, address) values
    ('Sri Lakshmi Stationers', 'Guntur'), ('Sai Computers', 'Vijayawada'), ('Vijaya Book House', 'Hyderabad'),
    ('Krishna Fuels', 'Guntur'), ('Ravi Auto Works', 'Guntur'), ('Srinivasa Traders', 'Tenali');

insert into tblItems(itemname) values ('A4 Paper Ream'), ('Whiteboard Marker'), ('Printer Toner'), ('Keyboard'),
    ('Mouse'), ('Lubricating Oil 5L'), ('Cotton Waste 1kg');

-- Orders 1 and 2: general stores; 3: Computer Science's; 4: Mechanical's consumables.
insert into tblPurchaseOrders(ponumber, potype, departmentid, supplierid, podate)
select n, t, (select departmentid from tblDepartments where departmentname = d), s, o::date from (values
    ('PO/S/2026/001', 'S', 'Administration', 1, '2026-11-05'), ('PO/S/2026/002', 'S', 'Administration', 2, '2026-11-12'),
    ('PO/D/2026/001', 'D', 'Computer Science', 2, '2026-11-15'), ('PO/C/2026/001', 'C', 'Mechanical', 6, '2026-11-18')) v(n, t, d, s, o);

insert into tblPurchaseOrderDetails(poid, itemid, unitrate, quantity, recqty) values
    (1, 1, 250, 20, 20), (1, 2, 30, 50, 40), (2, 3, 2800, 2, 2), (3, 4, 450, 10, 10), (3, 5, 250, 10, null),
    (4, 6, 900, 4, 4), (4, 7, 60, 20, 20);

insert into tblLibraryOrders(ponumber, departmentid, supplierid, orderdate)
select 'LO/2026/001', departmentid, 3, date '2026-11-08' from tblDepartments where departmentname = 'Computer Science';

insert into tblLibraryOrderDetails(orderid, title, authorname, publishername, unitrate, reqqty, recqty) values
    (1, 'Introduction to Algorithms', 'Thomas H. Cormen', 'MIT Press', 1250, 3, 2),
    (1, 'Operating System Concepts', 'Abraham Silberschatz', 'Wiley', 850, 2, null);

insert into tblSupplierBills(poid, orderid, billno, billdate, expenditureid, amount, misccharges, amountpaid)
select p, o, n, b::date, (select revenueid from tblRevenueHeads where revenuename = h), a, m, pd from (values
    (1, null, 'SLS-1182', '2026-11-10', 'Stores Purchases', 6200, 150, 0),
    (2, null, 'SC-2231', '2026-11-16', 'Stores Purchases', 5600, 0, 1600),
    (3, null, 'SC-2240', '2026-11-20', 'Stores Purchases', 4500, 0, 0),
    (4, null, 'ST-0077', '2026-11-22', 'Stores Purchases', 4800, 200, 0),
    (null, 1, 'VBH-501', '2026-11-14', 'Library Books', 2500, 100, 0)) v(p, o, n, b, h, a, m, pd);

insert into tblTransportBills(billno, expenditureid, vehicleno, billdate, billedby, supplierid, amount, misccharges, amountpaid)
select n, (select revenueid from tblRevenueHeads where revenuename = h), v, b::date, w, s, a, m, pd from (values
    ('KF-3391', 'Vehicle Fuel', 'AP07 TB 1234', '2026-11-20', 'Ramesh', 4, 7800, 0, 0),
    ('RAW-118', 'Vehicle Repairs', 'AP07 TB 5678', '2026-11-25', 'Suresh', 5, 3400, 250, 1000)) x(n, h, v, b, w, s, a, m, pd);

-- Cheques: cheques from parties, not cleared
insert into AccReceivedCheques(chequetype, chequedate, chequenumber, bankname, companyname, chequeamount, narration) values
    ('Cheque', '2026-11-20', '304511', 'CANARA', 'Sri Sai Traders', 12500, 'Hall rent'),
    ('DD', '2026-11-24', '771204', 'SBI', 'Vasavi Book House', 4800, 'Canteen lease'),
    ('Cheque', '2026-12-01', '118930', 'ANDHRA BANK', 'Lakshmi Enterprises', 2300, 'Scrap sale');
