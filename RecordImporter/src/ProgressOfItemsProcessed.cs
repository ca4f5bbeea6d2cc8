using MqUtilsNET;

namespace RecordImporter
{
    /// <summary>Where an import stands: pages, items processed, the last item, and the estimate.</summary>
    public class ProgressOfItemsProcessed
    {
        int _lastReportedStep = -1;

        public int CurrentPage { get; set; }
        public int PageSize { get; set; }
        public int TotalProcessed { get; set; }
        public int TotalEstimated { get; set; }
        public string LastItemProcessed { get; set; } = "";

        /// <summary>Processed items as a percentage of the estimate (0 without one, at most 100).</summary>
        public int ProgressPercentage => TotalEstimated > 0 ? System.Math.Min(100, TotalProcessed * 100 / TotalEstimated) : 0;

        /// <summary>True the first time, and each time the percentage reaches a new tenth.</summary>
        public bool ShouldUpdateStatus()
        {
            int step = ProgressPercentage / 10;
            if (step == _lastReportedStep) return false;
            _lastReportedStep = step;
            return true;
        }

        public void OnPageComplete(string caller)
        {
            MqEventLog.LogInformation(caller + ": page " + CurrentPage + " done, " + TotalProcessed + " items processed, last: " + LastItemProcessed);
        }
    }
}
