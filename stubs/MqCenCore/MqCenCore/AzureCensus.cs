// Stand-in for the maker's census members that the Entra/Intune import (RecordImporter's
// AzureConnector) calls: the app's secret and the schedule of an import rule, the list of its
// group map, and a mapped group.
using System;
using System.Collections.Generic;

namespace MqCenCore
{
    public partial class ImportRule
    {
        /// <summary>The client secret of the app registration the rule signs in as.</summary>
        public string SecretKey => S(ConfigurationItem.DtsFields.ClientSecret);

        public ScheduledTask ScheduledTask => new ScheduledTask
        {
            IntervalInMinutes = L(ConfigurationItem.DtsFields.IntervalInMinutes),
            LastRun = DtsRecord?.GetFieldValueD(ConfigurationItem.DtsFields.LastRun) ?? DateTime.MinValue
        };
    }

    /// <summary>When a rule runs: every IntervalInMinutes, last at LastRun.</summary>
    public partial class ScheduledTask
    {
        public int IntervalInMinutes { get; set; }
        public DateTime LastRun { get; set; }
    }

    public partial class MappedGroups
    {
        /// <summary>The map's pairs of outside group and census group.</summary>
        public List<KeyValuePair<string, string>> List => _map;
    }

    /// <summary>An outside entity (such as a group) mapped to a census one.</summary>
    public partial class MappedEntity
    {
        public string ExternalName { get; set; }
    }
}
