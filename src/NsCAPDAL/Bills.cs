using System;
using System.Data;
using System.Web.UI.WebControls;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPAdminDAL : CAPDAL, IDisposable
    {
        /// <summary>Binds the departments (text name, value id) under a first header item.</summary>
        public void FillDepartments(DropDownList ddl)
        {
            ddl.DataTextField = "departmentname";
            ddl.DataValueField = "departmentid";
            ddl.DataSource = GetTable("select departmentid, departmentname from tbldepartments order by departmentname");
            ddl.DataBind();
            ddl.Items.Insert(0, new ListItem("-Select Department-", ""));
        }

        /// <summary>The department marked as the administration; 0 when none is.</summary>
        public int GetAdminDepartmentId()
        {
            DataTable dt = GetTable("select departmentid from tbldepartments where isadmin");
            return dt == null || dt.Rows.Count == 0 ? 0 : Convert.ToInt32(dt.Rows[0]["departmentid"]);
        }

        /// <summary>Nothing to free: each call opens and closes its own connection.</summary>
        public void Dispose()
        {
        }
    }

    public partial class CAPStoresDAL : CAPDAL, IDisposable
    {
        /// <summary>A stores order's items; RecQty NULL while nothing has come.</summary>
        public DataTable GetPurchaseOrderDetails(int poId)
        {
            return GetTable(@"select i.itemname, d.unitrate, d.quantity, d.recqty
                from tblpurchaseorderdetails d join tblitems i on i.itemid = d.itemid where d.poid = @p0 order by i.itemname", poId);
        }

        /// <summary>Nothing to free: each call opens and closes its own connection.</summary>
        public void Dispose()
        {
        }
    }

    public partial class CAPEmpDAL : CAPDAL
    {
        /// <summary>A library order's books; RecQty NULL while none has come.</summary>
        public DataTable GetLibraryPODetails(int poId)
        {
            return GetTable(@"select title, authorname, publishername, unitrate, reqqty, recqty
                from tbllibraryorderdetails where orderid = @p0 order by slno", poId);
        }

        /// <summary>The bills not yet paid in full: stores bills of the type (S, D, C) or library bills (L)
        /// of the department, or every transport bill (T).</summary>
        public DataTable GetUnClearedBills(char type, int deptId)
        {
            if (type == 'T')
                return GetTable(@"select t.serialno, t.billno, h.revenuename expenditurename, t.vehicleno,
                        to_char(t.billdate, 'DD/MM/YYYY') billdate, t.billedby, t.amount, t.misccharges, t.amountpaid,
                        t.amount + t.misccharges - t.amountpaid balance, s.suppliername
                    from tbltransportbills t join tblrevenueheads h on h.revenueid = t.expenditureid
                        join tblsuppliers s on s.supplierid = t.supplierid
                    where t.amountpaid < t.amount + t.misccharges order by t.billdate, t.serialno");
            return GetTable(@"select b.billid id, coalesce(b.poid, b.orderid) poid, coalesce(p.ponumber, l.ponumber) ponumber,
                    b.billno, b.amount, b.misccharges, b.amountpaid, b.amount + b.misccharges - b.amountpaid balance,
                    s.supplierid, s.suppliername
                from tblsupplierbills b left join tblpurchaseorders p on p.poid = b.poid
                    left join tbllibraryorders l on l.orderid = b.orderid
                    join tblsuppliers s on s.supplierid = coalesce(p.supplierid, l.supplierid)
                where coalesce(p.potype, 'L') = @p0 and coalesce(p.departmentid, l.departmentid) = @p1
                    and b.amountpaid < b.amount + b.misccharges
                order by b.billdate, b.billid", type.ToString(), deptId);
        }

        /// <summary>Clears the bill by paying its whole balance in cash.</summary>
        public string BillClearing(char type, int id)
        {
            DataTable dt = type == 'T'
                ? GetTable("select amount + misccharges - amountpaid from tbltransportbills where serialno = @p0", id)
                : GetTable("select amount + misccharges - amountpaid from tblsupplierbills where billid = @p0", id);
            if (dt == null)
                return "Database error";
            if (dt.Rows.Count == 0)
                return "No such bill";
            return BillClearing2(type.ToString(), id + ":" + dt.Rows[0][0], "CA", "", "", "", "");
        }

        /// <summary>Pays the bills of data ("billid:amount", comma separated) from the account ("" or "-1"
        /// for cash): each bill's amount paid rises, and each payment is an expenditure of the bill's
        /// head to its supplier, dated today, with reference the type letter and the bill id.</summary>
        public string BillClearing2(string type, string data, string payMethod, string account, string ddNo, string branch, string ddDate)
        {
            bool cash = payMethod == "CA";
            if (cash || account == "-1")
                account = "";
            string bills = type == "T"
                ? @"update tbltransportbills set amountpaid = amountpaid + @p1 where serialno = @p0
                    returning serialno id, expenditureid, supplierid, 'Bill ' || billno || ', vehicle ' || vehicleno narration"
                : @"update tblsupplierbills b set amountpaid = b.amountpaid + @p1
                    from tblsupplierbills o left join tblpurchaseorders p on p.poid = o.poid left join tbllibraryorders l on l.orderid = o.orderid
                    where b.billid = @p0 and o.billid = b.billid
                    returning b.billid id, b.expenditureid, coalesce(p.supplierid, l.supplierid) supplierid,
                        'Bill ' || b.billno || ' of ' || coalesce(p.ponumber, l.ponumber) narration";
            return InTransaction(con =>
            {
                foreach (string bill in data.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = bill.Split(':');
                    int id = int.Parse(parts[0]), amount = int.Parse(parts[1]);
                    if (amount <= 0)
                        return "The amount to pay must be more than 0";
                    int rows = Command(con, "with b as (" + bills + @")
                        insert into tblaccexpendituresall(expenditureid, amount, expdate, paymentmethod, accno, bankid, branch,
                            ddorchequeno, ddorchequedate, narration, paidto, refno, inserteddate)
                        select b.expenditureid, @p1, @p2, @p3, nullif(@p4, ''), (select bankid from tblbankaccounts where accno = @p4),
                            nullif(@p5, ''), nullif(@p6, ''), cast(nullif(@p7, '') as date), b.narration, s.suppliername, @p8 || b.id, @p9
                        from b join tblsuppliers s on s.supplierid = b.supplierid",
                        new object[] { id, amount, General.ConvertUTCTimeToIndianTime().Date, payMethod, account,
                            cash ? "" : branch, cash ? "" : ddNo, cash ? "" : ddDate, type, General.ConvertUTCTimeToIndianTime() }).ExecuteNonQuery();
                    if (rows == 0)
                        return "No such bill: " + id;
                }
                return "";
            });
        }
    }
}
