using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Microsoft.Graph;
using MqCenCore;
using MqUtilsNET;
using System;

namespace RecordImporter
{
    public class GoogleConnector
    {
        /// <summary>
        /// <para>Projection Basic - Includes only the basic metadata fields (e.g., deviceId, serialNumber, status, and user) of a 
        /// ChromeOS Device.</para>
        /// <para>Projection Full - Includes all metadata fields associated with a ChromeOS Device.</para>
        /// </summary>
        public static ChromeosdevicesResource.ListRequest GetDevicesRequest(ImportRule importRule, Google.Apis.Admin.Directory.directory_v1.DirectoryService directoryService,
            string forOrgUnit = "",
            ChromeosdevicesResource.ListRequest.ProjectionEnum projection = ChromeosdevicesResource.ListRequest.ProjectionEnum.FULL)
        {
            ChromeosdevicesResource.ListRequest request = directoryService.Chromeosdevices.List(importRule.TenantID);
            request.MaxResults = 100;

            if (!string.IsNullOrWhiteSpace(forOrgUnit))
            {
                // The leading slash is removed before the path is set on the request.
                forOrgUnit = forOrgUnit.TrimStart('/');
                request.OrgUnitPath = forOrgUnit;
                request.IncludeChildOrgunits = true;
            }

            // A fixed sort order keeps the paging sequence stable between calls.
            request.OrderBy = ChromeosdevicesResource.ListRequest.OrderByEnum.SerialNumber;
            request.Projection = projection;
            request.SortOrder = ChromeosdevicesResource.ListRequest.SortOrderEnum.ASCENDING;
            //if you don't specify a projection it will be full

            //We are going to query all devices and apply filters. The Big problem is that google does not include the register time in the last modifyed field. That make her filter not usefull..
            string googleQuery = importRule.Source_Filter_2;

            // Source_Filter_2 is passed through as the Google search query; an empty value lists
            // all devices.
            request.Query = googleQuery;

            string logEntry = "Querying the ChromeOS devices from the Google tenant:" + importRule.TenantID;
            if (string.IsNullOrEmpty(googleQuery))
            {
                logEntry += " with NO query, so all devices";
            }
            else
            {
                logEntry += " with the query: " + googleQuery;
            }
            logEntry += ". Other filters might be applied after.";

            importRule.Logger.LogInformation(logEntry, MqEventLog.EventLogLevel.BKGrWhite);
            return request;
        }

        /// <summary>
        /// Counts devices for each org unit listed in Source_Filter_1 and writes each count to the
        /// rule's second log set.
        /// </summary>
        public void CountDevices(ImportRule importRule, Google.Apis.Admin.Directory.directory_v1.DirectoryService directoryService)
        {
            try
            {
                if (importRule != null && directoryService != null)
                {
                    MultiChoiceValues mcvs = new MultiChoiceValues(importRule.Source_Filter_1);
                    importRule.Logger.LogInformation("Counting the number of devices per Org Unit for tenant:" + importRule.TenantID + ". Number of OUs: " + mcvs.Values.Count, MqEventLog.EventLogLevel.LowError);
                    // Commits the start message before the per-OU calls, which may be slow.
                    importRule.CommitLog(2, null);

                    foreach (string mcv in mcvs.Values)
                    {
                        CountDevicesInOU(importRule, mcv, directoryService);

                    }
                    importRule.Logger.LogInformation("Finished counting devices per Org Unit", MqEventLog.EventLogLevel.LowError);
                }
                else
                    MqEventLog.LogInformation("The Google Directory Service is null", MqEventLog.EventLogLevel.LowError);
                // The null check above does not cover this line; a null rule throws here and the
                // catch logs it.
                importRule.CommitLog(2, null);
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }

        }

        /// <summary>
        /// Runs a query for a single org unit and with all of the import rules source filters
        /// </summary>
        private void CountDevicesInOU(ImportRule importRule, string orgUnit, DirectoryService directoryService)
        {
            try
            {
                if (directoryService != null)
                {
                    ProgressOfItemsProcessed progress = new ProgressOfItemsProcessed()
                    {
                        CurrentPage = 0,
                        LastItemProcessed = "",  //we have continuation mechanism working.. IncludeInProcess is inefective... better to pass it in source_filter2...
                        PageSize = 100,
                        TotalProcessed = 0
                    };

                    ChromeosdevicesResource.ListRequest listRequest = GetDevicesRequest(importRule, directoryService, orgUnit, ChromeosdevicesResource.ListRequest.ProjectionEnum.BASIC);

                    ChromeOsDevices chrOSDeviceResponse = listRequest.Execute();
                    var devices = chrOSDeviceResponse.Chromeosdevices;

                    // The loop ends when a response has no device list or no next page token. For
                    // example, pages of 100, 100 and 37 give a total of 237.
                    while (devices != null)
                    {
                        progress.TotalProcessed = progress.TotalProcessed + devices.Count;

                        if (!string.IsNullOrEmpty(chrOSDeviceResponse.NextPageToken))
                        {
                            listRequest.PageToken = chrOSDeviceResponse.NextPageToken;
                            chrOSDeviceResponse = listRequest.Execute();
                            devices = chrOSDeviceResponse.Chromeosdevices;

                        }
                        else
                        {
                            devices = null;
                        }

                    }

                    string log = "The number of devices in Org Unit :" + orgUnit + " is: " + progress.TotalProcessed;
                    importRule.Logger.LogInformation(log, MqEventLog.EventLogLevel.LowError);
                    importRule.CommitLog(2, null);
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
        }
    }
}
