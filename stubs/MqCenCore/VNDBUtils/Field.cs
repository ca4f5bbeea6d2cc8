// Stand-in for the maker's field definitions (VNDBUtils): rows of tblFields of a project.
using System;
using System.Data;
using MqCenCore;

namespace VNDBUtils
{
    public partial class Field
    {
        public int ID { get; }
        public string Name { get; }
        public string Caption { get; }

        public Field(int id, string name, string caption) { ID = id; Name = name; Caption = caption ?? name; }
    }

    public partial class FieldCollection
    {
        readonly VNProject _project;

        public FieldCollection(VNProject project) { _project = project; }

        public bool Exists(int fieldId) { return GetField(fieldId) != null; }

        public Field GetField(int fieldId) { return First("nID = @p1", fieldId); }

        public Field GetField(Enum field) { return GetField(Convert.ToInt32(field)); }

        /// <summary>The project's field of this name (the census has no per-table or data-store split).</summary>
        public Field GetFirstField(string name, string tableName, int dataStoreId) { return First("sName = @p1", name); }

        Field First(string where, object value)
        {
            DataTable t = _project.Session.Query("SELECT nID, sName, sCaption FROM tblFields WHERE nProjectID = @p0 AND " + where + " ORDER BY nID LIMIT 1", _project.ID, value);
            if (t.Rows.Count == 0) return null;
            DataRow r = t.Rows[0];
            return new Field(Convert.ToInt32(r["nID"]), (string)r["sName"], r["sCaption"] as string) { Project = _project };
        }
    }

    public static class DtsField_Text
    {
        /// <summary>Text values compare equal when both are empty, or the same ignoring case.</summary>
        public static bool Equal(string a, string b) { return string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase); }
    }
}
