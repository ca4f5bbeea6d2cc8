using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using System;
using System.Linq;

namespace RecordImporter
{
    /// <summary>A Chrome OS device of Google as an import rule sees it.</summary>
    public partial class GoogleDevice
    {
        private readonly ChromeOsDevice _device;
        private readonly ImportRule _rule;
        private readonly MqCensusSessionCore _session;

        public GoogleDevice(ChromeOsDevice device, ImportRule rule, MqCensusSessionCore session)
        {
            _device = device;
            _rule = rule;
            _session = session;
        }

        /// <summary>True when the rule names no org units (Source_Filter_1), or the device is in one of them or below.</summary>
        public bool IsInValidOU()
        {
            var ous = new MultiChoiceValues(_rule.Source_Filter_1).Values;
            string path = (_device.OrgUnitPath ?? "/").TrimEnd('/') + "/";
            return ous.Count == 0 || ous.Any(ou => path.StartsWith(ou.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase));
        }

        public bool ShouldBeSynchronized() { return IsInValidOU(); }
    }
}
