-- Rows the jobs need that no page of this module creates.

insert into tblBanks(bankname) values ('SBI'), ('HYDERABAD SBH'), ('VISAKAHAPATNAM SBH'), ('CANARA'),
    ('INDIAN KOTAK MAHINDRA BANK LTD'), ('STATE BANK OF HYDERABAD - SAGAR');

insert into tblEmployees(employeecode, employeename) values ('E001', 'Accounts Officer'), ('E002', 'Cashier');
