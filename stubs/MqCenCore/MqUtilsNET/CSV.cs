// Stand-in for the maker's MqUtilsNET CSV reader (over the framework's TextFieldParser) and
// MqCenUtils.IsNumeric.
using System.Data;
using System.Globalization;
using Microsoft.VisualBasic.FileIO;

namespace MqUtilsNET
{
    public static partial class CSV
    {
        /// <summary>The comma-separated file as a table of text; with headers the first line names the columns.</summary>
        public static DataTable CSVFileToDataSet(string path, bool firstLineHasHeaders)
        {
            var table = new DataTable();
            using (var parser = new TextFieldParser(path) { TextFieldType = FieldType.Delimited, HasFieldsEnclosedInQuotes = true })
            {
                parser.SetDelimiters(",");
                bool first = true;
                while (!parser.EndOfData)
                {
                    string[] fields = parser.ReadFields();
                    for (int i = table.Columns.Count; i < fields.Length; i++)
                        table.Columns.Add(first && firstLineHasHeaders ? fields[i] : "Column" + i);
                    if (!(first && firstLineHasHeaders)) table.Rows.Add(fields);
                    first = false;
                }
            }
            return table;
        }
    }

    public static partial class MqCenUtils
    {
        public static bool IsNumeric(string value) { return double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out _); }
    }
}
