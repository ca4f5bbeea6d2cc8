using System;
using MqCenCore;
using MqUtilsNET;
using RecordImporter;

namespace GSuiteAPI
{
    /// <summary>
    /// Carries out the device actions that the census holds for an integration's Chrome devices and
    /// Google does not have yet, through RecordImporter's GoogleAssetImporter.UpdateDevicesInGoogle: a device
    /// whose asset is in query 95 and has another organizational unit in the census is moved to that
    /// unit in Google by the action executer (GSuiteClient.UpdateOU).
    /// </summary>
    public class GoogleDeviceActionExecuter
    {
        private GSuiteClient _client;
        private MqCensusSessionCore _session;

        public GoogleDeviceActionExecuter(GSuiteClient client, MqCensusSessionCore session)
        {
            _client = client;
            _session = session;
        }

        /// <summary>The assets project is the one that UpdateDevicesInGoogle opens for itself.</summary>
        public void ExecutePendingActions(Uri requestUrl, ImportRule importRule, VNProject assets)
        {
            try
            {
                MqEventLog.LogInformation("Pending device actions of integration " + importRule.ID + ", asked from " + requestUrl);
                GoogleAssetImporter assetSyncer = new GoogleAssetImporter(_client.SessionDispatcher.Get(importRule), _session, importRule);
                assetSyncer.UpdateDevicesInGoogle(_client);
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
        }
    }
}
