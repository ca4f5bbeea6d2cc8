using System;
using System.Collections.Generic;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using MqUtilsNET;
using RecordImporter;
using VNDBUtils;

namespace GSuiteAPI
{
    /// <summary>
    /// Carries out the device actions that the census holds for an integration's Chrome devices and
    /// Google does not have yet: an asset whose organizational unit was changed in the census is
    /// moved to that unit in Google, through the action executer (GSuiteClient.UpdateOU).
    /// </summary>
    public class GoogleDeviceActionExecuter
    {
        readonly GSuiteClient _client;
        readonly IExternalEntityActionExecuter _executer;
        readonly MqCensusSessionCore _session;

        public GoogleDeviceActionExecuter(GSuiteClient client, MqCensusSessionCore session)
        {
            _client = client;
            _executer = client;
            _session = session;
        }

        /// <summary>Moves each of the integration's assets whose census OU differs from its device's
        /// OU in Google; returns the number of devices moved.</summary>
        public int ExecutePendingActions(Uri requestUrl, ImportRule importRule, VNProject assets)
        {
            int moved = 0;
            DirectoryService directory = _client.SessionDispatcher.Get(importRule.ID);
            if (directory == null) return moved;
            MqEventLog.LogInformation("Pending device actions of integration " + importRule.ID + ", asked from " + requestUrl);

            // The OU that Google holds for each device of the tenant, by device id.
            var googleOUs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var request = GoogleConnector.GetDevicesRequest(importRule, directory, "", ChromeosdevicesResource.ListRequest.ProjectionEnum.BASIC);
            request.Query = "";
            for (ChromeOsDevices page = request.Execute(); page != null; page = string.IsNullOrEmpty(page.NextPageToken) ? null : request.Execute())
            {
                foreach (ChromeOsDevice device in page.Chromeosdevices ?? new List<ChromeOsDevice>()) googleOUs[device.DeviceId] = device.OrgUnitPath;
                request.PageToken = page.NextPageToken;
            }

            var sqb = new SQLStatementBuilder();
            sqb.AddEqualCondition(Asset.DtsFields.IntegrationSource, importRule.ID);
            foreach (int id in assets.Records.GetIDs(sqb))
            {
                DtsRecord asset = assets.Records.GetRecord(id);
                string deviceId = asset.GetFieldValueS(Asset.DtsFields.ExternalID), censusOU = asset.GetFieldValueS(Asset.DtsFields.Organizational_Unit);
                if (censusOU != "" && googleOUs.TryGetValue(deviceId, out string googleOU) && !DtsField_Text.Equal(censusOU, googleOU))
                {
                    importRule.Logger.LogInformation("Asset " + id + ": moving device " + deviceId + " from " + googleOU + " to " + censusOU);
                    if (_executer.UpdateOU(deviceId, censusOU, importRule)) moved++;
                }
            }
            MqEventLog.LogInformation("Pending device actions of integration " + importRule.ID + ": " + moved + " device(s) moved.");
            return moved;
        }
    }
}
