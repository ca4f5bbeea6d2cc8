using MqCenCore;
using MqUtilsNET;
using System;
using System.Linq;

namespace RecordImporter
{
    /// <summary>
    /// Tracks the resume point of an interrupted import, stored in the rule's LastImportedItem
    /// field.
    /// </summary>
    public class ImportContinuation
    {
        private ImportRule _importRule;
        private string _lastImportedItem;
        private DateTime _lastImportedTimestamp;

        public ImportContinuation(ImportRule importRule)
        {
            _importRule = importRule;
            _lastImportedItem = _importRule.DtsRecord.GetFieldValueS(ConfigurationItem.DtsFields.LastImportedItem);
            DtsRecHistoryChange latestChange = _importRule.DtsRecord.History.LastChange(ConfigurationItem.DtsFields.LastImportedItem);
            if (latestChange != null)
            {
                _lastImportedTimestamp = latestChange.TimeStamp;
            }
            else
            {
                // MinValue marks that the field has never changed.
                _lastImportedTimestamp = DateTime.MinValue;
            }
        }

        #region members
        public string LastImportedItemInDB
        {
            get
            {
                return _lastImportedItem;
            }
        }

        public DateTime LastImportedTimestamp
        {
            get
            {
                return _lastImportedTimestamp;
            }
        }
        #endregion

        private DateTime _lastFullRun = DateTime.MinValue;

        /// <summary>
        /// True when the last import is treated as finished or still running; false when it left a
        /// resume point and stopped updating its totals.
        /// </summary>
        public bool LastImportCompleted()
        {
            int timeOutInMinutes = 5;
            bool completed = true;
            if (string.IsNullOrEmpty(this.LastImportedItemInDB))
            {
                //if there wasn't an interrupted import, we know it was cleared, so it exited normally.
                completed = true;
            }
            else
            {
                //in development scenarios, it may be the case the a record import was interrupted without clearing the value last imported item.
                //in that case, if there is another import using the same pair of recordtype and serial numbers, then the resume feature won't work
                //use Total_Processed and Total_Processed2 fields to determine if the last import was abandoned or completed.
                //if the last import only started a few minutes before starting this new import, then assume the other import is not abandoned.
                //The same test gets applied to Total_Processed, and Total_Processed2

                DtsRecHistoryChange latestChange = this._importRule.DtsRecord.History.LastChange(ConfigurationItem.DtsFields.Total_Processed);
                DateTime timestampOfLatest = DateTime.MinValue;
                if (latestChange != null)
                {
                    timestampOfLatest = latestChange.TimeStamp;
                }
                // Example: a Total_Processed change 12 minutes ago exceeds the 5-minute timeout,
                // so the import is taken as abandoned. Never changed gives a huge span and also
                // counts as abandoned.
                TimeSpan abandonedVsSyncTime = System.DateTime.Now.Subtract(timestampOfLatest);
                if (abandonedVsSyncTime.TotalMinutes > timeOutInMinutes)
                {
                    completed = false;
                }
                else
                {
                    completed = true;
                }
                // Total_Processed2 is checked only when Total_Processed is recent; either one
                // stale makes the result false.
                if (completed)
                {
                    latestChange = this._importRule.DtsRecord.History.LastChange(ConfigurationItem.DtsFields.Total_Processed2);
                    timestampOfLatest = DateTime.MinValue;
                    if (latestChange != null)
                    {
                        timestampOfLatest = latestChange.TimeStamp;
                    }
                    abandonedVsSyncTime = System.DateTime.Now.Subtract(timestampOfLatest);
                    if (abandonedVsSyncTime.TotalMinutes > timeOutInMinutes)
                    {
                        completed = false;
                    }
                    else
                    {
                        completed = true;
                    }
                }
            }
            return completed;
        }

        public bool IsPageAlreadyProcessed(string lastItemInCurrentPage, ProgressOfItemsProcessed importProgress)
        {
            bool result = false;
            //if an import is interrupted before finishing the record.lastimportitem will
            //hold the ID of the last item imported. On the next attempt to import, you can skip the whole
            //page previously loaded, but don't skip "each individual item", so try to be more efficient than
            //recommended by apis.google.com by only using pagesize=500
            if (!string.IsNullOrEmpty(LastImportedItemInDB) && lastItemInCurrentPage.CompareTo(LastImportedItemInDB) <= 0)
            {
                result = true;
                _importRule.Logger.LogInformation("The last sync was not complete. Skipping the " +
                    "current page of the import until reaching item: " + this.LastImportedItemInDB +
                    " , which was the last item sync'ed in the database. The last item in this current page to sync is " +
                    lastItemInCurrentPage + ".\n" +
                    "Current query page: " + importProgress.CurrentPage + ".\n" +
                    "Total processed so far: " + importProgress.TotalProcessed + " , for Tenant ID:" + _importRule.TenantID);
            }
            return result;
        }
        /// <summary>
        /// We cannot trust the lastRun field at the beginning of the import, if there is an abandoned processing of a rule.
        /// This method resets the lastrun field of the import rule to the lastcompleted import timestamp of the rule
        /// </summary>
        private void ResetLastRunTime()
        {
            DateTime actualLastRun = GetLastCompletedImportTS();
            var dtLastRun = _importRule.DtsRecord.GetFieldValueD(ConfigurationItem.DtsFields.LastRun);
            // Only moves LastRun backwards, to the last import that cleared its resume point.
            if (actualLastRun < dtLastRun)
            {
                FieldValueCollection fvc = _importRule.DtsRecord.FieldValuesToSave();
                fvc.Add(ConfigurationItem.DtsFields.LastRun, actualLastRun);
                _importRule.DtsRecord.Update(fvc, false);
                MqEventLog.LogInformation("Resetting the last run of the import for Tenant " + _importRule.TenantID + " to " + actualLastRun, MqEventLog.EventLogLevel.Always);
            }           
        }

        /// <summary>
        /// Cached after the first lookup; stays MinValue, and is looked up again, if no clearing
        /// change exists.
        /// </summary>
        public DateTime GetLastCompletedImportTS()
        {
            if (_lastFullRun == DateTime.MinValue)
            {
                DtsRecHistoryQuery qryHistory = new DtsRecHistoryQuery(_importRule.DtsRecord.Project);
                // A change that set LastImportedItem to empty marks a completed import.
                if (qryHistory.GetMostRecent(DateTime.MinValue, _importRule.DtsRecord.ID, new int[] { ConfigurationItem.DtsFields.LastImportedItem.ID }, "tCurrentValue='' "))
                {
                    DtsRecHistoryChange lastClear = qryHistory.Changes.FirstOrDefault();
                    if (lastClear != null)
                    {
                        _lastFullRun = lastClear.TimeStamp;
                    }
                }
            }
            return _lastFullRun;
        }

        /// <summary>
        /// Use this method to store the serial number of the last record imported
        /// when the import completes, then remember to call the clean resume point method so that the next import will
        /// do a complete import of the whole file. If the last item imported still remains in the resume point, then
        /// the next import will assume that the last import was aborted and it will try to resume from that point onwards if the file haven't changed.
        /// </summary>
        public void SetResumePoint(string lastItemImported, FieldValueCollection saveFlds)
        {
            // An empty item is ignored so a resume point is never cleared by accident; use
            // ClearResumePoint for that.
            if (!string.IsNullOrEmpty(lastItemImported))
            {
                saveFlds.Add(ConfigurationItem.DtsFields.LastImportedItem, lastItemImported);
            }
        }

        /// <summary>
        /// use this method to erase the resume point so that the next import processes the whole file normally.
        /// It will remember the serial number of each item it finds while scanning the file, until it hits the resume
        /// point stored in the database, then it will skip all files before the resume point.
        /// </summary>
        public void ClearResumePoint(FieldValueCollection saveFlds)
        {
            // Only queues the change in saveFlds; it takes effect when the caller saves those
            // fields.
            saveFlds.Add(ConfigurationItem.DtsFields.LastImportedItem, "");
        }
    }
}
