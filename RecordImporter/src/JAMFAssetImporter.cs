/*
 * Imports JAMF computers and devices into an asset project. Each method fetches results from the
 * JAMFProvider for the import rule. When something comes back, it runs a generic ImportProcess
 * whose converter is a JAMFComputer or JAMFDevice built for the project and rule. Counters go to
 * the second field set, and import continuation is off. Errors are logged and swallowed, so a
 * failed import never reaches the caller.
 */
using MqCenCore;
using MqUtilsNET;
using System;
using VNDBUtils;
using static MqCenCore.VNProject;

namespace RecordImporter
{
    internal partial class JAMFAssetImporter
    {
        private readonly MqCensusSessionCore _session;
        private readonly ImportRule _importRule;

        public JAMFAssetImporter(VNProject assetProject, ImportRule rule)
        {
            _assetProject = assetProject;
            _session = _assetProject.Session;
            _importRule = rule;
            new ImportRule(_session).Logger.Clear();
        }

        internal void ImportComputers(JAMFProvider provider)
        {
            _importRule.Logger.LogInformation("MSGraphImporter.GetAzureDevices Started", MqEventLog.EventLogLevel.LowError);
            try
            {
                var impTitle = "Computers JAMF: ";
                var jComputers = provider.GetComputers(_importRule);

                // A null result from the provider skips the import with no log entry from this
                // method.
                if (jComputers != null)
                {

                    JAMFComputer computerConverter = new JAMFComputer(_assetProject, _importRule);
                    // The converter type also serves as the item type S that each page holds.
                    ImportProcess<JAMFComputer, AssetBase, JAMFComputers> impProcess = new ImportProcess<JAMFComputer, AssetBase, JAMFComputers>(_assetProject, _importRule, false, 2);
                    // The fetched collection is both the page source and the current page. The
                    // converter pages through it by reference.
                    impProcess.Import(jComputers, ref jComputers, computerConverter, impTitle, null);
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError("ImportComputers Error: " + ex, MqEventLog.EventLogLevel.LowError);
            }
        }

        internal void ImportDevices(JAMFProvider provider)
        {
            _importRule.Logger.LogInformation("MSGraphImporter.GetAzureDevices Started", MqEventLog.EventLogLevel.LowError);
            try
            {
                var impTitle = "Devices Azure: ";
                var jDevices = provider.GetDevices(_importRule);

                if (jDevices != null)
                {

                    // As with computers, the device converter is also the item type. It runs with
                    // continuation off and logs to field set 2.
                    JAMFDevice deviceConverter = new JAMFDevice(_assetProject, _importRule);
                    ImportProcess<JAMFDevice, AssetBase, JAMFDevices> impProcess =
                        new ImportProcess<JAMFDevice, AssetBase, JAMFDevices>(_assetProject, _importRule, false, 2/*LogToFieldsSetNumber*/);
                    // Progress and totals for this run are written by the import process to the
                    // rule's second counter fields after each page.
                    impProcess.Import(jDevices, ref jDevices, deviceConverter, impTitle, null);
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError("ImportDevices Error: " + ex, MqEventLog.EventLogLevel.LowError);
            }
        }
    }
}
