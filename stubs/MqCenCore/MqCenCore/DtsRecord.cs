// Stand-in for the maker's census record: field values are rows of tblFieldValues.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MqCenCore
{
    public partial class DtsRecord
    {
        public VNProject Project { get; }
        public int ID { get; }

        public DtsRecord(VNProject project, int id) { Project = project; ID = id; }

        public string GetFieldValueS(Enum field) { return GetValue(Convert.ToInt32(field)) ?? ""; }

        public int GetFieldValueL(Enum field)
        {
            int.TryParse(GetValue(Convert.ToInt32(field)), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
            return value;
        }

        internal string GetValue(int fieldId)
        {
            object value = Project.Session.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = @p0 AND nFieldID = @p1", ID, fieldId);
            return value == null || value is DBNull ? null : (string)value;
        }

        public FieldValueCollection FieldValuesToSave() { return new FieldValueCollection(Project); }

        /// <summary>Writes the values in one transaction.</summary>
        public bool Update(FieldValueCollection values)
        {
            using (var tx = Project.Session.Connection.BeginTransaction())
            {
                foreach (KeyValuePair<int, object> value in values)
                    Project.Session.Execute("INSERT OR REPLACE INTO tblFieldValues (nRecordID, nFieldID, sValue) VALUES (@p0, @p1, @p2)",
                        ID, value.Key, FieldValueCollection.ToText(value.Value));
                tx.Commit();
            }
            return true;
        }
    }
}
