using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using MqUtilsNET;
using ServiceCensusCore.RequestResponseEntities;
using System;

namespace RecordImporter
{
    public partial class GoogleDevice
    {
        /// <summary>The device of Google that an asset's edits make: its id in Google, and the
        /// annotated asset id, user, location and notes that the request carries (a blank one is
        /// left as Google has it).</summary>
        public static ChromeOsDevice ConvertToDeviceToUpdateInGoogle(AssetRequest asset, ImportRule importRule, MqCensusSessionCore session)
        {
            ChromeOsDevice device = null;
            try
            {
                device = new ChromeOsDevice
                {
                    DeviceId = asset.ExternalID,
                    AnnotatedAssetId = GivenValue(asset.AssetTag),
                    AnnotatedUser = GivenValue(asset.AllocatedTo),
                    AnnotatedLocation = GivenValue(asset.Location),
                    Notes = GivenValue(asset.Notes),
                };
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            return device;
        }

        /// <summary>Null for a blank value, which Google then leaves as it is.</summary>
        private static string GivenValue(string value)
        {
            string given = null;
            if (!string.IsNullOrWhiteSpace(value))
            {
                given = value;
            }
            return given;
        }
    }
}
