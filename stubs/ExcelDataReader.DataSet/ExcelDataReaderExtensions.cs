// Stand-in for the ExcelDataReader.DataSet package (not served here): AsDataSet and its
// configuration types, over the served ExcelDataReader reader. Only what the callers use.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ExcelDataReader
{
    public class ExcelDataSetConfiguration
    {
        public bool UseColumnDataType { get; set; } = true;
        public Func<IExcelDataReader, ExcelDataTableConfiguration> ConfigureDataTable { get; set; }
    }

    public class ExcelDataTableConfiguration
    {
        public bool UseHeaderRow { get; set; }
    }

    public static class ExcelDataReaderExtensions
    {
        /// <summary>One table per sheet; the reader is reset first and after, as the package does.</summary>
        public static DataSet AsDataSet(this IExcelDataReader self, ExcelDataSetConfiguration configuration = null)
        {
            configuration = configuration ?? new ExcelDataSetConfiguration();
            self.Reset();
            var result = new DataSet();
            do
            {
                var tableConfig = configuration.ConfigureDataTable?.Invoke(self) ?? new ExcelDataTableConfiguration();
                result.Tables.Add(AsDataTable(self, tableConfig, configuration.UseColumnDataType));
            } while (self.NextResult());
            result.AcceptChanges();
            self.Reset();
            return result;
        }

        static DataTable AsDataTable(IExcelDataReader self, ExcelDataTableConfiguration config, bool useColumnDataType)
        {
            var table = new DataTable(self.Name);
            bool first = true;
            while (self.Read())
            {
                if (first)
                {
                    first = false;
                    for (int i = 0; i < self.FieldCount; i++)
                    {
                        string name = config.UseHeaderRow ? Convert.ToString(self.GetValue(i)) : null;
                        if (string.IsNullOrEmpty(name)) name = "Column" + i;
                        string unique = name;
                        for (int n = 1; table.Columns.Contains(unique); n++) unique = name + "_" + n;
                        table.Columns.Add(unique, typeof(object));
                    }
                    if (config.UseHeaderRow) continue;
                }
                var values = Enumerable.Range(0, table.Columns.Count).Select(i => i < self.FieldCount ? self.GetValue(i) : null).ToArray();
                // Every row whose cells are all null is dropped here. The package drops only
                // trailing empty rows and keeps the ones between filled rows as empty rows.
                if (values.Any(v => v != null))
                    table.Rows.Add(values.Select(v => v ?? DBNull.Value).ToArray());
            }
            return useColumnDataType ? FixDataTypes(table) : table;
        }

        /// <summary>A column whose values share one type gets that type, as in the package.</summary>
        static DataTable FixDataTypes(DataTable table)
        {
            var types = new List<Type>();
            foreach (DataColumn col in table.Columns)
            {
                var colTypes = table.Rows.Cast<DataRow>().Select(r => r[col]).Where(v => v != DBNull.Value).Select(v => v.GetType()).Distinct().ToList();
                types.Add(colTypes.Count == 1 ? colTypes[0] : typeof(object));
            }
            if (types.All(t => t == typeof(object))) return table;
            var fixedTable = table.Clone();
            for (int i = 0; i < types.Count; i++) fixedTable.Columns[i].DataType = types[i];
            foreach (DataRow row in table.Rows) fixedTable.ImportRow(row);
            fixedTable.AcceptChanges();
            return fixedTable;
        }
    }
}
