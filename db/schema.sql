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
