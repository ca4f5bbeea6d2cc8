// Stand-in for the maker's property helpers (MqCenCore._MqCollections): a property of an object by name.
using System;
using System.Reflection;

namespace MqCenCore._MqCollections
{
    public static partial class ObjectPropertiesCollection
    {
        /// <summary>The value of the public property of that name (any case), or of a data row's column, or null when there is none.</summary>
        public static object GetPropValue(string propertyName, object source)
        {
            if (source == null || string.IsNullOrEmpty(propertyName)) return null;
            if (source is System.Data.DataRow row) return row.Table.Columns.Contains(propertyName) && !(row[propertyName] is DBNull) ? row[propertyName] : null;
            PropertyInfo p = source.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return p?.GetValue(source, null);
        }
    }
}
