// Stand-in for the maker's VNDBUtils table and row helpers that the Excel/CSV import calls, and
// the look-up of a field by caption.
using System;
using System.Data;

namespace VNDBUtils
{
    public static partial class VNDataTable
    {
        /// <summary>Trims the blanks around every text value of the table.</summary>
        public static void TrimAllValues(DataTable table)
        {
            foreach (DataRow row in table.Rows)
                foreach (DataColumn col in table.Columns)
                    if (row[col] is string s && !col.ReadOnly) row[col] = s.Trim();
        }
    }

    public partial class VNDataRow
    {
        public static bool ColumnExists(DataRow row, string column) { return row != null && !string.IsNullOrEmpty(column) && row.Table.Columns.Contains(column); }

        public static string Get(DataRow row, string column) { return new VNDataRow(row).Get(column); }
    }

    public partial class FieldCollection
    {
        /// <summary>The project's field of this caption (byCaption, any case) or name.</summary>
        public Field GetField(string name, bool byCaption) { return First(byCaption ? "IFNULL(sCaption, sName) = @p1 COLLATE NOCASE" : "sName = @p1", name); }
    }
}
