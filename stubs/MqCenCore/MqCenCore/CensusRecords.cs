// Stand-in for the maker's census: the members of sessions, projects, records and field values
// that the import of records (RecordImporter) calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using VNDBUtils;

namespace MqCenCore
{
    public partial class MqCensusSessionCore
    {
        public VNProject OpenProject(VNProject.ProjTemplate template) { return Projects.Get(template); }

        public SettingsCollection Settings => new SettingsCollection(this);

        public VNDataStore DataStore(VNDataStore.DataStoreType type) { return new VNDataStore(this); }
    }

    public partial class ConfigurationItemManager
    {
        public enum Setting { AssetImportUniqueFields, EnableSingleSignOnViaGoogle }
    }

    /// <summary>The census settings (tblSettings, by name).</summary>
    public partial class SettingsCollection
    {
        readonly MqCensusSessionCore _session;

        public SettingsCollection(MqCensusSessionCore session) { _session = session; }

        public string GetSettingValueL(ConfigurationItemManager.Setting setting)
        {
            return _session.Scalar("SELECT sValue FROM tblSettings WHERE sName = @p0", setting.ToString()) as string ?? "";
        }
    }

    public partial class VNProject
    {
        public ProjTemplate TemplateID => (ProjTemplate)ID;
        public FieldCollection Fields => new FieldCollection(this);
        public VNQueryCollection Queries => new VNQueryCollection(this);
        public FieldValueCollection FieldValuesToSave() { return new FieldValueCollection(this); }
    }

    public partial class VNRecordCollection
    {
        public DtsRecord GetRecord(Enum field, string value) { return Find(Convert.ToInt32(field), value, null); }

        public DtsRecord GetRecord(Field field, string value, ConditionExpressionCollection additionalWhere) { return Find(field.ID, value, additionalWhere); }

        public DtsRecord GetRecordWithAnyKey(string key, int fieldId) { return Find(fieldId, key, null); }

        /// <summary>The record whose field named ExternalID holds this value.</summary>
        public DtsRecord GetRecordWithExternalID(string externalId)
        {
            Field f = Project.Fields.GetFirstField("ExternalID", null, 0);
            return f == null ? null : Find(f.ID, externalId, null);
        }

        /// <summary>The number of the project's records whose fields meet the builder's conditions.</summary>
        public int GetCount(SQLStatementBuilder statement) { return GetIDs(statement).Length; }

        /// <summary>The first record (lowest id) whose field holds the value and that meets the conditions; null for an empty value.</summary>
        DtsRecord Find(int fieldId, string value, ConditionExpressionCollection conditions)
        {
            if (string.IsNullOrEmpty(value)) return null;
            var args = new List<object> { Project.ID, fieldId, value };
            string sql = "SELECT r.nID FROM tblRecords r JOIN tblFieldValues v ON v.nRecordID = r.nID WHERE r.nProjectID = @p0 AND v.nFieldID = @p1 AND v.sValue = @p2";
            foreach (ConditionExpression c in conditions ?? new ConditionExpressionCollection())
            {
                sql += " AND EXISTS (SELECT 1 FROM tblFieldValues w WHERE w.nRecordID = r.nID AND w.nFieldID = @p" + args.Count + " AND w.sValue = @p" + (args.Count + 1) + ")";
                args.Add(c.FieldID);
                args.Add(c.Value);
            }
            object id = Project.Session.Scalar(sql + " ORDER BY r.nID LIMIT 1", args.ToArray());
            return id == null ? null : new DtsRecord(Project, Convert.ToInt32(id));
        }
    }

    public partial class DtsRecord
    {
        public DtsRecHistory History => new DtsRecHistory(this);

        public DateTime GetFieldValueD(Enum field)
        {
            DateTime.TryParse(GetValue(Convert.ToInt32(field)), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime value);
            return value;
        }

        /// <summary>Writes the values; with history, each changed value is also recorded in tblHistory.</summary>
        public bool Update(FieldValueCollection values, bool withHistory)
        {
            if (withHistory)
            {
                foreach (KeyValuePair<int, object> value in values)
                {
                    string before = GetValue(value.Key) ?? "", after = FieldValueCollection.ToText(value.Value) ?? "";
                    if (before != after)
                        Project.Session.Execute("INSERT INTO tblHistory (nRecordID, nFieldID, tPreviousValue, tCurrentValue, dtTimeStamp) VALUES (@p0, @p1, @p2, @p3, @p4)",
                            ID, value.Key, before, after, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                }
            }
            return Update(values);
        }

        /// <summary>True when the record meets every condition of the query.</summary>
        public bool InQuery(VNQuery query)
        {
            return query != null && query.ConditionExpressions.All(c => (GetValue(c.FieldID) ?? "") == (c.Value ?? ""));
        }
    }

    public partial class FieldValueCollection
    {
        public Dictionary<int, object> List => this;

        public void Add(Field field, object value) { this[field.ID] = value; }

        public void Add(IDictionary<int, object> values) { foreach (var v in values) this[v.Key] = v.Value; }

        public bool Remove(Enum field) { return Remove(Convert.ToInt32(field)); }

        public string GetValueS(Enum field) { return TryGetValue(Convert.ToInt32(field), out object v) ? ToText(v) ?? "" : ""; }

        public int GetValueL(Enum field) { int.TryParse(GetValueS(field), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v); return v; }

        /// <summary>The value of the field; isValue tells whether the collection holds one.</summary>
        public object GetValue(Field field, out bool isValue)
        {
            isValue = TryGetValue(field.ID, out object v);
            return v;
        }

        /// <summary>The mapped columns of a row, each into its field.</summary>
        public void Load(VNDataRow row, List<MappedField> mappedFields)
        {
            foreach (MappedField f in mappedFields.Where(f => !f.Disabled)) this[f.FieldID] = row.Get(f.ExternalFieldName);
        }
    }

    /// <summary>The saved queries of a project (tblQueries, with "field equals value" rows in tblQueryConditions).</summary>
    public partial class VNQueryCollection
    {
        readonly VNProject _project;

        public VNQueryCollection(VNProject project) { _project = project; }

        public VNQuery Get(int id)
        {
            if (_project.Session.Scalar("SELECT nID FROM tblQueries WHERE nID = @p0 AND nProjectID = @p1", id, _project.ID) == null) return null;
            var query = new VNQuery { ID = id };
            foreach (DataRow r in _project.Session.Query("SELECT q.nFieldID, f.sName, q.sValue FROM tblQueryConditions q LEFT JOIN tblFields f ON f.nID = q.nFieldID WHERE q.nQueryID = @p0 AND IFNULL(q.nProjectID, @p1) = @p1", id, _project.ID).Rows)
                query.ConditionExpressions.Add(new ConditionExpression { FieldID = Convert.ToInt32(r[0]), FieldName = r[1] as string, Value = r[2] as string });
            return query;
        }
    }

    public partial class VNQuery
    {
        public int ID { get; set; }
        public ConditionExpressionCollection ConditionExpressions { get; } = new ConditionExpressionCollection();
    }

    /// <summary>The recorded changes of a record's fields (tblHistory).</summary>
    public partial class DtsRecHistory
    {
        readonly DtsRecord _record;

        public DtsRecHistory(DtsRecord record) { _record = record; }

        public DtsRecHistoryChange LastChange(Enum field)
        {
            var q = new DtsRecHistoryQuery(_record.Project);
            return q.GetMostRecent(DateTime.MinValue, _record.ID, new[] { Convert.ToInt32(field) }, null) ? q.Changes.FirstOrDefault() : null;
        }
    }

    public partial class DtsRecHistoryChange
    {
        public int FieldID { get; set; }
        public string PreviousValue { get; set; }
        public string CurrentValue { get; set; }
        public DateTime TimeStamp { get; set; }
    }

    public partial class DtsRecHistoryQuery
    {
        readonly VNProject _project;

        public DtsRecHistoryQuery(VNProject project) { _project = project; }

        public List<DtsRecHistoryChange> Changes { get; } = new List<DtsRecHistoryChange>();

        /// <summary>The latest change since the time of the record's fields that meets the extra SQL condition; true when found.</summary>
        public bool GetMostRecent(DateTime since, int recordId, int[] fieldIds, string extraWhere)
        {
            var args = new List<object> { recordId, since.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) };
            string ids = string.Join(",", fieldIds.Select((f, i) => "@p" + (i + 2)));
            args.AddRange(fieldIds.Cast<object>());
            string sql = "SELECT nFieldID, tPreviousValue, tCurrentValue, dtTimeStamp FROM tblHistory WHERE nRecordID = @p0 AND dtTimeStamp >= @p1 AND nFieldID IN (" + ids + ")"
                + (string.IsNullOrWhiteSpace(extraWhere) ? "" : " AND " + extraWhere) + " ORDER BY nID DESC LIMIT 1";
            Changes.Clear();
            foreach (DataRow r in _project.Session.Query(sql, args.ToArray()).Rows)
                Changes.Add(new DtsRecHistoryChange { FieldID = Convert.ToInt32(r[0]), PreviousValue = r[1] as string, CurrentValue = r[2] as string,
                    TimeStamp = DateTime.Parse((string)r[3], CultureInfo.InvariantCulture) });
            return Changes.Count > 0;
        }
    }

    /// <summary>Splits a multi-choice value (";" or new lines between choices).</summary>
    public partial class MultiChoiceValues
    {
        public List<string> Values { get; }

        public MultiChoiceValues(string value)
        {
            Values = (value ?? "").Split(new[] { ';', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).Where(v => v != "").ToList();
        }
    }
}
