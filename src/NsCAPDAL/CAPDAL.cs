using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    /// <summary>
    /// The connection (connection string CAPCon) and the ways the DAL classes run SQL: a table is
    /// null on a database error; a command gives "" on success and the error's message otherwise.
    /// Values go in as parameters @p0, @p1, ... in the order given.
    /// </summary>
    public abstract class CAPDAL
    {
        protected static NpgsqlConnection OpenConnection()
        {
            NpgsqlConnection con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["CAPCon"].ConnectionString);
            con.Open();
            return con;
        }

        protected static NpgsqlCommand Command(NpgsqlConnection con, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        protected static DataTable GetTable(string sql, params object[] values)
        {
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(Command(con, sql, values)))
                {
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Runs work in one transaction: committed when it returns "", else rolled back and
        /// its message returned; a database error gives the error's message.</summary>
        protected static string InTransaction(Func<NpgsqlConnection, string> work)
        {
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    string result = work(con);
                    if (result == "")
                        tran.Commit();
                    return result;
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        protected static string Execute(string sql, params object[] values)
        {
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                using (NpgsqlCommand cmd = Command(con, sql, values))
                    cmd.ExecuteNonQuery();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
