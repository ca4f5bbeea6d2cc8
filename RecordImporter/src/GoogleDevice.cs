using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using MqUtilsNET;
using System;

namespace RecordImporter
{
    /// <summary>A Chrome OS device of Google as an import rule sees it.</summary>
    public partial class GoogleDevice
    {
        private ChromeOsDevice _device;
        private ImportRule _rule;
        private MqCensusSessionCore _session;

        public GoogleDevice(ChromeOsDevice device, ImportRule rule, MqCensusSessionCore session)
        {
            _device = device;
            _rule = rule;
            _session = session;
        }

        /// <summary>True when the rule names no org units (Source_Filter_1), or the device is in one of them or below.</summary>
        public bool IsInValidOU()
        {
            bool isValid = false;
            try
            {
                var ous = new MultiChoiceValues(_rule.Source_Filter_1).Values;
                string path = (_device.OrgUnitPath ?? "/").TrimEnd('/') + "/";
                if (ous.Count == 0)
                {
                    isValid = true;
                }
                foreach (string ou in ous)
                {
                    if (path.StartsWith(ou.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase))
                    {
                        isValid = true;
                    }
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            return isValid;
        }

        public bool ShouldBeSynchronized()
        {
            return IsInValidOU();
        }
    }
}
