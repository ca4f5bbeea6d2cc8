/*
 * Drives a paged import from an external source into a project. Import calls BeforeStartImport
 * once, then repeatedly asks the converter for the next page and runs BeforePageImport, ImportPage
 * and AfterPageImport on it, and finally calls AfterFinishImport. S is the external item type, T
 * the stored entity type and U the page type that the converter walks through. Progress holds the
 * shared counters: items processed, current page and the last imported ID, which also feeds the
 * optional resume point kept by ImportContinuation. MaxToProcess on the rule caps the item count,
 * with 0 meaning no cap; after each page the counters are written to one of two field sets on the
 * rule's record and the log is committed.
 */
using MqCenCore;
using MqUtilsNET;
using System;
using System.Collections.Generic;
using System.Linq;
using VNDBUtils;

namespace RecordImporter
{
    public partial class ImportProcess<S, T, U>
    {

        /// <summary>
        /// When false, pages are never skipped and no resume point is saved or cleared.
        /// </summary>
        bool _useImportContinuation = false;
        /// <summary>
        /// Chooses which counter fields on the rule's record receive the totals: 1 selects
        /// Total_Processed and its siblings, 2 selects the "2" variants, and any other value writes
        /// no counters.
        /// </summary>
        int _logToFieldsSetNumber = 1;

        public ImportRule RuleDefinition { get; set; }
        public ProgressOfItemsProcessed Progress { get; set; }
        public ImportContinuation ImportContinuation { get; set; }
        public IExternalEntityConverter<S, T, U> Converter { get; set; }

        /// <summary>
        /// The Progress made here is a placeholder. BeforeStartImport replaces it once the
        /// converter agrees to start.
        /// </summary>
        public ImportProcess(VNProject importToProject, ImportRule ruleDefinition, bool useImportContinuation, int logToFieldsSetNumber = 1)
        {
            Progress = new ProgressOfItemsProcessed();
            _importToProject = importToProject;
            ImportContinuation = new ImportContinuation(ruleDefinition);
            RuleDefinition = ruleDefinition;
            _useImportContinuation = useImportContinuation;
            _logToFieldsSetNumber = logToFieldsSetNumber;
        }


        public bool BeforeStartImport(string firstLogEntry, IExternalEntityConverter<S, T, U> converter)
        {
            bool shouldContinueImporting = false;
            // Set before the converter's own BeforeStartImport runs, because the converter
            // receives this process and may read its Converter.
            Converter = converter;

            RuleDefinition.InitializeImport();

            var logEntry = DateTime.Now + ": Starting to synchronize.";
            RuleDefinition.Logger.LogInformation(logEntry + "\n" + firstLogEntry, MqEventLog.EventLogLevel.LowError);

            if (converter.BeforeStartImport(this))
            {
                // Pages are counted from 1, and the page size comes from the converter.
                Progress = new ProgressOfItemsProcessed()
                {
                    CurrentPage = 1,
                    PageSize = converter.PageSize,
                    TotalProcessed = 0
                };
                // Kept only if neither branch below replaces it, that is, outside asset management
                // with a field set other than 1 or 2.
                int fieldEstEntries = 5000;
                if (_importToProject.TemplateID == VNProject.ProjTemplate.AssetManagement)
                {
                    SQLStatementBuilder statement = new SQLStatementBuilder();
                    statement.AddEqualCondition(Asset.DtsFields.IntegrationSource, RuleDefinition.ID);
                    // For asset projects, the estimate is the number of records already tagged
                    // with this rule's ID as their integration source.
                    fieldEstEntries = _importToProject.Records.GetCount(statement);
                }
                else
                {
                    switch (_logToFieldsSetNumber)
                    {
                        case 1:
                            // Otherwise the processed total saved by the previous run stands in as
                            // the estimate.
                            fieldEstEntries = RuleDefinition.DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.Total_Processed);
                            break;
                        case 2:
                            fieldEstEntries = RuleDefinition.DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.Total_Processed2);
                            break;
                    }
                }
                // Estimates of 0 or 1 are ignored. For example, a rule with no tagged records
                // leaves TotalEstimated at whatever the new Progress holds.
                if (fieldEstEntries > 1)
                {
                    Progress.TotalEstimated = fieldEstEntries;
                }
                shouldContinueImporting = true;

            }
            else
            {
                RuleDefinition.Logger.LogInformation("Aborting the import. Converter returned false on BeforeStartImport.", MqEventLog.EventLogLevel.LowError);
            }

            // Commits the start entries whether or not the converter allowed the import.
            RuleDefinition.CommitLog(_logToFieldsSetNumber, null, false);
            return shouldContinueImporting;
        }

        /// <summary>
        /// The item itself is not inspected. The decision rests only on the processed count and the
        /// rule's limit.
        /// </summary>
        bool BeforeImportOneEntity<T0>(T0 itemToImport)
        {
            //should call this to know if we should continue importing or not... how we determine this is also part of the strategy..
            bool importingAfterBeforeImportOneEntity = false;
            // A MaxToProcess of 0 means no limit. Items are accepted while the count is below the
            // limit.
            if (Progress.TotalProcessed < RuleDefinition.MaxToProcess || RuleDefinition.MaxToProcess == 0)
            {
                importingAfterBeforeImportOneEntity = true;
            }
            return importingAfterBeforeImportOneEntity;
        }

        /// <summary>
        /// Counts the entity as processed.
        /// </summary>
        /// <param name="idOfItem">Entity ID, can be the last item inside a page</param>
        /// <returns>true if should continue importing, false if we have max set in rule and we already exceeded.</returns>
        bool AfterImportOneEntity(string idOfItem)
        {
            bool importingAfterImportOneEntity = true;


            // Counted even when validation failed or ImportOne returned null, so skipped items
            // also use up the limit.
            Progress.TotalProcessed = Progress.TotalProcessed + 1;
            // An empty ID keeps the previous LastItemProcessed, so the resume point advances only
            // on items that produced an entity.
            if (!string.IsNullOrEmpty(idOfItem))
            {
                Progress.LastItemProcessed = idOfItem;
            }
            // With a limit of 10, the tenth item takes the count to 10, and processing stops
            // after it.
            if (Progress.TotalProcessed < RuleDefinition.MaxToProcess || RuleDefinition.MaxToProcess == 0)
            {
                importingAfterImportOneEntity = true;
            }
            else
            {
                // Returning false breaks out of the current page in ImportPage.
                // AfterPageImport_Common then applies the same limit and ends the page loop.
                importingAfterImportOneEntity = false;
                RuleDefinition.Logger.LogInformation("Exiting the import because there's a limit of " + RuleDefinition.MaxToProcess, MqEventLog.EventLogLevel.LowError);
            }
            return importingAfterImportOneEntity;
        }

        public bool BeforePageImport(string lastItemInCurrentPage)
        {
            //BeforePageImport should call this to know if we should continue importing or not.
            bool beforePageImport = true;

            RuleDefinition.Logger.LogInformation("Before Importing Page " + Progress.CurrentPage + ". The last item in this page is: " + lastItemInCurrentPage, MqEventLog.EventLogLevel.BKGrWhite);
            // With continuation on, a page that ImportContinuation reports as already processed
            // for its last ID is skipped. An empty ID gives nothing to check, so that page is
            // imported.
            if (_useImportContinuation)
            {
                if (!string.IsNullOrEmpty(lastItemInCurrentPage))
                    beforePageImport = !ImportContinuation.IsPageAlreadyProcessed(lastItemInCurrentPage, Progress);
            }

            return beforePageImport;
        }

        private void ImportPage(IList<S> entitiesToImport)
        {
            try
            {
                // Null or empty pages import nothing and leave the counters unchanged.
                if (entitiesToImport != null && entitiesToImport.Count > 0)
                {
                    foreach (S itemToImport in entitiesToImport)
                    {
                        if (BeforeImportOneEntity(itemToImport))
                        {
                            string commonID = "";
                            // Items that fail validation still pass through AfterImportOneEntity
                            // below, with an empty ID.
                            if (Converter.ValidateAdd(itemToImport, this))
                            {
                                T dtsEntity = Converter.ImportOne(itemToImport, this);
                                if (dtsEntity != null)
                                {
                                    commonID = Converter.GetCommonID(dtsEntity);
                                }
                            }

                            // This only stops the current page. The outer loop ends through the
                            // limit check in AfterPageImport_Common.
                            if (!AfterImportOneEntity(commonID))
                                break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // An exception drops the rest of this page only. Import still runs AfterPageImport
                // for the page.
                MqEventLog.LogError(ex);
            }
        }

        /// <summary>
        /// Saves the fields to config item, increments the page number and logs to the progress page. Dont commit with this about logging. Just if you've set new fields.
        /// </summary>
        private bool AfterPageImport_Common(FieldValueCollection saveFlds, bool importIsFinished)
        {
            bool shouldContinueImporting = true;

            //Might be null or empty. We delete it all the time, for now we are OK with this.
            if (saveFlds == null && _importToProject != null)
            {
                // When the caller passed no collection, a fresh one from the project collects the
                // counters and the resume point.
                saveFlds = _importToProject.FieldValuesToSave();
            }

            if (_useImportContinuation)
            {
                // importIsFinished is true when the converter reported no further pages, so the
                // saved resume point is cleared instead of moved.
                if (importIsFinished)
                {
                    RuleDefinition.Logger.LogInformation("Import is finished.", MqEventLog.EventLogLevel.LowError);
                    ImportContinuation.ClearResumePoint(saveFlds);
                }
                else
                {
                    RuleDefinition.Logger.LogInformation("Is this page already processed? the last item processed: " + Progress.LastItemProcessed, MqEventLog.EventLogLevel.BKGrWhite);

                    // The resume point is saved only for a page that ImportContinuation does not
                    // already count as processed.
                    if (!ImportContinuation.IsPageAlreadyProcessed(Progress.LastItemProcessed, Progress))
                    {
                        RuleDefinition.Logger.LogInformation("\nNow saving the last item processed: " + Progress.LastItemProcessed, MqEventLog.EventLogLevel.BKGrWhite);
                        ImportContinuation.SetResumePoint(Progress.LastItemProcessed, saveFlds);
                    }
                }
            }
            // Advanced for every page, including skipped ones, so logged page numbers follow the
            // converter's position.
            Progress.CurrentPage += 1;

            switch (_logToFieldsSetNumber)
            {
                case 1:
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Processed, Progress.TotalProcessed);
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Synchronized, RuleDefinition.TotalSynchronized);
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Added, RuleDefinition.TotalAdded);
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Errors, RuleDefinition.TotalErrors);
                    break;
                case 2:
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Processed2, Progress.TotalProcessed);
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Synchronized2, RuleDefinition.TotalSynchronized);
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Added2, RuleDefinition.TotalAdded);
                    saveFlds.Add(ConfigurationItem.DtsFields.Total_Errors2, RuleDefinition.TotalErrors);
                    break;
            }


            // Mirrors the check in AfterImportOneEntity. With a limit of 10 and 10 processed the
            // loop stops, and a limit of 0 never stops it.
            if (Progress.TotalProcessed >= RuleDefinition.MaxToProcess && RuleDefinition.MaxToProcess > 0)
            {
                shouldContinueImporting = false;
                RuleDefinition.Logger.LogInformation("Exiting the import because there's a limit of " + RuleDefinition.MaxToProcess, MqEventLog.EventLogLevel.LowError);
            }

            bool shouldUpdateStatus = false;
            // With a log level above 32 and a limit between 1 and 99 items, progress is logged
            // after every page. Otherwise Progress decides whether a status line is due.
            if (RuleDefinition.Logger.CurrentLogLevel > 32 && RuleDefinition.MaxToProcess > 0 && RuleDefinition.MaxToProcess < 100)
            {
                shouldUpdateStatus = true;
            }
            else
            {
                shouldUpdateStatus = Progress.ShouldUpdateStatus();
            }
            if (shouldUpdateStatus)
            {
                RuleDefinition.Logger.LogInformation(DateTime.Now + ": Estimated progress: " + Progress.ProgressPercentage + " % " + "\nProcessed: " + Progress.TotalProcessed + " of estimated " + Progress.TotalEstimated, MqEventLog.EventLogLevel.LowError);
            }
            else
            {
                RuleDefinition.Logger.Clear();
            }

            // Saves the counters and any resume point change together with the log.
            RuleDefinition.CommitLog(_logToFieldsSetNumber, saveFlds);

            return shouldContinueImporting;
        }


        /// <summary>
        /// Called once the page loop has ended for any reason, including the item limit, the
        /// converter running out of pages or an error in AfterPageImport.
        /// </summary>
        public void AfterFinishImport(string lastLogEntry)
        {
            //Log the last entries.
            string logEntry = DateTime.Now + ": Finished importing for Tenant:" + RuleDefinition.TenantID + ", total items processed: " + Progress.TotalProcessed + "\n";
            RuleDefinition.Logger.LogInformation(logEntry + lastLogEntry, MqEventLog.EventLogLevel.LowError);
            RuleDefinition.CommitLog(_logToFieldsSetNumber);


        }

        /// <summary>
        /// Looks the record up by the converter's external-ID field. Lookup errors are logged and
        /// yield null, which FindExistingMatchingEntity treats as not found.
        /// </summary>
        public DtsRecord GetEntityWithExternalID(string externalID)
        {
            DtsRecord result = null;
            try
            {
                int externalIDFld = Converter.GetExternalIDField();
                result = _importToProject.Records.GetRecordWithAnyKey(externalID, externalIDFld);
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return result;
        }
        public DtsRecord FindExistingMatchingEntity(string externalID, FieldValueCollection fieldsToSave, List<int> uniqueFieldIDs, ConditionExpressionCollection additionalWhere=null)
        {
            DtsRecord result = null;
            try
            {
                // The external ID is tried first. The unique fields are used only when it finds
                // nothing.
                result = GetEntityWithExternalID(externalID);
                if (result == null)
                {
                    bool isValFld;
                    // Fields are tried in list order and the first matching record wins. Fields
                    // missing from the project, or with an empty or invalid value in fieldsToSave,
                    // are skipped.
                    foreach (int fieldID in uniqueFieldIDs)
                    {
                        if (_importToProject.Fields.Exists(fieldID))
                        {
                            Field fldToQuery = _importToProject.Fields.GetField(fieldID);
                            string strFldValToQuery = fieldsToSave.GetValue(fldToQuery, out isValFld).IfNull();
                            if (!string.IsNullOrEmpty(strFldValToQuery)  && isValFld)
                            {
                                result = _importToProject.Records.GetRecord(fldToQuery, strFldValToQuery, additionalWhere);
                                if (result != null)
                                {
                                    RuleDefinition.Logger.LogInformation("Looking for an existing entity with query: " + fldToQuery.Name + "=" + strFldValToQuery + ","+ additionalWhere.Print()+"? found record with id:" + result.ID, MqEventLog.EventLogLevel.BKGrWhite);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return result;
        }

        public bool AfterPageImport(object pageSource, ref U page, FieldValueCollection fieldsToSaveInConfigItem)
        {
            bool shouldContinueImporting = false;
            try
            {
                // Built before the converter moves on, so it reports the page that was just
                // processed.
                string logEntry = DateTime.Now + ": Finished processing page #" + Progress.CurrentPage + ", Total Processed: " + Progress.TotalProcessed;

                // False from the converter means there are no more pages, which
                // AfterPageImport_Common treats as a finished import.
                bool shouldContinueImport_Converter = Converter.AfterPageImport(pageSource, ref page);
                bool shouldContinueImport_Post = AfterPageImport_Common(fieldsToSaveInConfigItem, !shouldContinueImport_Converter);

                // Both must agree: either the converter running out of pages or the item limit
                // ends the loop.
                if (shouldContinueImport_Post && shouldContinueImport_Converter)
                {
                    shouldContinueImporting = true;
                }

                RuleDefinition.Logger.LogInformation(logEntry, MqEventLog.EventLogLevel.LowError);
                RuleDefinition.CommitLog(_logToFieldsSetNumber);
            }
            catch (Exception ex)
            {
                // An exception here leaves the result false, which ends the import loop.
                MqEventLog.LogError(ex);
            }
            return shouldContinueImporting;
        }

        public void Import(object pageSource, ref U page, IExternalEntityConverter<S, T, U> converter, string firstLog, FieldValueCollection fieldsToSaveInConfigItem)
        {
            try
            {
                // A null source or page means there is nothing to import, and no start log is
                // written.
                if (pageSource != null && page != null)
                {
                    if (BeforeStartImport(firstLog, converter))
                    {
                        IList<S> list = null;
                        bool shouldContinueImporting = true;
                        // GetPageToImport fills list with the next page's items and moves page on.
                        // When it returns false, the loop ends.
                        while (Converter.GetPageToImport(pageSource, ref page, ref list) && shouldContinueImporting)
                        {
                            // The converter fills the list. An empty page has no last item, and
                            // is imported as a page without one.
                            if (BeforePageImport(list.Count > 0 ? Converter.GetCommonID(list.Last()) : ""))
                            {
                                ImportPage(list);
                            }
                            bool shouldContinue = AfterPageImport(pageSource, ref page, fieldsToSaveInConfigItem); //in the callpad case we are passing pageSource = null, but its not used afterwards... just outside the loop..
                            if (shouldContinue)
                            {
                                shouldContinueImporting = true;
                            }
                            else
                            {
                                shouldContinueImporting = false;
                            }
                        }
                        // Runs only when BeforeStartImport succeeded, however the loop ended.
                        AfterFinishImport("");
                    }
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
        }
    }
}
