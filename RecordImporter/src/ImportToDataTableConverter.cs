using System;
using MqCenCore;
using VNDBUtils;
using System.Collections.Generic;

namespace RecordImporter
{
    public static class Enums
    {
        public enum PropertyValueType { Unknown, StringType, IntegerType, DateTimeType }
    }

    public static class ImportToDataTableConverter
    {
        /// <summary>The kind of a source value, as the mapped-field copy converts it.</summary>
        public static Enums.PropertyValueType GetValueType(object value)
        {
            if (value is string) return Enums.PropertyValueType.StringType;
            if (value is int) return Enums.PropertyValueType.IntegerType;
            if (value is DateTime) return Enums.PropertyValueType.DateTimeType;
            return Enums.PropertyValueType.Unknown;
        }
    }

    /// <summary>A source row read through a rule's field map.</summary>
    public class MappedDataRow
    {
        readonly List<MappedField> _mappedFields;

        public MappedDataRow(VNDataRow row, List<MappedField> mappedFields) { VNDataRow = row; _mappedFields = mappedFields; }

        public MappedDataRow(List<MappedField> mappedFields, System.Data.DataRow row) : this(new VNDataRow(row), mappedFields) { }

        public VNDataRow VNDataRow { get; }

        /// <summary>The value of the column mapped to the field, or "" when none is.</summary>
        public string Get(Enum field)
        {
            MappedField m = _mappedFields.Find(f => !f.Disabled && f.FieldID == Convert.ToInt32(field));
            return m == null ? "" : VNDataRow.Get(m.ExternalFieldName);
        }
    }
}
