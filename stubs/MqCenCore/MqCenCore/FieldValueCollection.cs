// Stand-in for the maker's set of field values to save, keyed by field id.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MqCenCore
{
    public partial class FieldValueCollection : Dictionary<int, object>
    {
        public VNProject Project { get; }

        public FieldValueCollection(VNProject project) { Project = project; }

        public void Add(Enum field, object value) { this[Convert.ToInt32(field)] = value; }

        internal static string ToText(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is Enum e) return Convert.ToInt32(e).ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
