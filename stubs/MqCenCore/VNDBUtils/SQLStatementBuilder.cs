// Stand-in for the maker's SQL builder (VNDBUtils): a table and "equals" conditions, sent with
// parameters. A condition keyed by a column name applies to the table; one keyed by a field
// (DtsFields value) to the field values of a project's records.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VNDBUtils
{
    public partial class SQLStatementBuilder
    {
        public string Table { get; private set; }
        public List<KeyValuePair<object, object>> Conditions { get; } = new List<KeyValuePair<object, object>>();

        public void SelectAll(string table) { Table = table; }

        public void AddEqualCondition(string column, object value) { Conditions.Add(new KeyValuePair<object, object>(column, value)); }

        public void AddEqualCondition(Enum field, object value) { Conditions.Add(new KeyValuePair<object, object>(Convert.ToInt32(field), value)); }

        /// <summary>The SELECT over the table with the column conditions, and its parameters.</summary>
        internal string ToSql(List<object> args)
        {
            var where = new List<string>();
            foreach (var c in Conditions.Where(c => c.Key is string))
            {
                where.Add("[" + ((string)c.Key).Replace("]", "") + "] = @p" + args.Count);
                args.Add(c.Value);
            }
            return "SELECT * FROM [" + Table.Replace("]", "") + "]" + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "");
        }
    }

    public partial class VNDataRow
    {
        public DataRow Row { get; }

        public VNDataRow(DataRow row) { Row = row; }

        public string Get(string column) { object v = Row.Table.Columns.Contains(column) ? Row[column] : null; return v == null || v is DBNull ? "" : Convert.ToString(v); }

        public int GetL(string column) { int.TryParse(Get(column), out int v); return v; }
    }

    public partial class VNDataRowCollection : List<VNDataRow> { }

    public partial class VNDataStore
    {
        public enum DataStoreType { vnDirector }

        readonly MqCenCore.MqCensusSessionCore _session;

        public VNDataStore(MqCenCore.MqCensusSessionCore session) { _session = session; }

        public VNDataRowCollection ExecuteQuery_GetRows(SQLStatementBuilder statement)
        {
            var args = new List<object>();
            string sql = statement.ToSql(args);
            var rows = new VNDataRowCollection();
            foreach (DataRow r in _session.Query(sql, args.ToArray()).Rows) rows.Add(new VNDataRow(r));
            return rows;
        }
    }
}
