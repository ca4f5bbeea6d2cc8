// Stand-in for the maker's import rules: a rule is a configuration record (project
// CONFIGURATION) with its settings, counters and log, its field map (tblFieldMap_ImpRule) and
// group map (tblGroupMap_ImpRule).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MqUtilsNET;
using VNDBUtils;

namespace MqCenCore
{
    public partial class ImportRule
    {
        readonly MqCensusSessionCore _session;

        /// <summary>A rule not (yet) in the census: only its log.</summary>
        public ImportRule(MqCensusSessionCore session) { _session = session; Logger = new ImportRuleLogger(0); }

        /// <summary>The rule of this configuration record.</summary>
        public ImportRule(MqCensusSessionCore session, int id) : this(session)
        {
            DtsRecord = session.Projects.Get(VNProject.ProjTemplate.CONFIGURATION).Records.GetRecord(id)
                ?? throw new ArgumentException("No import rule with id " + id);
            ID = id;
            Logger = new ImportRuleLogger(DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.LogLevel));
            int orgId = DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.Organization);
            if (orgId > 0) Organization = new OrganizationAccount(session, orgId);
        }

        public int ID { get; }
        public DtsRecord DtsRecord { get; }
        public ImportRuleLogger Logger { get; }
        public OrganizationAccount Organization { get; set; }

        string S(ConfigurationItem.DtsFields f) => DtsRecord?.GetFieldValueS(f) ?? "";
        int L(ConfigurationItem.DtsFields f) => DtsRecord?.GetFieldValueL(f) ?? 0;

        public string Name => S(ConfigurationItem.DtsFields.Name);
        public string TenantID => S(ConfigurationItem.DtsFields.TenantID);
        public string Source_Filter_1 => S(ConfigurationItem.DtsFields.Source_Filter_1);
        /// <summary>The record's filter, unless the run sets another (kept in memory only).</summary>
        public string Source_Filter_2 { get => _sourceFilter2 ?? S(ConfigurationItem.DtsFields.Source_Filter_2); set => _sourceFilter2 = value; }
        public int MaxToProcess => L(ConfigurationItem.DtsFields.MaxToProcess);
        /// <summary>1 creates and updates, 2 only updates, 3 only creates.</summary>
        public int ImportNewItems => L(ConfigurationItem.DtsFields.ImportNewItems);
        public int ImportSource => L(ConfigurationItem.DtsFields.ImportSource);
        public bool AllowUpdateFromImportSource => L(ConfigurationItem.DtsFields.AllowUpdateFromImportSource) != 0;
        public string UniqueFields => S(ConfigurationItem.DtsFields.UniqueFields);

        public int TotalSynchronized { get; set; }
        public int TotalAdded { get; set; }
        public int TotalErrors { get; set; }

        List<MappedField> _mappedFields;

        /// <summary>The rule's enabled and disabled field mappings, read once; changes stay in memory.</summary>
        public List<MappedField> MappedFields
        {
            get
            {
                if (_mappedFields != null) return _mappedFields;
                var list = _mappedFields = new List<MappedField>();
                foreach (VNDataRow r in Rows("tblFieldMap_ImpRule"))
                    list.Add(new MappedField { FieldID = r.GetL("nFieldID"), ExternalFieldName = r.Get("tExternalFieldName"), InternalFieldName = r.Get("tInternalFieldName"),
                        InternalTableName = r.Get("tInternalTableName"), Disabled = r.GetL("bDisabled") != 0 });
                return list;
            }
        }

        public MappedGroups MappedGroups => new MappedGroups(Rows("tblGroupMap_ImpRule").Select(r => new KeyValuePair<string, string>(r.Get("tExternalGroup"), r.Get("tInternalGroup"))).ToList());

        VNDataRowCollection Rows(string table)
        {
            var sql = new SQLStatementBuilder();
            sql.SelectAll(table);
            sql.AddEqualCondition("nID", ID);
            return _session.DataStore(VNDataStore.DataStoreType.vnDirector).ExecuteQuery_GetRows(sql);
        }

        /// <summary>Starts a run: counters at zero, an empty log.</summary>
        public void InitializeImport()
        {
            TotalSynchronized = TotalAdded = TotalErrors = 0;
            Logger.Clear();
        }

        /// <summary>Writes the pending log lines to the rule's log field of the set (1: Log, 2: Log2),
        /// after the log there when append, else in its place, with the other fields given.</summary>
        public void CommitLog(int logSetNumber, FieldValueCollection fieldsToSave = null, bool append = true)
        {
            if (DtsRecord == null) { Logger.Clear(); return; }
            ConfigurationItem.DtsFields logField = logSetNumber == 2 ? ConfigurationItem.DtsFields.Log2 : ConfigurationItem.DtsFields.Log;
            FieldValueCollection values = DtsRecord.FieldValuesToSave();
            if (fieldsToSave != null) values.Add(fieldsToSave.List);
            string pending = Logger.Take();
            if (pending.Length > 0 || !append) values.Add(logField, (append ? DtsRecord.GetFieldValueS(logField) : "") + pending);
            DtsRecord.Update(values, true);
        }
    }

    /// <summary>The pending lines of a rule's log; lines above the rule's log level are dropped.</summary>
    public partial class ImportRuleLogger
    {
        readonly StringBuilder _pending = new StringBuilder();

        public ImportRuleLogger(int logLevel) { CurrentLogLevel = logLevel; }

        public int CurrentLogLevel { get; set; }

        public void LogInformation(string text) { LogInformation(text, MqEventLog.EventLogLevel.Information); }

        public void LogInformation(string text, LogEvent evt) { LogInformation(evt + ": " + text, MqEventLog.EventLogLevel.Information); }

        /// <summary>Detail levels (BKGrWhite, Information, Debug) are kept only with a log level above 32.</summary>
        public void LogInformation(string text, MqEventLog.EventLogLevel level)
        {
            bool detail = level == MqEventLog.EventLogLevel.BKGrWhite || level == MqEventLog.EventLogLevel.Information || level == MqEventLog.EventLogLevel.Debug
                || level == MqEventLog.EventLogLevel.INFORMATION_MSG;
            if (!detail || CurrentLogLevel > 32) _pending.Append(text).Append('\n');
        }

        public void Clear() { _pending.Clear(); }

        internal string Take() { string s = _pending.ToString(); _pending.Clear(); return s; }
    }

    public partial class MappedField
    {
        public int FieldID { get; set; }
        public string ExternalFieldName { get; set; }
        public string InternalFieldName { get; set; }
        public string InternalTableName { get; set; }
        public bool Disabled { get; set; }
    }

    /// <summary>A rule's map from outside groups (or org units, which start with "/") to census groups.</summary>
    public partial class MappedGroups
    {
        readonly List<KeyValuePair<string, string>> _map;

        public MappedGroups(List<KeyValuePair<string, string>> map) { _map = map; }

        public bool AllExternalGroupsAreOUs() { return _map.All(m => m.Key.StartsWith("/")); }

        public string GetGroupsListFromExtGroups(List<string> externalGroups)
        {
            if (externalGroups == null) return "";
            return string.Join(";", _map.Where(m => externalGroups.Contains(m.Key, StringComparer.OrdinalIgnoreCase)).Select(m => m.Value).Distinct());
        }

        /// <summary>The groups of the org unit and of the units above it.</summary>
        public string GetGroupsListFromOU(string orgUnit)
        {
            string ou = (orgUnit ?? "").TrimEnd('/') + "/";
            return string.Join(";", _map.Where(m => m.Key.StartsWith("/") && ou.StartsWith(m.Key.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase)).Select(m => m.Value).Distinct());
        }
    }
}
