// Stand-in for the maker's census members that the scheduled Excel/CSV import (RecordImporter's
// ExcelImporter, ExcelAssetsDataConverter, ExcelDataConverter) calls: the import folders of
// records (attachments), the rule's schedule, asset types, locations and user accounts by key.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using VNDBUtils;

namespace MqCenCore
{
    public static class DtsFieldGID
    {
        /// <summary>The field's global id: here its id as text.</summary>
        extension(Enum dtsField) { public string GID => Convert.ToInt32(dtsField).ToString(CultureInfo.InvariantCulture); }
    }

    public enum AttachmentSource { Record, ImportFolder }

    /// <summary>A file attached to a record in a field. A record's files of a field are kept in the
    /// folder Attachments/&lt;project&gt;/&lt;field GID&gt;/&lt;record id&gt; beside the logon info file.</summary>
    public partial class VNAttachment
    {
        readonly VNProject _project;

        public VNAttachment(VNProject project) { _project = project; }

        public int ID { get; set; }
        public string Name { get; set; }
        public AttachmentSource Source { get; set; }

        public string BasePath(string fieldGID)
        {
            string logon = VNLogonInfoFile.GetServiceLogonInfoFile();
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(logon ?? ".")), "Attachments",
                _project.ID.ToString(CultureInfo.InvariantCulture), fieldGID, ID.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The file's path: its name when that is a full path, else in the record's folder.</summary>
        public string Path(string fieldGID) { return System.IO.Path.IsPathRooted(Name) ? Name : System.IO.Path.Combine(BasePath(fieldGID), Name); }
    }

    public partial class VNAttachmentCollection : List<VNAttachment>
    {
        public VNAttachmentCollection(VNProject project) { }
    }

    public partial class ImportRule
    {
        /// <summary>Due when the rule has an interval and LastRun plus the interval has come.</summary>
        public bool IsTimeToRun()
        {
            ScheduledTask task = ScheduledTask;
            return task.IntervalInMinutes > 0 && task.LastRun.AddMinutes(task.IntervalInMinutes) <= DateTime.Now;
        }
    }

    public partial class MappedField
    {
        public MappedField() { }

        /// <summary>A mapping of the rule (in memory until saved).</summary>
        public MappedField(MqCensusSessionCore session, int ruleID) { RuleID = ruleID; InternalFieldName = InternalTableName = ""; }

        public int RuleID { get; set; }
    }

    /// <summary>A field of a DtsFields list, as the maker's declarations name it.</summary>
    public readonly struct DeclaredDtsField
    {
        public int ID { get; }

        DeclaredDtsField(int id) { ID = id; }

        public static implicit operator DeclaredDtsField(DtsField field) { return new DeclaredDtsField(field.ID); }
    }

    public partial class Asset
    {
        public enum ImportSource { Excel = 49 }
        public enum StatusLifeCycle { Repair = 3, Missing = 4 }
    }

    public partial class AssetBase
    {
        public int Location { get => AdditionalData.GetValueL(Asset.DtsFields.Location); set => AdditionalData.Add(Asset.DtsFields.Location, value); }
        public int AllocatedToPerson { get => AdditionalData.GetValueL(Asset.DtsFields.Allocated_To_Person); set => AdditionalData.Add(Asset.DtsFields.Allocated_To_Person, value); }
    }

    public partial class AssetType
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The asset types of the census (tblAssetTypes).</summary>
    public partial class AssetTypeCollection
    {
        readonly VNProject _project;

        public AssetTypeCollection(VNProject project) { _project = project; }

        /// <summary>The type of this name (any case), or null.</summary>
        public AssetType Get(string name)
        {
            object id = _project.Session.Scalar("SELECT nID FROM tblAssetTypes WHERE sName = @p0 COLLATE NOCASE", name.Trim());
            return id == null ? null : new AssetType { ID = Convert.ToInt32(id), Name = name.Trim() };
        }
    }

    public partial class FieldValueCollection
    {
        /// <summary>The value of the project's field of this name.</summary>
        public void Add(string fieldName, object value) { this[Project.Fields.GetFirstField(fieldName, null, 0).ID] = value; }
    }

    public partial class VNProjectCollection
    {
        public VNProject Get(int id) { return new VNProject(_session, id); }
    }

    public partial class VNLocation
    {
        public int ID { get; set; }
        public string ShortName { get; set; }
    }

    public partial class LocationCollection
    {
        /// <summary>The location whose id or short name is the key, or null.</summary>
        public VNLocation FirstWithAnyKey(string key)
        {
            DtsRecord r = Project.Records.GetRecord(DtsFields.ShortName, key);
            if (r == null && int.TryParse(key, out int id)) r = Project.Records.GetRecord(id);
            return r == null ? null : new VNLocation { ID = r.ID, ShortName = r.GetFieldValueS(DtsFields.ShortName) };
        }

        /// <summary>The location whose short name matches the name ignoring case and outer blanks; else,
        /// unless matchOnly, a new one of that name under the parent (the census keeps locations in
        /// one level, so the level field names no other place).</summary>
        public VNLocation FindMatchOrCreateInLevel(string name, VNLocation parent, Field level, bool matchOnly)
        {
            string shortName = (parent == null ? "" : parent.ShortName + " \\ ") + name.Trim();
            object id = _session.Scalar("SELECT r.nID FROM tblRecords r JOIN tblFieldValues v ON v.nRecordID = r.nID WHERE r.nProjectID = @p0 AND v.nFieldID = @p1 AND TRIM(v.sValue) = @p2 COLLATE NOCASE ORDER BY r.nID LIMIT 1",
                Project.ID, (int)DtsFields.ShortName, shortName);
            if (id != null) return new VNLocation { ID = Convert.ToInt32(id), ShortName = shortName };
            if (matchOnly) return null;
            FieldValueCollection values = Project.FieldValuesToSave();
            values.Add(DtsFields.ShortName, shortName);
            return new VNLocation { ID = Project.Records.AddRecord(values).ID, ShortName = shortName };
        }
    }

    public partial class UserMacro
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public static partial class UserMacros
    {
        /// <summary>"No user" as a value of a person field.</summary>
        public static readonly UserMacro None = new UserMacro { ID = -1, Name = "None" };
    }

    public partial class UserAccount
    {
        public int ID { get; set; }
    }

    public partial class MqCensusSessionCore
    {
        public UserAccountCollection UserAccounts => new UserAccountCollection(this);
    }

    /// <summary>The user accounts (project USERS).</summary>
    public partial class UserAccountCollection
    {
        readonly MqCensusSessionCore _session;

        public UserAccountCollection(MqCensusSessionCore session) { _session = session; }

        /// <summary>The first account whose user name, email or external id is the key, or null.</summary>
        public UserAccount FirstWithAnyKey(string key)
        {
            VNRecordCollection records = _session.Projects.Get(VNProject.ProjTemplate.USERS).Records;
            DtsRecord r = records.GetRecord(UserAccount.DtsFields.UserName, key) ?? records.GetRecord(UserAccount.DtsFields.Email, key)
                ?? records.GetRecord(UserAccount.DtsFields.ExternalID, key);
            return r == null ? null : new UserAccount { ID = r.ID };
        }
    }
}
