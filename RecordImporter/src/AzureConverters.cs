using Microsoft.Graph;
using MqCenCore;
using System.Collections.Generic;

namespace RecordImporter
{
    public partial class AzureAssetImporter
    {
        private VNProject _assetProject;
    }

    /// <summary>
    /// Devices enrolled in Intune into assets: pages come from the Graph page itself (its next
    /// page request); devices are matched on their Intune id, then their serial number.
    /// </summary>
    public class AzureIntuneDevice : AssetConverter<ManagedDevice, IDeviceManagementManagedDevicesCollectionPage>
    {
        public AzureIntuneDevice(VNProject assetProject, ImportRule importRule) : base(assetProject.Session, importRule)
        {
            PageSize = 100;
        }

        public override bool GetPageToImport(object pageSource, ref IDeviceManagementManagedDevicesCollectionPage page, ref IList<ManagedDevice> nextPageToImport)
        {
            nextPageToImport = page;
            return page != null && page.Count > 0;
        }

        public override bool AfterPageImport(object pageSource, ref IDeviceManagementManagedDevicesCollectionPage page)
        {
            if (page.NextPageRequest == null) return false;
            page = page.NextPageRequest.GetAsync().Result;
            return true;
        }

        public override bool FillSpecificData(ManagedDevice sourceObj, AssetBase targetObject)
        {
            targetObject.ExternalID = sourceObj.Id;
            targetObject.SerialNumber = sourceObj.SerialNumber;
            targetObject.Name = sourceObj.DeviceName;
            targetObject.AssetType = AzureDevice.ASSET_TYPE_COMPUTER;
            targetObject.AdditionalData.Add(Asset.DtsFields.Manufacturer, sourceObj.Manufacturer);
            targetObject.AdditionalData.Add(Asset.DtsFields.Assigned_User, sourceObj.UserPrincipalName);
            return true;
        }
    }

    /// <summary>
    /// Devices registered in Entra into assets, paged like AzureIntuneDevice; Entra holds no serial
    /// number, so devices are matched on their object id.
    /// </summary>
    public class AzureDevice : AssetConverter<Device, IGraphServiceDevicesCollectionPage>
    {
        /// <summary>The asset type of computers and other devices from Entra and Intune.</summary>
        public const int ASSET_TYPE_COMPUTER = 2;

        public AzureDevice(VNProject assetProject, ImportRule importRule) : base(assetProject.Session, importRule)
        {
            PageSize = 100;
        }

        public override bool GetPageToImport(object pageSource, ref IGraphServiceDevicesCollectionPage page, ref IList<Device> nextPageToImport)
        {
            nextPageToImport = page;
            return page != null && page.Count > 0;
        }

        public override bool AfterPageImport(object pageSource, ref IGraphServiceDevicesCollectionPage page)
        {
            if (page.NextPageRequest == null) return false;
            page = page.NextPageRequest.GetAsync().Result;
            return true;
        }

        public override bool FillSpecificData(Device sourceObj, AssetBase targetObject)
        {
            targetObject.ExternalID = sourceObj.Id;
            targetObject.Name = sourceObj.DisplayName;
            targetObject.AssetType = ASSET_TYPE_COMPUTER;
            targetObject.AdditionalData.Add(Asset.DtsFields.Manufacturer, sourceObj.Manufacturer);
            return true;
        }
    }
}
