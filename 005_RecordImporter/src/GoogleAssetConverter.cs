using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using System.Collections.Generic;

namespace RecordImporter
{
    /// <summary>
    /// Chrome OS devices of a Google tenant into assets: pages come from the list request given
    /// as param1, by its page token; devices are matched on their serial number.
    /// </summary>
    public class GoogleAssetConverter : AssetConverter<ChromeOsDevice, ChromeOsDevices>
    {
        /// <summary>The asset type of Chrome OS devices.</summary>
        public const int ASSET_TYPE_CHROMEBOOK = 1;
        private readonly MqCensusSessionCore _censusSession;

        public GoogleAssetConverter(VNProject assetProject, ImportRule importRule) : base(assetProject.Session, importRule)
        {
            _censusSession = assetProject.Session;
            PageSize = 100;
        }

        public override bool GetPageToImport(object param1, ref ChromeOsDevices param2, ref IList<ChromeOsDevice> nextPageToImport)
        {
            nextPageToImport = param2?.Chromeosdevices;
            return nextPageToImport != null && nextPageToImport.Count > 0;
        }

        public override bool AfterPageImport(object param1, ref ChromeOsDevices param2)
        {
            var request = (ChromeosdevicesResource.ListRequest)param1;
            if (string.IsNullOrEmpty(param2.NextPageToken)) return false;
            request.PageToken = param2.NextPageToken;
            param2 = request.Execute();
            return true;
        }

        public override string GetCommonID(ChromeOsDevice sourceEntity) { return sourceEntity.SerialNumber ?? ""; }

        public override bool ValidateAdd(ChromeOsDevice sourceObj, ImportProcess<ChromeOsDevice, AssetBase, ChromeOsDevices> importProcess)
        {
            bool valid = new GoogleDevice(sourceObj, ImpRuleDefinition, _censusSession).ShouldBeSynchronized();
            if (!valid)
                ImpRuleDefinition.Logger.LogInformation("Skipping device " + sourceObj.SerialNumber + ": its org unit " + sourceObj.OrgUnitPath + " is not one of the rule's.");
            return valid;
        }

        public override bool FillSpecificData(ChromeOsDevice sourceObj, AssetBase targetObject)
        {
            targetObject.ExternalID = sourceObj.DeviceId;
            targetObject.SerialNumber = sourceObj.SerialNumber;
            targetObject.AssetTag = sourceObj.AnnotatedAssetId;
            targetObject.Name = string.IsNullOrEmpty(sourceObj.AnnotatedAssetId) ? sourceObj.SerialNumber : sourceObj.AnnotatedAssetId;
            targetObject.AssetType = ASSET_TYPE_CHROMEBOOK;
            FieldValueCollection data = targetObject.AdditionalData;
            data.Add(Asset.DtsFields.Organizational_Unit, sourceObj.OrgUnitPath);
            data.Add(Asset.DtsFields.Status, sourceObj.Status);
            data.Add(Asset.DtsFields.Location, sourceObj.AnnotatedLocation);
            data.Add(Asset.DtsFields.Assigned_User, sourceObj.AnnotatedUser);
            data.Add(Asset.DtsFields.MAC_Address, sourceObj.MacAddress);
            return true;
        }
    }
}
