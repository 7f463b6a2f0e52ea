-- Tables and functions of the Accounts module (PostgreSQL).

create table tblBanks (
    bankid serial primary key,
    bankname varchar(100) not null
);

create table tblBankAccounts (
    accno varchar(30) primary key,
    accholdername varchar(100) not null,
    bankid int not null references tblBanks,
    branch varchar(100),
    city varchar(50),
    opbalance int not null default 0,
    openingdate date
);

create table tblEmployees (
    employeeid serial primary key,
    employeecode varchar(20) not null unique,
    employeename varchar(100) not null
);

create table tblDepartments (
    departmentid serial primary key,
    departmentname varchar(100) not null,
    isadmin boolean not null default false
);

create table tblFines (
    fineid serial primary key,
    finetype varchar(100) not null
);

-- Students and their classes belong to other parts of the college system.
create table tblCourses (
    courseid serial primary key,
    coursename varchar(50) not null
);

create table tblBranches (
    branchid serial primary key,
    courseid int not null references tblCourses,
    branchname varchar(100) not null
);

create table tblSemesters (
    semesterid serial primary key,
    semestername varchar(20) not null
);

create table tblStudents (
    studentid serial primary key,
    rollno varchar(20) not null unique,
    studentname varchar(100) not null,
    courseid int not null references tblCourses,
    branchid int not null references tblBranches,
    semesterid int not null references tblSemesters,
    section int not null default 1
);

-- fines and budget
create table tblBudgetAmounts (
    departmentid int not null references tblDepartments,
    budyear varchar(4) not null,
    amount numeric(14,2) not null default 0,
    primary key (departmentid, budyear)
);

-- Heads
-- Every head: revenue (R), expenditure (E) or both (B). mode U: made by a user, may be deleted;
-- any other mode (S): a head the system needs. parentid: the head's main head.
create table tblRevenueHeads (
    revenueid serial primary key,
    revenuename varchar(100) not null,
    headtype char(1) not null check (headtype in ('R', 'E', 'B')),
    bankaccountno varchar(30) references tblBankAccounts on update cascade on delete set null,
    displayorder int not null default 0,
    mode char(1) not null default 'U',
    parentid int references tblRevenueHeads on delete set null
);

create function revenuehead_nodelete() returns trigger language plpgsql as $$
begin
    if old.mode <> 'U' then
        raise exception 'The head % is needed by the system and cannot be deleted', old.revenuename;
    end if;
    return old;
end $$;

create trigger revenuehead_nodelete before delete on tblRevenueHeads
    for each row execute function revenuehead_nodelete();

-- Receipt number series: a group's heads share its prefix; receiptno is the number its next receipt takes.
create table tblRevenueHeadGroup (
    groupid int primary key,
    prefix varchar(10) not null default '',
    receiptno int not null default 1
);

-- A head is in one group at most.
create table tblRevenueHeadGroupDetails (
    groupid int not null references tblRevenueHeadGroup on delete cascade,
    revenueid int not null unique references tblRevenueHeads on delete cascade
);

-- Student fees: exam fees, attendance fines, their receipts
create table tblExamFeeReceipts (
    receiptno serial primary key,
    studentid int not null references tblStudents,
    dop date not null,
    amount numeric(12,2) not null,
    enteredby int not null references tblEmployees,
    entereddate timestamp not null,
    -- cash unless the transactions page changes it; who changed or deleted the receipt, when and why (a deleted one stays)
    paymentmethod varchar(2) not null default 'CA',
    bankid int references tblBanks,
    branch varchar(100),
    ddorchequeno varchar(30),
    ddorchequedate date,
    narration varchar(500),
    updatedby int,
    updateddate timestamp,
    updatereason varchar(500),
    deletedby int,
    deleteddate timestamp,
    deletereason varchar(500)
);

-- Exam registrations belong to the examinations part of the college system: one row per semester
-- exam a student registered for, unpaid while receiptno is NULL.
create table tblExamRegistrations (
    regid serial primary key,
    studentid int not null references tblStudents,
    semesterid int not null references tblSemesters,
    dor date not null,
    regamount numeric(12,2) not null default 0,
    fine numeric(12,2) not null default 0,
    receiptno int references tblExamFeeReceipts
);

-- The timetable of a course: breaktime is the minutes of break after the period (0: none).
create table tblPeriods (
    courseid int not null references tblCourses,
    period smallint not null,
    fromtime time not null,
    totime time not null,
    breaktime smallint not null default 0,
    primary key (courseid, period)
);

-- Attendance belongs to another part of the system: one row per period a student was absent.
create table tblAttendance (
    studentid int not null references tblStudents,
    doa date not null,
    periodno smallint not null,
    primary key (studentid, doa, periodno)
);

-- Attendance fine of a course: per day of absence (half of it, rounded up, per half day), the
-- day of the next month the fines fall due (0: none) and the late fine per day after that.
create table tblAttendanceFineSettings (
    courseid int primary key references tblCourses,
    amountperday numeric(10,2) not null,
    dueday smallint not null default 0,
    latefine smallint not null default 0
);

create table tblFineReceipts (
    receiptno serial primary key,
    studentid int not null references tblStudents,
    dop date not null,
    amount numeric(12,2) not null,
    enteredby int not null references tblEmployees,
    entereddate timestamp not null,
    -- cash unless the transactions page changes it; who changed or deleted the receipt, when and why (a deleted one stays)
    paymentmethod varchar(2) not null default 'CA',
    bankid int references tblBanks,
    branch varchar(100),
    ddorchequeno varchar(30),
    ddorchequedate date,
    narration varchar(500),
    updatedby int,
    updateddate timestamp,
    updatereason varchar(500),
    deletedby int,
    deleteddate timestamp,
    deletereason varchar(500)
);

-- A student's fine for a month, unpaid while dop is NULL.
create table tblStudentFines (
    slno serial primary key,
    studentid int not null references tblStudents,
    fineid int not null references tblFines,
    monthnyear varchar(20) not null,
    amount numeric(12,2) not null,
    duedate date,
    dop date,
    latefine numeric(12,2) not null default 0,
    receiptno int references tblFineReceipts
);

-- Vouchers: receipts, expenditures, the cheques and DDs that receipts take in, journal entries.
-- Who entered a row and when; who changed it last, when and why; who deleted it, when and why.
-- Deleted rows stay, marked by deleteddate; the views tblAccReceipts and tblAccExpenditures hold
-- the rows not deleted, and every list and total reads them.

-- One row per head of a receipt; a receipt is one receipt number over its rows.
create table tblAccReceiptsAll (
    slno serial primary key,
    receiptno varchar(30) not null,            -- its group's prefix and running number
    groupid int,                               -- tblRevenueHeadGroup
    revenueid int not null references tblRevenueHeads,
    amount numeric(12,2) not null,
    recdate date not null,
    paymentmethod varchar(2) not null,         -- CA cash, CH cheque, DD demand draft
    bankid int references tblBanks,            -- the bank of the cheque or DD
    branch varchar(100),
    ddorchequeno varchar(30),
    ddorchequedate date,
    narration varchar(500),
    receivedby char(1) not null,               -- S a student, O anyone else
    receivedfrom varchar(100) not null,        -- the student's roll number, or the payer's name
    studentid int references tblStudents,
    refno varchar(30) not null,                -- source letter (A: this table) and the student id, 0 for none
    insertedby int,
    inserteddate timestamp not null,
    updatedby int,
    updateddate timestamp,
    updatereason varchar(500),
    deletedby int,
    deleteddate timestamp,
    deletereason varchar(500)
);
create index on tblAccReceiptsAll(recdate);
create index on tblAccReceiptsAll(receiptno);
create view tblAccReceipts as select * from tblAccReceiptsAll where deleteddate is null;

-- A cheque or DD a receipt took in (one per receipt, its total), until deposited in an account.
create table tblAccReceivedCheques (
    sno serial primary key,
    receiptno varchar(30) not null,
    receiptdate date not null,
    paymentmethod varchar(2) not null,         -- CH or DD
    ddno varchar(30),
    dddate date,
    bankid int references tblBanks,
    branch varchar(100),
    amount numeric(12,2) not null,
    receivedfrom varchar(100) not null,
    depositedon date,
    depositedaccno varchar(30),
    depositedby int,
    encashed int not null default 0            -- 1 once deposited
);

-- Payments: expenditure vouchers, and whatever else pays money out.
create table tblAccExpendituresAll (
    slno serial primary key,                   -- the voucher number
    expenditureid int references tblRevenueHeads,
    amount numeric(12,2) not null,
    expdate date not null,
    paymentmethod varchar(2) not null,         -- CA cash, CH cheque, DD demand draft
    accno varchar(30),                         -- the college account paid from; null for cash
    bankid int references tblBanks,            -- that account's bank
    branch varchar(100),
    ddorchequeno varchar(30),
    ddorchequedate date,
    narration varchar(500),
    paidto varchar(100) not null,
    encashed boolean not null default false,   -- a cheque issued, once encashed
    refno varchar(30) not null,                -- type letter and id: E and slno for a voucher
    insertedby int,
    inserteddate timestamp not null,
    updatedby int,
    updateddate timestamp,
    updatereason varchar(500),
    deletedby int,
    deleteddate timestamp,
    deletereason varchar(500)
);
create index on tblAccExpendituresAll(expdate);
create view tblAccExpenditures as select * from tblAccExpendituresAll where deleteddate is null;

-- Journal entries.
create table tblAccountTransactions (
    transid serial primary key,
    transtype char(1) not null,                -- D debit, C credit
    transname varchar(100) not null,
    transdate date not null,
    amount numeric(12,2) not null,
    narration varchar(500),
    inserteddate timestamp not null
);

-- Transactions: fee dues and their refunds
-- Fee types, academic years and the fees each student owes and paid belong to the fee collection
-- part of the college system; refundamount is what was paid back.
create table tblFeeTypes (
    feetypeid serial primary key,
    feename varchar(100) not null
);

create table tblAcademicYears (
    yearid serial primary key,
    yearname varchar(20) not null
);

create table tblFeesDues (
    slno serial primary key,
    studentid int not null references tblStudents,
    feetypeid int not null references tblFeeTypes,
    yearid int not null references tblAcademicYears,
    amount numeric(12,2) not null,
    paidamount numeric(12,2) not null default 0,
    refundamount numeric(12,2) not null default 0
);

-- The fees a refund paid back; refno: the refund's slno among the expenditures (whose refno there is R and that slno).
create table tblFeeRefundDetails (
    refno int not null references tblAccExpendituresAll,
    serialno int not null references tblFeesDues,
    refundamount numeric(12,2) not null
);

-- Every receipt, deleted ones too (deleteddate set; lists and totals take the rows where it is null):
-- accounts receipts (source A), exam fee receipts (E, head 1) and fine receipts (F, of the fine type paid).
-- refno: the source letter, the student id (0 for none) and, for fines, _ and the fine id.
create view tblAllReceipts as
select 'A' source, r.slno, r.receiptno, h.revenuename head, r.amount, r.recdate, r.paymentmethod, r.bankid, r.branch,
    r.ddorchequeno, r.ddorchequedate, r.narration, r.receivedfrom, r.studentid, r.refno,
    r.insertedby, r.inserteddate, r.updatedby, r.updateddate, r.updatereason, r.deletedby, r.deleteddate, r.deletereason
from tblAccReceiptsAll r join tblRevenueHeads h on h.revenueid = r.revenueid
union all
select 'E', x.receiptno, x.receiptno::text, h.revenuename, x.amount, x.dop, x.paymentmethod, x.bankid, x.branch,
    x.ddorchequeno, x.ddorchequedate, x.narration, s.rollno, x.studentid, 'E' || x.studentid,
    x.enteredby, x.entereddate, x.updatedby, x.updateddate, x.updatereason, x.deletedby, x.deleteddate, x.deletereason
from tblExamFeeReceipts x join tblStudents s on s.studentid = x.studentid left join tblRevenueHeads h on h.revenueid = 1
union all
select 'F', f.receiptno, f.receiptno::text, t.finetype, f.amount, f.dop, f.paymentmethod, f.bankid, f.branch,
    f.ddorchequeno, f.ddorchequedate, f.narration, s.rollno, f.studentid, 'F' || f.studentid || '_' || t.fineid,
    f.enteredby, f.entereddate, f.updatedby, f.updateddate, f.updatereason, f.deletedby, f.deleteddate, f.deletereason
from tblFineReceipts f join tblStudents s on s.studentid = f.studentid
    join tblFines t on t.fineid = coalesce((select min(fineid) from tblStudentFines where receiptno = f.receiptno), 1);

-- Bills
-- Suppliers, orders and bills belong to the stores, library and transport sections of the college
-- system. The administration is the department marked isadmin (one at most).
create unique index on tblDepartments(isadmin) where isadmin;

create table tblSuppliers (
    supplierid serial primary key,
    suppliername varchar(100) not null,
    address varchar(200)
);

create table tblItems (
    itemid serial primary key,
    itemname varchar(100) not null
);

-- A stores order: S general stores (the administration's), D a department's, C consumables.
create table tblPurchaseOrders (
    poid serial primary key,
    ponumber varchar(30) not null,
    potype char(1) not null check (potype in ('S', 'D', 'C')),
    departmentid int not null references tblDepartments,
    supplierid int not null references tblSuppliers,
    podate date not null
);

-- recqty: NULL until the goods come.
create table tblPurchaseOrderDetails (
    poid int not null references tblPurchaseOrders,
    itemid int not null references tblItems,
    unitrate int not null,
    quantity int not null,
    recqty int,
    primary key (poid, itemid)
);

create table tblLibraryOrders (
    orderid serial primary key,
    ponumber varchar(30) not null,
    departmentid int not null references tblDepartments,
    supplierid int not null references tblSuppliers,
    orderdate date not null
);

create table tblLibraryOrderDetails (
    slno serial primary key,
    orderid int not null references tblLibraryOrders,
    title varchar(200) not null,
    authorname varchar(100),
    publishername varchar(100),
    unitrate int not null,
    reqqty int not null,
    recqty int
);

-- A supplier's bill for a stores order (poid) or a library order (orderid), charged to an
-- expenditure head; cleared once paid in full.
create table tblSupplierBills (
    billid serial primary key,
    poid int references tblPurchaseOrders,
    orderid int references tblLibraryOrders,
    billno varchar(30) not null,
    billdate date not null,
    expenditureid int not null references tblRevenueHeads,
    amount int not null,
    misccharges int not null default 0,
    amountpaid int not null default 0,
    check ((poid is null) <> (orderid is null)),
    constraint payment_within_balance check (amountpaid between 0 and amount + misccharges)
);

-- billedby: who entered the bill in the transport section.
create table tblTransportBills (
    serialno serial primary key,
    billno varchar(30) not null,
    expenditureid int not null references tblRevenueHeads,
    vehicleno varchar(20) not null,
    billdate date not null,
    billedby varchar(100) not null,
    supplierid int not null references tblSuppliers,
    amount int not null,
    misccharges int not null default 0,
    amountpaid int not null default 0,
    constraint payment_within_balance check (amountpaid between 0 and amount + misccharges)
);

-- Cash and bank
-- T-SQL's isnull, which given SQL calls.
create function isnull(anyelement, anyelement) returns anyelement language sql immutable as 'select coalesce($1, $2)';

-- Cash deposited into (D) or withdrawn from (W) a college account.
create table tblBankCashTransactions (
    serialno serial primary key,
    accountno varchar(30) not null references tblBankAccounts on update cascade,
    transtype char(1) not null check (transtype in ('D', 'W')),
    tdate date not null,
    amount int not null,
    narration varchar(500),
    enteredby int references tblEmployees,
    entereddate timestamp not null
);

-- The opening cash on hand: one row, entered once.
create table tblCashOnHand (
    onerow boolean primary key default true check (onerow),
    cashonhand int not null,
    cashondate date not null
);

-- Money into an account: cash (mode CA), or a received cheque or DD (CH, DD) whose receipt is recid.
create table tblBankDeposits (
    slno serial primary key,
    accno varchar(30) not null references tblBankAccounts on update cascade,
    amount numeric(12,2) not null,
    mode varchar(2) not null,
    ddate date not null,
    narration varchar(500),
    recid int references tblAccReceiptsAll
);

-- Money out of an account: cash (CA) or by cheque or DD (CH, DD) numbered chequeno.
create table tblBankWithdrawls (
    slno serial primary key,
    accno varchar(30) not null references tblBankAccounts on update cascade,
    amount numeric(12,2) not null,
    mode varchar(2) not null,
    wdate date not null,
    narration varchar(500),
    chequeno varchar(30)
);

-- Day book
-- The profit and loss page's totals per head between two dates typed as dd/MM/yyyy.
create function uspGetRevenues("FromDate" text, "ToDate" text) returns table(RevenueHead varchar, TotalAmount numeric)
language sql stable as $$
    select r.head, sum(r.amount) from tblAllReceipts r left join tblRevenueHeads h on h.revenuename = r.head
    where r.deleteddate is null and r.recdate between to_date("FromDate", 'DD/MM/YYYY') and to_date("ToDate", 'DD/MM/YYYY')
    group by r.head order by min(h.displayorder), r.head
$$;

create function uspGetExpenditures("FromDate" text, "ToDate" text) returns table(ExpenditureHead varchar, TotalAmount numeric)
language sql stable as $$
    select coalesce(h.revenuename, e.paidto), sum(e.amount) from tblAccExpenditures e left join tblRevenueHeads h on h.revenueid = e.expenditureid
    where e.expdate between to_date("FromDate", 'DD/MM/YYYY') and to_date("ToDate", 'DD/MM/YYYY')
    group by h.revenueid, coalesce(h.revenuename, e.paidto) order by min(h.displayorder), 1
$$;

-- Cheques
-- Cheques received from parties (companies); other parts of the college system take them in.
create table AccReceivedCheques (
    cheqid serial primary key,
    chequetype varchar(10) not null,           -- Cheque or DD
    chequedate date not null,
    chequenumber varchar(30) not null,
    bankname varchar(100),                     -- the bank chosen when cleared
    bankdetails varchar(200),                  -- what was typed beside it
    companyname varchar(100) not null,
    chequeamount numeric(12,2) not null,
    narration varchar(500),
    cheqstatus varchar(20) not null default 'NotCleared'
);

-- The cheques the college issued with expenditures that are not yet encashed.
create function uspGetAccIssuedCheques() returns table(ExpId int, ChqNo varchar, Amount numeric, PaidTo varchar, Encashed boolean)
language sql stable as $$
    select e.slno, e.ddorchequeno, e.amount, e.paidto, e.encashed from tblAccExpenditures e
    where e.paymentmethod = 'CH' and not e.encashed order by e.expdate, e.slno
$$;

-- Reports
-- Money into (D a deposit, S a receipt's cheque or DD deposited) and out of (W) the college's
-- accounts: what GetBankAccounts' current balance counts. headname: the other side (Cash, or the
-- head); serialno: the deposit's, the receipt's or the voucher's number; paidby: who paid or was paid.
create view tblBankTransactions as
select d.accno, case when d.recid is null then 'D' else 'S' end transtype, d.ddate tdate, d.slno recid,
    coalesce(h.revenuename, 'Cash') headname, coalesce(r.receiptno, d.slno::text) serialno, d.amount, d.narration,
    coalesce(r.receivedfrom, '') paidby
from tblBankDeposits d left join tblAccReceiptsAll r on r.slno = d.recid left join tblRevenueHeads h on h.revenueid = r.revenueid
union all
select c.accountno, c.transtype, c.tdate, c.serialno, 'Cash', c.serialno::text, cast(c.amount as numeric(12,2)), c.narration, coalesce(e.employeename, '')
from tblBankCashTransactions c left join tblEmployees e on e.employeeid = c.enteredby
union all
select w.accno, 'W', w.wdate, w.slno, case when w.mode = 'CA' then 'Cash' else 'Cheque ' || coalesce(w.chequeno, '') end,
    w.slno::text, w.amount, w.narration, ''
from tblBankWithdrawls w
union all
select x.accno, 'W', x.expdate, x.slno, coalesce(h.revenuename, ''), x.slno::text, x.amount, x.narration, x.paidto
from tblAccExpenditures x left join tblRevenueHeads h on h.revenueid = x.expenditureid
where x.accno is not null;

-- The daily bank report: the lines of the account accno (-1: every account) between the dates,
-- head All, Credits (money in) or Debits (money out). ($4: accno, also the name of a column.)
create function uspDailyBankReport("fromDate" timestamp, "toDate" timestamp, "head" text, "accno" text)
returns table (recid int, accno varchar, vchrdate date, vchrno text, credit numeric, debit numeric, particulars text, paidby text)
language sql stable as $$
    select t.recid, t.accno, t.tdate, t.serialno,
        case when t.transtype = 'W' then 0.00 else t.amount end, case when t.transtype = 'W' then t.amount else 0.00 end,
        t.headname || coalesce(' - ' || nullif(t.narration, ''), ''), t.paidby
    from tblBankTransactions t
    where t.tdate between cast("fromDate" as date) and cast("toDate" as date) and ($4 = '-1' or t.accno = $4)
        and ("head" = 'All' or ("head" = 'Credits') = (t.transtype <> 'W'))
    order by t.tdate, t.accno, t.transtype, t.recid
$$;
