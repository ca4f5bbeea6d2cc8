/*
 * Syncs Chromebook devices between a Google directory and the Assets project. Import fetches the
 * full device list and passes it, with a converter, to a generic import process, along with a
 * reason text built from query 100's conditions. UpdateDevicesInGoogle walks the device list page
 * by page. For each device whose asset record has a different organizational unit from Google's,
 * it pushes the local unit to Google, but only for assets in query 95. Both paths do nothing when
 * the directory service is null, and both log rather than throw any exception.
 */
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using VNDBUtils;
using MqUtilsNET;
using System;
using System.Collections.Generic;

namespace RecordImporter
{
    public partial class GoogleAssetImporter
    {
#region Members
        private MqCensusSessionCore _session;
        private DirectoryService _directoryService;
        private ImportRule _importRule;
#endregion

#region Constants
        public const string QRY_SN = "id:";
        public const string IMPORT_FOLDER_CHROMEBOOKS = "ChromeOsDevices";
        private const string CHROMEBOOK_IMPORT_FILE = "ChromeOSDevices.xml";
#endregion

#region Get
        public GoogleAssetImporter(DirectoryService directoryService, MqCensusSessionCore session, ImportRule importRule)
        {
            _directoryService = directoryService;
            _session = session;
            _importRule = importRule;
            // Opened once here and reused by Import_Chromebooks and its converter. The private
            // UpdateDevicesInGoogle instead fetches the Assets project from _session.Projects on
            // each page.
            this._assetProject = _session.OpenProject(VNProject.ProjTemplate.Assets);
        }
#endregion

        public void Import()
        {
            Import_Chromebooks();
        }
        private void Import_Chromebooks()
        {
            try
            {
                if (_directoryService != null)
                {
                    string importReason;
                    // The query's conditions are only printed into the reason text here. The text
                    // reports no filtering when the query is missing or has no conditions.
                    VNQuery folderQry = this._assetProject.Queries.Get(100);
                    if (folderQry != null && folderQry.ConditionExpressions.Count > 0)
                    {
                        importReason = "Devices need to meet the conditions in the query Sync From Google: " + folderQry.ConditionExpressions.Print();
                    }
                    else
                    {
                        importReason = "Devices need to meet the conditions in the query Sync From Google: [no conditions, so no devices filtered here]";
                    }
                    // The FULL projection asks Google for all device fields rather than the basic
                    // set.
                    Google.Apis.Admin.Directory.directory_v1.ChromeosdevicesResource.ListRequest r =
                        GoogleConnector.GetDevicesRequest(_importRule, _directoryService, "", ChromeosdevicesResource.ListRequest.ProjectionEnum.FULL);
                    // Only the first page is fetched here; the request object is handed on with
                    // it, by ref, to ImportProcess.
                    ChromeOsDevices devicesFromGoogle = r.Execute();
                    if (devicesFromGoogle != null)
                    {
                        GoogleAssetConverter conv = new GoogleAssetConverter(_assetProject, _importRule);
                        ImportProcess<ChromeOsDevice, AssetBase, ChromeOsDevices> importProc = new ImportProcess<ChromeOsDevice, AssetBase, ChromeOsDevices>(_assetProject, _importRule, true, 2);
                        importProc.Import(r, ref devicesFromGoogle, conv, importReason, null);
                    }
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }
        public void UpdateDevicesInGoogle(IExternalEntityActionExecuter googleClient)
        {
            try
            {
                if (_directoryService != null)
                {
                    MqUtilsNET.MqEventLog.LogInformation("Getting list for Directory Name:" + this._directoryService.Name);
                    //Setup progress tracker
                    ProgressOfItemsProcessed importProgress = new ProgressOfItemsProcessed
                    {
                        CurrentPage = 0,
                        LastItemProcessed = "",
                        PageSize = 100,
                        TotalProcessed = 0
                    };
                    Google.Apis.Admin.Directory.directory_v1.ChromeosdevicesResource.ListRequest r =
                        GoogleConnector.GetDevicesRequest(_importRule, _directoryService, "", ChromeosdevicesResource.ListRequest.ProjectionEnum.FULL);
                    ChromeOsDevices devicesList = r.Execute();
                    if (devicesList != null)
                    {
                        // Each pass handles one page. It then either fetches the next page with
                        // its token or sets devicesList to null, which ends the loop.
                        while (devicesList != null && devicesList.Chromeosdevices != null)
                        {
                            importProgress.CurrentPage++;
                            this.UpdateDevicesInGoogle(devicesList.Chromeosdevices, importProgress, googleClient);
                            importProgress.OnPageComplete(System.Reflection.MethodBase.GetCurrentMethod().Name);
                            // The limit is checked only between pages, so it can be passed. For
                            // example, with MaxToProcess 250 and pages of 100, the counts after
                            // each page are 100, 200 and 300, and paging stops after the third
                            // page with 300 processed. MaxToProcess 0 means no limit.
                            if (!string.IsNullOrEmpty(devicesList.NextPageToken) && (importProgress.TotalProcessed < _importRule.MaxToProcess || _importRule.MaxToProcess == 0))
                            {
                                r.PageToken = devicesList.NextPageToken;
                                devicesList = r.Execute();
                            }
                            else
                            {
                                // Logged whenever paging stops, including when Google returned no
                                // further page token.
                                MqEventLog.LogInformation("Limit of " + _importRule.MaxToProcess + " items to process. 0 means no limit.", MqEventLog.EventLogLevel.Always);
                                devicesList = null;
                            }
                        }
                    }
                    MqEventLog.LogInformation("Finished for Tenant:" + _importRule.TenantID + ", total items processed: " + importProgress.TotalProcessed);
                }
                else
                {
                    MqEventLog.LogInformation("The Google Directory Service is null", MqEventLog.EventLogLevel.Always);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        /// For each device on one page, looks up the asset whose external ID is the Google device
        /// ID and compares organizational units with DtsField_Text.Equal. The local value wins: on
        /// a mismatch, the asset's unit is sent to Google through googleClient.UpdateOU, and only
        /// when the asset is in query 95.
        /// </summary>
        private void UpdateDevicesInGoogle(IList<ChromeOsDevice> chromeDevicesPage, ProgressOfItemsProcessed processProgress,  IExternalEntityActionExecuter googleClient)
        {
            try
            {
                VNProject assetProject = _session.Projects.Get(VNProject.ProjTemplate.Assets);                
                               
                foreach (ChromeOsDevice chrome in chromeDevicesPage)
                {                    
                    string googleOU = chrome.OrgUnitPath;
                    // Devices with no matching asset get no update but are still counted below.
                    DtsRecord asset = assetProject.Records.GetRecordWithExternalID(chrome.DeviceId);
                    if (asset != null)
                    {                        
                        string vzOU = asset.GetFieldValueS(Asset.DtsFields.Organizational_Unit);
                        if (!DtsField_Text.Equal(googleOU, vzOU))
                        {
                            //find out if the Asset is in the query used to SYNC for the importrule
                            VNQuery syncToAssetsHardwareQuery = assetProject.Queries.Get(95);
                            if (asset.InQuery(syncToAssetsHardwareQuery))
                            {
                                MqEventLog.LogInformation("Asset ID:" + asset.ID + " has an OU in VZ:\n" + vzOU + " but the OU in Google is:\n" + googleOU, MqEventLog.EventLogLevel.Warning);
                                googleClient.UpdateOU(chrome.DeviceId, vzOU, _importRule);
                            }
                        }
                        else
                        {
                            MqEventLog.LogInformation("Asset ID:" + asset.ID + " has an OU in VZ:\n" + vzOU + " and it is in sync with the OU in Google.");
                        }
                    }
                    // Progress is recorded for every device, matched or not. An exception ends
                    // this page early, leaving its remaining devices uncounted, and the outer loop
                    // moves on to the next page.
                    processProgress.LastItemProcessed = chrome.SerialNumber;
                    processProgress.TotalProcessed++;
                }                
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }
    }
}
