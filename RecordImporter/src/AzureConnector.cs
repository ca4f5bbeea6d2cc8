/*
 * Wraps Microsoft Graph access for one import rule. The constructor builds a GraphServiceClient
 * from the rule's tenant, client ID and secret. Each Get...Request method starts an asynchronous
 * Graph query, blocks on it through WaitForTask and returns the first page, or null if the task
 * did not complete. Errors are logged. Those caught in GetIntuneRequest or in WaitForTask are also
 * stored in the public Exception field for callers to inspect afterwards. Callers are expected to
 * clear that field themselves before a call, as the Intune importer does.
 */
using Azure.Identity;
using Microsoft.Graph;
using MqCenCore;
using MqUtilsNET;
using System;
using System.Threading.Tasks;


namespace RecordImporter
{
    /// <summary>
    ///This makes an azure call and get's a client
    ///Then another azure call for all azure device information
    /// </summary>
    public class AzureConnector
    {
        /// <summary>
        /// Built once per connector. GetGraphClient uses its presence to tell whether a client has
        /// already been created.
        /// </summary>
        private ClientSecretCredential _csc;

        /// <summary>
        /// Wait limit in milliseconds. At 100 ms per pass, 7,200,000 / 100 gives 72,000 passes,
        /// about two hours.
        /// </summary>
        public static readonly int Max_Waiting = 7200000;

        public AzureConnector(ImportRule rule)
        {
            _rule = rule;
            MqEventLog.LogInformation("Connector Created with import rule:" + rule.ID);

            // On first use GetGraphClient also assigns this field itself, so this assignment
            // stores the same client again.
            if (_graphSvcClient == null)
                _graphSvcClient = GetGraphClient();
        }
        private GraphServiceClient _graphSvcClient;
        private readonly ImportRule _rule;

        public IGraphServiceDevicesCollectionPage GetDevicesRequest()
        {
            IGraphServiceDevicesCollectionPage result = null;
            try
            {
                Task<IGraphServiceDevicesCollectionPage> task = _graphSvcClient.Devices.Request().GetAsync();
            
                WaitForTask(task);
                // A timed-out or faulted task fails this check, so the method returns null without
                // reading Result.
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    _rule.Logger.LogInformation("Azure/Entra devices #:" + task.Result.Count,
                         MqEventLog.EventLogLevel.BKGrWhite);
                    var tempResult = task.Result;
                    if (tempResult != null)
                    {
                       result = tempResult;
                    }

                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex, MqEventLog.EventLogLevel.LowError);
            }
            return result;

        }

        public GraphServiceClient GetGraphClient()
        {
            if (_csc == null)
            {
                MqEventLog.LogInformation("Starting with the Tennant:" + _rule.TenantID + " clientID:" + _rule.ClientID);

                //It means this is the first time we are getting a client with the client secret data... otherwise pass back the same..
                _csc = new Azure.Identity.ClientSecretCredential(_rule.TenantID, _rule.ClientID, _rule.SecretKey);
                // The .default scope asks for whatever application permissions have been granted
                // to the registered app.
                string[] scopes = new[] { "https://graph.microsoft.com/.default" };

                GraphServiceClient graphClient = new GraphServiceClient(_csc, scopes);

                _rule.Logger.LogInformation("GraphServiceClient was created. Interval in minutes: " + _rule.ScheduledTask.IntervalInMinutes + "\nLastRun: " + _rule.ScheduledTask.LastRun +
                    "\nGroups to synchronize: " + _rule.MappedGroups.List.Count + "\nImport Rule: " + _rule.ID + "\nNow checking if we have access to Azure...",
                    MqEventLog.EventLogLevel.BKGrWhite);

                _graphSvcClient = graphClient;
                return graphClient;
            }
            return new GraphServiceClient(_csc, null);
        }

        internal IGraphServiceGroupsCollectionPage GetGroupRequest(UserImportRule userImportRule, MappedEntity mappedUserGroup)
        {
            IGraphServiceGroupsCollectionPage result = null;
            try
            {
                // Single quotes are doubled so the name stays one OData string literal; for
                // example, R'n'D becomes R''n''D. A null name becomes an empty filter value.
                string groupName = (mappedUserGroup.ExternalName ?? "").Replace("'", "''");
                Task<IGraphServiceGroupsCollectionPage> task = _graphSvcClient.Groups.Request().Filter("displayName eq '" + groupName + "'").GetAsync();
                WaitForTask(task);
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    userImportRule.ImpRuleDefinition.Logger.LogInformation("Azure/Entra devices #:" + task.Result.Count,
                        MqEventLog.EventLogLevel.BKGrWhite);
                    var tempResult = task.Result;
                    if (tempResult != null)
                    {
                        result = tempResult;
                    }

                }
            }catch(Exception ex)
            {
                MqEventLog.LogError(ex, MqEventLog.EventLogLevel.LowError);
            }
            return result;
        }

        public Exception Exception;

        internal IDeviceManagementManagedDevicesCollectionPage GetIntuneRequest()
        {
            IDeviceManagementManagedDevicesCollectionPage result = null;
            try
            {
                // Top(100) limits the first page to at most 100 managed devices.
                Task<IDeviceManagementManagedDevicesCollectionPage> task =
                    _graphSvcClient.DeviceManagement.ManagedDevices.Request().Top(100).GetAsync();

                WaitForTask(task);
                if (task.Status == TaskStatus.RanToCompletion)
                {
                    _rule.Logger.LogInformation("Intune devices #:" + task.Result.Count,
                        MqEventLog.EventLogLevel.BKGrWhite);
                    var tempResult = task.Result;
                    if (tempResult != null)
                    {
                        result = tempResult;
                    }
                }

            } catch (Exception ex)
            {
                MqEventLog.LogError(ex, MqEventLog.EventLogLevel.LowError);
                // Kept for the caller. ImportDevices looks for "Forbidden" in this exception's
                // inner message.
                Exception = ex;
            }
            return result;
        }

        public void WaitForTask(Task task)
        {
            try
            {
                var waitedTime = 0;
                // Each pass waits 100 ms and adds 100 to the counter, so the loop ends after
                // about the limit.
                while (task.Status != TaskStatus.RanToCompletion && waitedTime < Max_Waiting)
                {
                    waitedTime += 100;
                    // Wait(100) returns early when the task finishes. A faulted or canceled task
                    // makes Wait throw, which ends the loop in the catch below with the error kept
                    // in Exception.
                    task.Wait(100);
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError("WaitForTask crash:" + ex, MqEventLog.EventLogLevel.LowError);
                Exception = ex;
            }
        }
    }
}
