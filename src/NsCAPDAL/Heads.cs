using System.Data;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL : CAPDAL
    {
        /// <summary>Every head, revenue and expenditure, in display order.</summary>
        public DataTable GetRevenueAllHeads()
        {
            return GetTable(@"select revenueid, revenuename, headtype, bankaccountno, displayorder, mode
                from tblrevenueheads order by displayorder, revenuename");
        }

        /// <summary>Inserts a user's head (insupd 'I') or updates the head revId.</summary>
        public string InsertUpdateRevenueHead(char insupd, int revId, string revenue, char headType, string accountno, int displayorder)
        {
            if (insupd == 'I')
                return Execute(@"insert into tblrevenueheads(revenuename, headtype, bankaccountno, displayorder, mode)
                    values(@p0, @p1, nullif(@p2, ''), @p3, 'U')", revenue, headType.ToString(), accountno, displayorder);
            return Execute(@"update tblrevenueheads set revenuename = @p0, headtype = @p1, bankaccountno = nullif(@p2, ''),
                    displayorder = @p3 where revenueid = @p4", revenue, headType.ToString(), accountno, displayorder, revId);
        }

        /// <summary>The database refuses a head the system needs.</summary>
        public string DeleteRevenueHead(int revid)
        {
            return Execute("delete from tblrevenueheads where revenueid = @p0", revid);
        }

        /// <summary>The heads of type E or B.</summary>
        public DataTable GetAccExpenditureHeads()
        {
            return GetTable(@"select revenueid expenditureid, revenuename expenditurename, mode
                from tblrevenueheads where headtype in ('E', 'B') order by displayorder, revenuename");
        }

        /// <summary>Inserts a user's expenditure head (mode 'I') or renames the head expId.</summary>
        public string InsertUpdateAccExpenditureHead(char mode, int expId, string name)
        {
            if (mode == 'I')
                return Execute("insert into tblrevenueheads(revenuename, headtype, mode) values(@p0, 'E', 'U')", name);
            return Execute("update tblrevenueheads set revenuename = @p0 where revenueid = @p1", name, expId);
        }

        public string DeleteAccExpenditureHead(int expid)
        {
            return DeleteRevenueHead(expid);
        }

        /// <summary>The heads of type R or B with their main head and their group (0: none).</summary>
        public DataTable GetRevenueHeads()
        {
            return GetTable(@"select h.revenueid, h.revenuename, h.parentid, coalesce(d.groupid, 0) groupid
                from tblrevenueheads h left join tblrevenueheadgroupdetails d on d.revenueid = h.revenueid
                where h.headtype in ('R', 'B') order by h.displayorder, h.revenuename");
        }

        /// <summary>Two lists side by side, row n of each on row n: the groups (groupid, prefix,
        /// receiptno, revenueids: their heads' ids joined by commas) and the heads of type R or B
        /// (rid, rname, gid: the head's group). The shorter list's columns are NULL past its end.</summary>
        public DataTable GetRevenueHeadGroups()
        {
            return GetTable(@"with g as (select g.groupid, g.prefix, g.receiptno, row_number() over (order by g.groupid) n,
                        (select string_agg(d.revenueid::text, ',' order by d.revenueid) from tblrevenueheadgroupdetails d
                            where d.groupid = g.groupid) revenueids
                    from tblrevenueheadgroup g),
                h as (select h.revenueid rid, h.revenuename rname, d.groupid gid, row_number() over (order by h.revenueid) n
                    from tblrevenueheads h left join tblrevenueheadgroupdetails d on d.revenueid = h.revenueid
                    where h.headtype in ('R', 'B'))
                select g.groupid, g.prefix, g.receiptno, g.revenueids, h.rid, h.rname, h.gid
                from g full join h on h.n = g.n order by coalesce(g.n, h.n)");
        }

        /// <summary>Runs the page's batch (one transaction).</summary>
        public string SaveRevenueHeadsGroup(string sql)
        {
            return Execute(sql);
        }

        /// <summary>Runs the page's batch (one transaction).</summary>
        public string MapRevenueHeads(string sql)
        {
            return Execute(sql);
        }
    }
}
