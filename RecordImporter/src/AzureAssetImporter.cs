/*
 * Imports device records from Microsoft Graph into an asset project, with one method for Intune
 * managed devices and one for Entra devices. Each method asks the AzureConnector for a first page
 * of results. When a page comes back, it hands that page to a generic ImportProcess with a
 * device-specific converter, logging to the second set of counter fields and without import
 * continuation. Errors inside either method are logged and swallowed, so a failing import never
 * reaches the caller.
 */
using Microsoft.Graph;
using MqCenCore;
using MqUtilsNET;
using System;
using VNDBUtils;
using static MqCenCore.VNProject;
using User = Microsoft.Graph.User;


namespace RecordImporter
{
    public partial class AzureAssetImporter
    {
        public readonly ImportRule _importRule;
        private readonly MqCensusSessionCore _session;



        public AzureAssetImporter(VNProject assetProject, ImportRule importRule)
        {
            _assetProject = assetProject;
            _session = _assetProject.Session;
            _importRule = importRule;
            new ImportRule(_session).Logger.Clear();
        }

        public void ImportDevices(AzureConnector connector)
        {
            // Cleared first so that the permission check below sees only an error stored during
            // this call's Intune request.
            connector.Exception = null;
            _importRule.Logger.LogInformation("MSGraphImporter.GetIntuneDevices Started", MqEventLog.EventLogLevel.LowError);
            try
            {
                var impTitle = " Intune devices";
                var intuneDevices = connector.GetIntuneRequest();

                if (intuneDevices != null)
                {
                    AzureIntuneDevice intuneAsset = new AzureIntuneDevice(_assetProject, _importRule);
                    ImportProcess<Microsoft.Graph.ManagedDevice, AssetBase, IDeviceManagementManagedDevicesCollectionPage> impProcess =
                        new ImportProcess<Microsoft.Graph.ManagedDevice, AssetBase, IDeviceManagementManagedDevicesCollectionPage>(
                            _assetProject, _importRule, false, 2/*LogToFieldsSetNumber*/);
                    // The first page serves as both the page source and the current page. The
                    // process passes it by reference so the converter can move it forward.
                    impProcess.Import(intuneDevices, ref intuneDevices, intuneAsset, impTitle, null);
                }

                // A null page means the import was skipped. The exception the connector stored
                // tells whether the Graph call was refused for lack of rights.
                if (connector.Exception != null)
                    if (connector.Exception.InnerException.Message.Contains("Forbidden"))
                    {
                        MqEventLog.LogError("Not Enough Permissions For intune.");
                    }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError("ImportDevices Error: " + ex, MqEventLog.EventLogLevel.LowError);
            }
        }

        public void ImportEntraDevices(AzureConnector connector)
        {
            try
            {
                // Unlike the Intune path, this path clears and checks no stored connector
                // exception. A failed request shows up only as a null page and an error logged by
                // the connector.
                var graphDevices = connector.GetDevicesRequest();
                var impTitle = "Devices Azure: ";

                if (graphDevices != null)
                {
                    AzureDevice azureAsset = new AzureDevice(_assetProject, _importRule);
                    ImportProcess<Microsoft.Graph.Device, AssetBase, IGraphServiceDevicesCollectionPage> impProcess =
                        new ImportProcess<Microsoft.Graph.Device, AssetBase, IGraphServiceDevicesCollectionPage>(
                            _assetProject, _importRule, false, 2/*LogToFieldsSetNumber*/);
                    impProcess.Import(graphDevices, ref graphDevices, azureAsset, impTitle, null);
                   
                }

            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex, MqEventLog.EventLogLevel.LowError);
            }
        }
    }
}
