// Stand-in for the maker's assets: the ids of the asset fields (project ASSETS), the asset an
// import builds (AssetBase) and the creation of a new asset record (AssetCreator).
using System;

namespace MqCenCore
{
    public partial class Asset
    {
        public enum FieldIds
        {
            Name = 201, AssetType = 202, SerialNumber = 203, AssetTag = 204, ExternalID = 205, Source_Type = 206,
            Source_Name = 207, Last_Imported_Date = 208, Last_Imported_Time = 209, IntegrationSource = 210,
            Organization = 211, Organizational_Unit = 212, Model = 213, Status = 214, Location = 215, Notes = 216,
            Assigned_User = 217, OS_Version = 218, MAC_Address = 219, Last_Sync = 220, Allocated_To_Person = 221,
            ExternalID_Excel = 222, LastActiveTime = 223, Manufacturer = 224,
        }

        /// <summary>The asset fields: each gives its ID and Name (so there is a field called Name too).</summary>
        public static class DtsFields
        {
            public static readonly DtsField Name = FieldIds.Name, AssetType = FieldIds.AssetType, SerialNumber = FieldIds.SerialNumber,
                AssetTag = FieldIds.AssetTag, ExternalID = FieldIds.ExternalID, Source_Type = FieldIds.Source_Type, Source_Name = FieldIds.Source_Name,
                Last_Imported_Date = FieldIds.Last_Imported_Date, Last_Imported_Time = FieldIds.Last_Imported_Time,
                IntegrationSource = FieldIds.IntegrationSource, Organization = FieldIds.Organization, Organizational_Unit = FieldIds.Organizational_Unit,
                Model = FieldIds.Model, Status = FieldIds.Status, Location = FieldIds.Location, Notes = FieldIds.Notes, Assigned_User = FieldIds.Assigned_User,
                OS_Version = FieldIds.OS_Version, MAC_Address = FieldIds.MAC_Address, Last_Sync = FieldIds.Last_Sync,
                Allocated_To_Person = FieldIds.Allocated_To_Person, ExternalID_Excel = FieldIds.ExternalID_Excel,
                LastActiveTime = FieldIds.LastActiveTime, Manufacturer = FieldIds.Manufacturer;
        }
    }

    /// <summary>A field of a DtsFields list: converts to its enum value, so it goes wherever a field id (Enum) does.</summary>
    public readonly struct DtsField
    {
        readonly Enum _value;

        DtsField(Enum value) { _value = value; }

        public int ID => Convert.ToInt32(_value);
        public string Name => _value.ToString();

        public static implicit operator DtsField(Asset.FieldIds value) { return new DtsField(value); }
        public static implicit operator Enum(DtsField field) { return field._value; }
    }

    /// <summary>An asset built from a source: its values are the field values it will save.</summary>
    public partial class AssetBase
    {
        public VNProject Project { get; }
        public FieldValueCollection AdditionalData { get; }

        public AssetBase(VNProject project) { Project = project; AdditionalData = new FieldValueCollection(project); }

        public string ExternalID { get => AdditionalData.GetValueS(Asset.DtsFields.ExternalID); set => AdditionalData.Add(Asset.DtsFields.ExternalID, value); }
        public string SerialNumber { get => AdditionalData.GetValueS(Asset.DtsFields.SerialNumber); set => AdditionalData.Add(Asset.DtsFields.SerialNumber, value); }
        public string AssetTag { get => AdditionalData.GetValueS(Asset.DtsFields.AssetTag); set => AdditionalData.Add(Asset.DtsFields.AssetTag, value); }
        public string Name { get => AdditionalData.GetValueS(Asset.DtsFields.Name); set => AdditionalData.Add(Asset.DtsFields.Name, value); }
        public int AssetType { get => AdditionalData.GetValueL(Asset.DtsFields.AssetType); set => AdditionalData.Add(Asset.DtsFields.AssetType, value); }
    }

    public partial class AssetCreator
    {
        readonly VNProject _project;

        public AssetCreator(VNProject project) { _project = project; }

        /// <summary>Adds an asset record of the type with the values; returns its id.</summary>
        public int Create(int assetType, FieldValueCollection values, bool withHistory)
        {
            var all = new FieldValueCollection(_project);
            all.Add(values);
            all.Add(Asset.DtsFields.AssetType, assetType);
            return _project.Records.AddRecord(all).ID;
        }
    }
}
