// Stand-in for the maker's MqUtilsNET.MqCenUtils helpers that the import of records calls.
using System;
using System.Linq;

namespace MqUtilsNET
{
    public static partial class MqCenUtils
    {
        /// <summary>The value as text; "" for null or DBNull.</summary>
        public static string IfNull(this object value) { return value == null || value is DBNull ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); }

        public static string URLDecode(string value) { return Uri.UnescapeDataString((value ?? "").Replace('+', ' ')); }

        public static bool FieldExistsInRec(ADODB.Recordset rs, string fieldName)
        {
            return rs.Fields.Any(f => string.Equals(f.Name, fieldName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
