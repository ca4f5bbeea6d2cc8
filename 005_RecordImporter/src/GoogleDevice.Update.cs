using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using ServiceCensusCore.RequestResponseEntities;

namespace RecordImporter
{
    public partial class GoogleDevice
    {
        /// <summary>The device of Google that an asset's edits make: its id in Google, and the
        /// annotated asset id, user, location and notes that the request carries (a blank one is
        /// left as Google has it).</summary>
        public static ChromeOsDevice ConvertToDeviceToUpdateInGoogle(AssetRequest asset, ImportRule importRule, MqCensusSessionCore session)
        {
            string Given(string value) => string.IsNullOrWhiteSpace(value) ? null : value;
            return new ChromeOsDevice
            {
                DeviceId = asset.ExternalID,
                AnnotatedAssetId = Given(asset.AssetTag),
                AnnotatedUser = Given(asset.AllocatedTo),
                AnnotatedLocation = Given(asset.Location),
                Notes = Given(asset.Notes),
            };
        }
    }
}
