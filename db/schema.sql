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
    departmentname varchar(100) not null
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
