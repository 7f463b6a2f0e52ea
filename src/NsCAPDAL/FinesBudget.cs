using System;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPAdminDAL : CAPDAL
    {
        /// <summary>The fine types; fine 1 is the attendance fine.</summary>
        public DataTable GetFines()
        {
            return GetTable("select fineid, finetype from tblfines order by fineid");
        }

        /// <summary>Inserts the fine type when fineId is 0, else renames the fine fineId.</summary>
        public string SaveFine(int fineId, string fineType)
        {
            if (fineId == 0)
                return Execute("insert into tblfines(finetype) values(@p0)", fineType);
            return Execute("update tblfines set finetype = @p0 where fineid = @p1", fineType, fineId);
        }

        public string DeleteFine(int fineId)
        {
            return Execute("delete from tblfines where fineid = @p0", fineId);
        }
    }

    public partial class CAPStoresDAL : CAPDAL
    {
        /// <summary>Every department with its budget amount for the year (0 where none).</summary>
        public DataTable GetBudgetDetails(string year)
        {
            return GetTable(@"select d.departmentid, d.departmentname, coalesce(b.amount, 0)::float8 amount
                from tbldepartments d left join tblbudgetamounts b on b.departmentid = d.departmentid and b.budyear = @p0
                order by d.departmentid", year);
        }

        /// <summary>Replaces the year's budget amounts with the rows of dt (columns Id, DeptId, Amount, BudYear).</summary>
        public string SaveBudgetDetails(string year, DataTable dt)
        {
            return InTransaction(con =>
            {
                Command(con, "delete from tblbudgetamounts where budyear = @p0", new object[] { year }).ExecuteNonQuery();
                foreach (DataRow row in dt.Rows)
                    Command(con, "insert into tblbudgetamounts(departmentid, budyear, amount) values(@p0, @p1, @p2)",
                        new object[] { row["DeptId"], year, row["Amount"] }).ExecuteNonQuery();
                return "";
            });
        }
    }
}
