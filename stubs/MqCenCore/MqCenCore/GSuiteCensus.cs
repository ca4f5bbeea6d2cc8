// Stand-in for the maker's census members that the Google Workspace integration (GSuiteAPI) and
// the user import call: Google Workspace import rules, default values of a rule, yes/no settings,
// the choice values of a field (with the time each was imported), locations, asset records.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using VNDBUtils;

namespace MqCenCore
{
    public partial class YesNo
    {
        /// <summary>Both spellings of the parts: _YES and YES are the same value.</summary>
        public enum Values { _NO = 0, _YES = 1, NO = _NO, YES = _YES }

        /// <summary>"1", "Y", "YES" or "true" (any case) are yes; anything else is no.</summary>
        public static Values Parse(string value)
        {
            string v = (value ?? "").Trim().ToUpperInvariant();
            return v == "1" || v == "Y" || v == "YES" || v == "TRUE" ? Values._YES : Values._NO;
        }
    }

    public partial class DtsRecord
    {
        public YesNo.Values GetFieldValueYN(Enum field) { return YesNo.Parse(GetFieldValueS(field)); }
    }

    public partial class SettingsCollection
    {
        public YesNo.Values GetSettingValueYN(ConfigurationItemManager.Setting setting) { return YesNo.Parse(GetSettingValueL(setting)); }
    }

    public partial class MqCensusSessionCore
    {
        public LocationCollection Locations => new LocationCollection(this);

        public void CloseSession() { Connection?.Close(); }
    }

    public partial class ImportRule
    {
        public enum ImportEntityType { IMPORT_USERS = 1, IMPORT_ASSETS = 2, IMPORT_USERS_AND_ASSETS = 3 }
        public enum SourceSystemType { GOOGLE_WORKSPACE = 7 }

        readonly Dictionary<int, object> _defaultValues = new Dictionary<int, object>();
        string _sourceFilter2;

        public string ClientID => S(ConfigurationItem.DtsFields.ClientID);
        public string ClientSecret => S(ConfigurationItem.DtsFields.ClientSecret);
        /// <summary>Items processed in this run.</summary>
        public int TotalProcessed { get; set; }

        /// <summary>A value that every record the rule imports gets unless its source sets another.</summary>
        public void AddDefaultValue(Enum field, string value) { _defaultValues[Convert.ToInt32(field)] = value; }

        public FieldValueCollection GetDefaultValues(VNProject project)
        {
            var values = new FieldValueCollection(project);
            values.Add(_defaultValues);
            return values;
        }
    }

    public static partial class ImportRuleCollection
    {
        /// <summary>The rule of the configuration record, or null when there is none.</summary>
        public static ImportRule Get(int id, MqCensusSessionCore session)
        {
            return session.Projects.Get(VNProject.ProjTemplate.CONFIGURATION).Records.GetRecord(id) == null ? null : new ImportRule(session, id);
        }

        /// <summary>The first rule (lowest id) of the entity type and source system, or null.</summary>
        public static ImportRule GetFirst(ImportRule.ImportEntityType type, ImportRule.SourceSystemType source, MqCensusSessionCore session)
        {
            var sqb = new SQLStatementBuilder();
            sqb.AddEqualCondition(ConfigurationItem.DtsFields.Type, (int)type);
            sqb.AddEqualCondition(ConfigurationItem.DtsFields.SourceType, (int)source);
            int[] ids = session.Projects.Get(VNProject.ProjTemplate.CONFIGURATION).Records.GetIDs(sqb);
            return ids.Length == 0 ? null : new ImportRule(session, ids[0]);
        }
    }

    public partial class VNRecordCollection
    {
        /// <summary>The ids (ascending) of the project's records whose fields meet the builder's conditions.</summary>
        public int[] GetIDs(SQLStatementBuilder statement)
        {
            var args = new List<object> { Project.ID };
            string sql = "SELECT r.nID FROM tblRecords r WHERE r.nProjectID = @p0";
            foreach (var c in statement.Conditions.Where(c => c.Key is int))
            {
                sql += " AND EXISTS (SELECT 1 FROM tblFieldValues v WHERE v.nRecordID = r.nID AND v.nFieldID = @p" + args.Count + " AND v.sValue = @p" + (args.Count + 1) + ")";
                args.Add(c.Key);
                args.Add(FieldValueCollection.ToText(c.Value));
            }
            return Project.Session.Query(sql + " ORDER BY r.nID", args.ToArray()).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
        }

        /// <summary>The record with this id (the census keeps no locks, whatever forUpdate says), or null.</summary>
        public DtsRecord GetRecord(int id, bool forUpdate) { return GetRecord(id); }
    }

    public partial class VNQuery
    {
        public static class BuiltInQueries
        {
            /// <summary>Assets that came from an outside source.</summary>
            public const int ASSETS_WITH_EXTERNAL_SOURCE = 96;
        }
    }

    public partial class Asset
    {
        public DtsRecord DtsRecAsset { get; }

        public Asset(DtsRecord record) { DtsRecAsset = record; }

        public Asset(VNProject project, int id) : this(project.Records.GetRecord(id)) { }

        public string SerialNumber => DtsRecAsset.GetFieldValueS(DtsFields.SerialNumber);
    }

    public partial class AssetBase
    {
        /// <summary>The asset's record, when it has one.</summary>
        public int ID { get; set; }
    }

    public partial class OrganizationAccount
    {
        public DtsRecord DtsRec => _record;
        public string Name => _record?.GetFieldValueS(UserAccount.DtsFields.Name) ?? "";
    }

    /// <summary>A location of the census (project LOCATIONS).</summary>
    public partial class Location
    {
        public int ID { get; set; }
        public string ShortName { get; set; }
    }

    public partial class LocationCollection
    {
        public enum DtsFields { ShortName = 401, Country = 402, City = 403, Building_School = 404, Floor = 405, Room = 406, RoomSubLocation = 407 }

        readonly MqCensusSessionCore _session;

        public LocationCollection(MqCensusSessionCore session) { _session = session; }

        VNProject Project => _session.Projects.Get(VNProject.ProjTemplate.LOCATIONS);

        /// <summary>The location of this short name (lowest id), or null.</summary>
        public Location GetByShortName(string shortName)
        {
            DtsRecord r = Project.Records.GetRecord(DtsFields.ShortName, shortName);
            return r == null ? null : new Location { ID = r.ID, ShortName = shortName };
        }

        /// <summary>The id of the location whose short name is the location's path (country \ city \
        /// building \ floor \ room \ sub-location, blanks left out); it is added when there is none.</summary>
        public int GetOrCreate(LocationBase location)
        {
            string shortName = string.Join(" \\ ", new[] { location.Country, location.City, location.Building_School, location.Floor, location.Room, location.RoomSubLocation }
                .Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
            Location found = GetByShortName(shortName);
            if (found != null) return found.ID;
            FieldValueCollection values = Project.FieldValuesToSave();
            values.Add(DtsFields.ShortName, shortName);
            values.Add(DtsFields.Country, location.Country);
            values.Add(DtsFields.City, location.City);
            values.Add(DtsFields.Building_School, location.Building_School);
            values.Add(DtsFields.Floor, location.Floor);
            values.Add(DtsFields.Room, location.Room);
            values.Add(DtsFields.RoomSubLocation, location.RoomSubLocation);
            return Project.Records.AddRecord(values).ID;
        }
    }
}

namespace VNDBUtils
{
    using MqCenCore;

    public partial class Field
    {
        public VNProject Project { get; set; }

        /// <summary>The field's choice values (tblChoiceValues).</summary>
        public ChoiceValueCollection ChoiceValues => new ChoiceValueCollection(this);
    }

    public partial class ChoiceValueCollection
    {
        readonly Field _field;

        public ChoiceValueCollection(Field field) { _field = field; }

        MqCensusSessionCore Session => _field.Project.Session;

        /// <summary>When a choice value was last imported; DateTime.MinValue when none was.</summary>
        public DateTime GetLatestImportedTS()
        {
            object latest = Session.Scalar("SELECT MAX(dtImported) FROM tblChoiceValues WHERE nFieldID = @p0", _field.ID);
            return latest is string s ? DateTime.Parse(s, CultureInfo.InvariantCulture) : DateTime.MinValue;
        }

        /// <summary>Adds the values the field lacks; every value given is stamped as imported now.</summary>
        public void AddChoicesToDB(IEnumerable<string> values)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            foreach (string value in values.Where(v => !string.IsNullOrEmpty(v)).Distinct())
            {
                if (Session.Execute("UPDATE tblChoiceValues SET dtImported = @p2 WHERE nFieldID = @p0 AND sValue = @p1", _field.ID, value, now) == 0)
                    Session.Execute("INSERT INTO tblChoiceValues (nFieldID, sValue, dtImported) VALUES (@p0, @p1, @p2)", _field.ID, value, now);
            }
        }
    }
}
