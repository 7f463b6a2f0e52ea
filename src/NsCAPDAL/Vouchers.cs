/*
 * Stores data methods for bank lookups and for saving receipts and expenditure vouchers in
 * PostgreSQL through Npgsql, plus a journal insert for the employee data class. Each saver returns
 * an empty string on success or the exception message on failure. It also hands back the numbers
 * the caller prints on the voucher or receipt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL : CAPDAL
    {
        public DataTable GetBanks()
        {
            return GetTable("select bankid, bankname from tblbanks order by bankname");
        }

        /// <summary>The college's accounts.</summary>
        public DataTable GetCollegeBanks()
        {
            // Each account's display text is the bank name, ' - ' and the account number, while
            // its value stays the bare number.
            return GetTable("select a.accno, b.bankname || ' - ' || a.accno bankname from tblbankaccounts a join tblbanks b on b.bankid = a.bankid order by b.bankname, a.accno");
        }

        /// <summary>
        /// Saves one receipt: a line per head of strRevenueId/strAmount ("id,id," and "amount,amount,"),
        /// or the one head RevenueId with Amount when the lists are empty; the receipt number is the
        /// group's prefix and its running number moved on by one. receivedby 'S': ReceivedFrom is a
        /// student's roll number. A cheque or DD is also kept to be deposited (tblAccReceivedCheques).
        /// </summary>
        public string InsertAccReceiptDetails(int RevenueId, int Amount, DateTime DOP, string PayMethod, int BankId, string DDNo, string Branch, DateTime DDDate, string Narration, string ReceivedFrom, out int RCODE, out string studname, out string paydate, out string ord, out string roll, int empId, string strRevenueId, string strAmount, int groupId, char receivedby)
        {
            RCODE = 0; studname = ""; paydate = DOP.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture); ord = ""; roll = "";
            List<int[]> lines = new List<int[]>();
            // Trailing commas give empty pieces, which RemoveEmptyEntries drops, so "3,5," yields
            // two ids.
            string[] ids = (strRevenueId ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] amounts = (strAmount ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // A count mismatch is refused before any database work; int.Parse on a non-numeric
            // piece throws here, outside the try.
            if (ids.Length != amounts.Length)
                return "Heads and amounts do not match";
            for (int i = 0; i < ids.Length; i++)
                lines.Add(new int[] { int.Parse(ids[i]), int.Parse(amounts[i]) });
            // Empty lists fall back to the single head RevenueId with Amount.
            if (lines.Count == 0)
                lines.Add(new int[] { RevenueId, Amount });
            bool cash = PayMethod == "CA";
            try
            {
                using (NpgsqlConnection con = OpenConnection())
                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    object studentId = DBNull.Value;
                    if (receivedby == 'S')
                    {
                        // For a student payer the roll number must exist; the roll and name found
                        // are returned, and the id is stored on every line.
                        using (NpgsqlCommand cmd = Command(con, "select studentid, studentname, rollno from tblstudents where rollno = @p0", new object[] { ReceivedFrom }))
                        using (NpgsqlDataReader dr = cmd.ExecuteReader())
                        {
                            // No row has been written yet when this returns.
                            if (!dr.Read())
                                return "Roll number " + ReceivedFrom + " does not exist";
                            studentId = dr.GetInt32(0);
                            studname = dr.GetString(1);
                            roll = dr.GetString(2);
                        }
                    }
                    // The counter is moved on and read in one statement. RETURNING sees the new
                    // value, so receiptno - 1 is the number this receipt takes: a group at 41
                    // becomes 42, and this receipt is numbered 41 after the group's prefix.
                    using (NpgsqlCommand cmd = Command(con, "update tblrevenueheadgroup set receiptno = receiptno + 1 where groupid = @p0 returning prefix, receiptno - 1 receiptno", new object[] { groupId }))
                    using (NpgsqlDataReader dr = cmd.ExecuteReader())
                    {
                        if (!dr.Read())
                            return "The head belongs to no receipt group";
                        RCODE = Convert.ToInt32(dr["receiptno"]);
                        ord = dr["prefix"].ToString() + RCODE;
                    }
                    DateTime now = General.ConvertUTCTimeToIndianTime();
                    // refno is A followed by the student id, or A0 when the payer is not a
                    // student.
                    string refNo = "A" + (studentId == DBNull.Value ? 0 : (int)studentId);
                    int total = 0;
                    foreach (int[] line in lines)
                    {
                        // Each head gets its own row under the same receipt number; bank, branch,
                        // DD number and DD date are stored as NULL for cash.
                        Command(con, @"insert into tblaccreceiptsall(receiptno, groupid, revenueid, amount, recdate, paymentmethod, bankid, branch,
                                ddorchequeno, ddorchequedate, narration, receivedby, receivedfrom, studentid, refno, insertedby, inserteddate)
                            values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)",
                            new object[] { ord, groupId, line[0], line[1], DOP.Date, PayMethod, cash ? null : (object)BankId, cash ? null : Branch,
                                cash ? null : DDNo, cash ? null : (object)DDDate.Date, Narration, receivedby.ToString(), receivedby == 'S' ? roll : ReceivedFrom, studentId, refNo, empId, now }).ExecuteNonQuery();
                        // total is the sum of all lines and becomes the amount of the cheque kept
                        // for deposit.
                        total += line[1];
                    }
                    // Any method other than CA counts as a cheque or DD.
                    if (!cash)
                        Command(con, @"insert into tblaccreceivedcheques(receiptno, receiptdate, paymentmethod, ddno, dddate, bankid, branch, amount, receivedfrom)
                            values(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                            new object[] { ord, DOP.Date, PayMethod, DDNo, DDDate.Date, BankId, Branch, total, receivedby == 'S' ? roll : ReceivedFrom }).ExecuteNonQuery();
                    // Commit comes only after every insert has succeeded; an exception skips it
                    // and is returned as text.
                    tran.Commit();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Saves an expenditure voucher paid from the account BankId ("-1" for none: cash); gives back
        /// the voucher's id and the account.
        /// </summary>
        public string InsertAccExpenditureDetails(int ExpenditureId, int Amount, string DOP, string PayMethod, string BankId, string DDNo, string Branch, string DDDate, string Narration, string PaidTo, ref int AcctransactionId, int UserId, ref string Accnumber)
        {
            // Cash or the -1 entry leaves accno empty, which nullif stores as NULL; the bankid
            // subquery then finds no account and gives NULL too.
            string accno = PayMethod == "CA" || BankId == "-1" ? "" : BankId;
            bool cash = PayMethod == "CA";
            try
            {
                // nextval is taken once in the inner select, so slno and refno ('E' plus the same
                // id) always match; RETURNING gives that id back as the voucher id.
                using (NpgsqlConnection con = OpenConnection())
                using (NpgsqlCommand cmd = Command(con, @"insert into tblaccexpendituresall(slno, expenditureid, amount, expdate, paymentmethod, accno, bankid, branch,
                        ddorchequeno, ddorchequedate, narration, paidto, refno, insertedby, inserteddate)
                    select n.id, @p0, @p1, cast(@p2 as date), @p3, nullif(@p4, ''), (select bankid from tblbankaccounts where accno = @p4),
                        nullif(@p5, ''), nullif(@p6, ''), cast(nullif(@p7, '') as date), @p8, @p9, 'E' || n.id, @p10, @p11
                    from (select nextval('tblaccexpendituresall_slno_seq') id) n
                    returning slno",
                    new object[] { ExpenditureId, Amount, DOP, PayMethod, accno, cash ? "" : Branch, cash ? "" : DDNo, cash ? "" : DDDate,
                        Narration, PaidTo, UserId, General.ConvertUTCTimeToIndianTime() }))
                    AcctransactionId = Convert.ToInt32(cmd.ExecuteScalar());
                // Accnumber gets the account actually used, empty for cash.
                Accnumber = accno;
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
        /// <summary>A journal entry.</summary>
        public string InsertAccountTransaction(char transType, string TransName, string TransDate, int Amount, string Narration)
        {
            // TransDate is cast to date in SQL, so its text must be a form PostgreSQL accepts; the
            // insert time is Indian time.
            return Execute(@"insert into tblaccounttransactions(transtype, transname, transdate, amount, narration, inserteddate)
                values(@p0, @p1, cast(@p2 as date), @p3, @p4, @p5)",
                transType.ToString(), TransName, TransDate, Amount, Narration, General.ConvertUTCTimeToIndianTime());
        }
    }
}
