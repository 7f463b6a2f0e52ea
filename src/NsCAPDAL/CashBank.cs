using System;
using System.Data;
using System.Web.UI.WebControls;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL : CAPDAL
    {
        /// <summary>Binds the rows of sql to the list, with the list's own DataTextField and DataValueField.</summary>
        public void FillDropDown(string sql, DropDownList ddl)
        {
            DataTable dt = GetTable(sql);
            if (dt == null)
                return;
            ddl.DataSource = dt;
            ddl.DataBind();
        }

        /// <summary>Runs the statement (or procedure) as given; "" or the error's message.</summary>
        public string SqlCommandExecution2(CommandType type, string sql)
        {
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, con) { CommandType = type })
                    cmd.ExecuteNonQuery();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }

    public partial class CAPEmpDAL : CAPDAL
    {
        /// <summary>Cash deposited into (D) or withdrawn from (W) an account: a new one when serialno
        /// is 0, else the change of the one serialno. empId 0: nobody signed in.</summary>
        public string InsertUpdateBankCashTransaction(int serialno, string accountno, char transtype, string transdate, int amount, string narration, int empId)
        {
            if (serialno == 0)
                return Execute(@"insert into tblbankcashtransactions(accountno, transtype, tdate, amount, narration, enteredby, entereddate)
                    values(@p0, @p1, cast(nullif(@p2, '') as date), @p3, @p4, nullif(@p5, 0), @p6)",
                    accountno, transtype.ToString(), transdate, amount, narration, empId, General.ConvertUTCTimeToIndianTime());
            return Execute(@"update tblbankcashtransactions set accountno = @p0, tdate = cast(nullif(@p1, '') as date), amount = @p2,
                    narration = @p3 where serialno = @p4", accountno, transdate, amount, narration, serialno);
        }

        /// <summary>The cash transactions of the type; an empty account or date leaves that filter out.</summary>
        public DataTable GetBankCashTransactions(char transtype, string accountno, string fromDate, string toDate)
        {
            return GetTable(@"select serialno, accountno, to_char(tdate, 'DD/MM/YYYY') tdate, amount, narration
                from tblbankcashtransactions
                where transtype = @p0 and (@p1 = '' or accountno = @p1)
                    and tdate >= coalesce(cast(nullif(@p2, '') as date), tdate) and tdate <= coalesce(cast(nullif(@p3, '') as date), tdate)
                order by tblbankcashtransactions.tdate, serialno", transtype.ToString(), accountno, fromDate, toDate);
        }

        public string DeleteBankCashTransaction(int serialno)
        {
            return Execute("delete from tblbankcashtransactions where serialno = @p0", serialno);
        }

        /// <summary>The opening cash on hand (cashondate as dd/MM/yyyy); no row until it is entered.</summary>
        public DataTable GetCashOnHand()
        {
            return GetTable("select cashonhand, to_char(cashondate, 'DD/MM/YYYY') cashondate from tblcashonhand");
        }

        /// <summary>The database refuses a second one.</summary>
        public string InsertCashOnHand(int amount, string ondate)
        {
            return Execute("insert into tblcashonhand(cashonhand, cashondate) values(@p0, cast(nullif(@p1, '') as date))", amount, ondate);
        }
    }
}
