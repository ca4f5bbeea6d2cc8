/*
 * Turns external source objects into asset records, either updating a matching asset or creating a
 * new one, and also updates existing assets from XML files placed in an import folder. On the
 * generic path, ImportOne builds an AssetBase, LoadSpecificAssetData fills it through the
 * converter and the rule's enabled mapped fields, and ImportAsset adds common import metadata,
 * looks for a match by external ID, unique fields and asset type, then calls UpdateAsset or
 * CreateAsset. Those two methods check the rule's ImportNewItems value, update the rule's counters
 * and append to per-instance logs. The static XML path reads each file as an ADO recordset, maps
 * its columns through a field map stored in the database, and only updates assets it finds by
 * external ID. Several virtual members are hooks for subclasses, and FillSpecificData and
 * GetPageToImport throw unless overridden.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ADODB;
using MqCenCore;
using MqCenCore._MqCollections;
using MqUtilsNET;
using VNDBUtils;
using ExcelDataReader;
using System.Data.OleDb;
using System.Data;

namespace RecordImporter
{
    public partial class AssetConverter<S, U> : IExternalEntityConverter<S, AssetBase, U>
    {
        /// <summary>
        /// Session used to read settings and to load the asset project; LoadUniqueFields reads it,
        /// so it must be set before that call in the constructor.
        /// </summary>
        private MqCensusSessionCore _session;
        public ImportRule ImpRuleDefinition { get; set; }
        private StringBuilder _logAssetsImported;
        private StringBuilder _logAssetsSynced;
        /// <summary>
        /// Field IDs passed to FindExistingMatchingEntity to recognise an existing asset; filled
        /// once in the constructor.
        /// </summary>
        private List<int> _uniqueFieldIDs;
        private FieldValueCollection _defValues;
        public virtual int PageSize { get; set; }
        /// <summary>
        /// Extra field values merged into every imported asset by LoadAssetCommonData;
        /// BeforeStartImport replaces this collection.
        /// </summary>
        public FieldValueCollection AdditionalFieldValues { get; set; }

        public AssetConverter(MqCensusSessionCore session, ImportRule importRule)
        {
            ImpRuleDefinition = importRule;
            _session = session;
            // Runs after _session is assigned on the line above, because LoadUniqueFields reads
            // settings through it.
            _uniqueFieldIDs = LoadUniqueFields();
            _projectAssets = session.Projects.Get(VNProject.ProjTemplate.Asset);
            _logAssetsImported = new StringBuilder("Imported Assets:\n");
            _logAssetsSynced = new StringBuilder("Synchronized Assets:\n");
        }

        /// <summary>
        /// Builds the list of field IDs used for matching; the list it returns holds the serial
        /// number field ID.
        /// </summary>
        private List<int> LoadUniqueFields()
        {
            List<int> fieldIDs = new List<int>();
            fieldIDs.Add(Asset.DtsFields.SerialNumber.ID);
            string sFieldIDs = _session.Settings.GetSettingValueL(ConfigurationItemManager.Setting.AssetImportUniqueFields);
            return fieldIDs;
        }

        /// <summary>
        /// Entry point for the XML import folder. Any exception is logged and not rethrown, and a
        /// null session does nothing. Files are sorted oldest first by creation time, so a limit
        /// keeps the oldest ones.
        /// </summary>
        public static void ImportFromFile(MqCensusSessionCore session, int maxFiles, int maxCompPerFile)
        {
            try
            {
                if (session != null)
                {
                    string filePath = Path.Combine(VIZORInstallationPaths.ExternalImportsFolder(), "ChromeOsDevices");
                    MqEventLog.LogInformation("Looking for xml files in : " + filePath, MqEventLog.EventLogLevel.INFORMATION_MSG);
                    FileInfo[] files = new DirectoryInfo(filePath).GetFiles("*.xml").OrderBy(f => f.CreationTime).ToArray(); //Uploaded XML
                    int iCounter = 0;
                    for (int i = 0; i < files.Count(); i++)
                    {
                        iCounter++;
                        // A maxFiles of 0 means no limit. With five files and maxFiles 2, iCounter
                        // reaches 1 and 2 for the two oldest files, which are imported, and 3 to 5
                        // for the rest, which are skipped and stay in the folder for a later run.
                        if (iCounter <= maxFiles || maxFiles == 0)
                        {
                            ImportFromFile(files[i].FullName, files[i].CreationTime, session, maxCompPerFile);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        /// Imports one XML file and only updates assets that already exist. Errors are logged and
        /// swallowed, so one bad file does not stop the caller's loop over the remaining files.
        /// </summary>
        private static void ImportFromFile(string filePath, DateTime fileTS, MqCensusSessionCore session, int maxCompPerFile)
        {
            try
            {
                VNProject projAssets = session.Projects.Get(VNProject.ProjTemplate.Asset);
                Profiler prof = new Profiler(true);
                if (!String.IsNullOrEmpty(filePath))
                {

                    MqEventLog.LogInformation("Importing from file: " + filePath, MqEventLog.EventLogLevel.INFORMATION_MSG);
                    if (File.Exists(filePath))
                    {
                        List<string> assetsUpdated = new List<string>();

                        // The recordset is read before the move, so it comes from the original
                        // path. The rename adds a ".processing" suffix, so the "*.xml" folder
                        // search no longer matches the file.
                        ADODB.Recordset xmlRS = MqUtilsNET.XML.ADOXMLToRecordset(filePath);
                        string filePathProcess = filePath + ".processing";
                        File.Move(filePath, filePathProcess);
                        MqEventLog.LogInformation("Recordset loaded from file: " + filePath);
                        int iCompCounter = 0;
                        if (xmlRS != null)
                        {
                            SQLStatementBuilder sqlBuilder = new SQLStatementBuilder();
                            // The field-map rows whose nID is 46 are loaded once per file and
                            // reused for every record in it.
                            sqlBuilder.SelectAll("tblFieldMap_ImpRule");
                            sqlBuilder.AddEqualCondition("nID", 46);
                            VNDataRowCollection rows = session.DataStore(VNDBUtils.VNDataStore.DataStoreType.vnDirector).ExecuteQuery_GetRows(sqlBuilder);
                            prof.Start("Processing computers to import from file " + filePath);
                            // The loop visits every record even after the limit is reached.
                            // Records past the limit are only skipped over, not processed.
                            while (!xmlRS.EOF)
                            {
                                // The counter starts at 0 and is checked before it is incremented,
                                // so up to maxCompPerFile records are updated. Only records that
                                // match an existing asset count toward the limit, and a limit of 0
                                // means no limit.
                                if (iCompCounter < maxCompPerFile || maxCompPerFile == 0)
                                {
                                    // A new collection is built for each record, so values from
                                    // one record never carry over to the next.
                                    FieldValueCollection fvcToSave = projAssets.FieldValuesToSave();
                                    foreach (VNDataRow rw in rows)
                                    {
                                        string sExtFieldName = rw.Get("tExternalFieldName");
                                        string sIntFieldName = rw.Get("tInternalFieldName");
                                        string sIntTableName = rw.Get("tInternalTableName");
                                        int nIntDSID = rw.GetL("nInternalDSID");
                                        VNDBUtils.Field internalFld = projAssets.Fields.GetFirstField(sIntFieldName, sIntTableName, nIntDSID);
                                        // A mapping row is skipped when its internal field is not
                                        // in the asset project, when the field caption contains
                                        // "Marca", or when the XML record has no column with the
                                        // external name.
                                        if (internalFld != null && !internalFld.Caption.Contains("Marca") && MqCenUtils.FieldExistsInRec(xmlRS, sExtFieldName))
                                        {
                                            // Null values are turned into strings by IfNull and
                                            // then URL-decoded. Blank results are not added, so an
                                            // empty XML cell leaves the stored value unchanged.
                                            string sExternalValue = MqCenUtils.URLDecode(MqCenUtils.IfNull(xmlRS.Fields[sExtFieldName].Value));
                                            if (!String.IsNullOrWhiteSpace(sExternalValue))
                                                fvcToSave.Add(internalFld, sExternalValue);
                                        }

                                    }

                                    // The match uses only the ExternalID column. A record with no
                                    // matching asset is ignored, and nothing is created on this
                                    // path.
                                    string sSourceExtID = MqCenUtils.IfNull(xmlRS.Fields[Asset.DtsFields.ExternalID.Name].Value);
                                    MqEventLog.LogInformation("Checking asset id: " + sSourceExtID);
                                    DtsRecord assetToUpdate = projAssets.Records.GetRecord(Asset.DtsFields.ExternalID, sSourceExtID);
                                    if (assetToUpdate != null)
                                    {
                                        MqEventLog.LogInformation("DtsRecord got for asset id: " + sSourceExtID);
                                        // The source type is set to the literal 42, together with
                                        // the import date and time, before the update is written.
                                        fvcToSave.Add(Asset.DtsFields.Source_Type, 42);
                                        fvcToSave.Add(Asset.DtsFields.Last_Imported_Date, DateTime.Now);
                                        fvcToSave.Add(Asset.DtsFields.Last_Imported_Time, DateTime.Now);
                                        prof.Start("Update of asset:" + sSourceExtID);
                                        assetToUpdate.Update(fvcToSave);
                                        prof.Stop();
                                        MqEventLog.LogInformation("DtsRecord updated for asset id: " + sSourceExtID);
                                        assetsUpdated.Add(sSourceExtID);
                                        // Only successful matches count, so a file whose first ten
                                        // records are unknown still updates up to maxCompPerFile
                                        // known assets after them.
                                        iCompCounter++;
                                    }
                                }

                                xmlRS.MoveNext();
                            }

                            xmlRS.Close();
                            prof.Stop();
                            string[] sAssets = assetsUpdated.ToArray();
                            MqEventLog.LogInformation("Updated " + assetsUpdated.Count + " assets with external ids:\n" + string.Join(", ", sAssets));
                        }

                        // The ".processing" file is deleted only when there is no per-file limit.
                        // With a limit it stays renamed, and the next folder scan no longer picks
                        // it up.
                        if (maxCompPerFile == 0)
                        {
                            MqEventLog.LogInformation("Deleting file " + filePathProcess);
                            File.Delete(filePathProcess);
                        }
                        prof.Finish();
                    }
                }
                // Logged even when the path was empty or the file did not exist.
                MqEventLog.LogInformation("Imported from file: " + filePath);
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        /// Fills an asset from an Excel row. ExternalID comes from the mapped column, or from the
        /// rule's UniqueFields column when that value is empty. Import stamps come next, then the
        /// rule's mapped fields, then the given default values. Errors are logged and leave the
        /// asset partly filled.
        /// </summary>
        private void SetAssetDataOld_Excel(AssetBase assetToImport, MappedDataRow assetRecord, FieldValueCollection defaultValues)
        {
            try
            {
                assetToImport.ExternalID = assetRecord.Get(Asset.DtsFields.ExternalID);
                if (String.IsNullOrEmpty(assetToImport.ExternalID))
                {
                    assetToImport.ExternalID = assetRecord.VNDataRow.Get(ImpRuleDefinition.UniqueFields);
                }

                assetToImport.AdditionalData.Add(Asset.DtsFields.Last_Imported_Date, DateTime.Now);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Last_Imported_Time, DateTime.Now);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Source_Type, Asset.ImportSource.Excel);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Source_Name, ImpRuleDefinition.Name);
                assetToImport.AdditionalData.Load(assetRecord.VNDataRow, ImpRuleDefinition.MappedFields);
                assetToImport.AdditionalData.Add(defaultValues.List);
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        /// Writes the collected AdditionalData onto the matched record. An ImportNewItems value of
        /// 3 skips the write, and the message logged then says the rule does not allow updating
        /// items.
        /// </summary>
        private void UpdateAsset(AssetBase assetToImport, DtsRecord assetToUpdate)
        {
            string pItemDescr = "Synchronizing Asset with Serial Number: " + assetToImport.SerialNumber + ", Asset Tag: " + assetToImport.AssetTag;
            try
            {
                if (ImpRuleDefinition.ImportNewItems != 3)
                {
                    // On success TotalSynchronized goes up and an "ID,name,externalID" line is
                    // added to the sync log. On failure TotalErrors goes up and the message is
                    // logged here and logged again at the end.
                    if (assetToUpdate.Update(assetToImport.AdditionalData, true))
                    {
                        pItemDescr += " => Asset [" + assetToImport.AdditionalData.GetValueS(Asset.DtsFields.Name) + "] synchronized with external ID: " + assetToImport.ExternalID;
                        ImpRuleDefinition.TotalSynchronized++;
                        this._logAssetsSynced.Append(assetToUpdate.ID + "," + assetToImport.Name + "," + assetToImport.ExternalID + "\n");
                    }
                    else
                    {
                        ImpRuleDefinition.TotalErrors++;
                        pItemDescr += " => Failed to synchronize asset [" + assetToImport.AdditionalData.GetValueS(Asset.DtsFields.Name) + "] with external ID: " + assetToImport.ExternalID;
                        ImpRuleDefinition.Logger.LogInformation(pItemDescr);
                    }
                }
                else
                {
                    pItemDescr += " => Skipping updating asset because the rule does not allow updating items.";
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            // This line is outside the try, so the description is logged even after an exception,
            // with whatever text it had by then.
            ImpRuleDefinition.Logger.LogInformation(pItemDescr, LogEvent.EvtImportingAssets);
        }

        /// <summary>
        /// Creates a new asset unless ImportNewItems is 2, which the skip message calls a rule that
        /// does not import new records.
        /// </summary>
        private void CreateAsset(AssetBase assetToImport)
        {
            string pItemDescr = "Importing Asset with Serial Number: " + assetToImport.SerialNumber + ", Asset Tag: " + assetToImport.AssetTag;
            try
            {
                if (ImpRuleDefinition.ImportNewItems != 2)
                {
                    AssetCreator creator = new AssetCreator(_projectAssets);
                    int iDType = 0;

                    iDType = assetToImport.AssetType;

                    // An asset type of zero or less cannot be created and counts as an error.
                    // Create returns the new ID, and a value above 0 means success.
                    if (iDType > 0)
                    {
                        int iNewID = creator.Create(iDType, assetToImport.AdditionalData, true);
                        if (iNewID > 0)
                        {
                            ImpRuleDefinition.TotalAdded++;
                            pItemDescr += " => Asset [" + assetToImport.AdditionalData.GetValueS(Asset.DtsFields.Name) + "] added with external ID: " + assetToImport.ExternalID;
                            // Appends "newID,name,externalID" to the import log and counts the
                            // asset in TotalAdded.
                            this._logAssetsImported.Append(iNewID + "," + assetToImport.Name + "," + assetToImport.ExternalID + "\n");
                        }
                        else
                        {
                            ImpRuleDefinition.TotalErrors++;
                            pItemDescr += " => Failed to add asset [" + assetToImport.AdditionalData.GetValueS(Asset.DtsFields.Name) + "] with external ID: " + assetToImport.ExternalID;
                            ImpRuleDefinition.Logger.LogInformation(pItemDescr);
                        }
                    }
                    else
                    {
                        ImpRuleDefinition.TotalErrors++;
                        pItemDescr += " => Failed to add asset [" + assetToImport.AdditionalData.GetValueS(Asset.DtsFields.Name) + "] with external ID: " + assetToImport.ExternalID + " because there was no " +
                            "asset type specified";
                        ImpRuleDefinition.Logger.LogInformation(pItemDescr);
                    }
                }
                else
                {
                    pItemDescr += " => Skipping " + assetToImport.SerialNumber + ".The import rule does not allow importing new records (ImportNewItems=No)";
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            // Outside the try, so the outcome or skip message is logged even after an exception.
            ImpRuleDefinition.Logger.LogInformation(pItemDescr);
        }

        /// <summary>
        /// Stamps import date and time, the rule's source type, name and ID, and its organization
        /// when one is set. It then merges the converter's AdditionalFieldValues when both the
        /// collection and its List are non-null. The generic parameters let any converter be passed
        /// in.
        /// </summary>
        private void LoadAssetCommonData<T, T1>(AssetBase assetToImport, IExternalEntityConverter<T, AssetBase, T1> converter, ImportRule rule)
        {
            try
            {
                assetToImport.AdditionalData.Add(Asset.DtsFields.Last_Imported_Date, DateTime.Now);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Last_Imported_Time, DateTime.Now);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Source_Type, rule.ImportSource);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Source_Name, rule.Name);
                assetToImport.AdditionalData.Add(Asset.DtsFields.IntegrationSource, rule.ID);
                if (rule.Organization != null)
                {
                    assetToImport.AdditionalData.Add(Asset.DtsFields.Organization, rule.Organization.ID);
                }
                if (converter.AdditionalFieldValues != null && converter.AdditionalFieldValues.List != null)
                {
                    assetToImport.AdditionalData.Add(converter.AdditionalFieldValues.List);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e, LogEvent.EvtImportingAssets);
            }
        }

        /// <summary>
        /// Returns null for a null source. Otherwise it returns the built asset whatever the import
        /// outcome, including a partly filled one after a logged exception.
        /// </summary>
        public AssetBase ImportOne(S assetSrc, ImportProcess<S, AssetBase, U> importProcess)
        {
            AssetBase assetToImport = null;
            try
            {
                if (assetSrc != null)
                {
                    assetToImport = new AssetBase(_projectAssets);
                    LoadSpecificAssetData(assetToImport, assetSrc, importProcess, _projectAssets);
                    ImportAsset(assetToImport, importProcess);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return assetToImport;
        }

        /// <summary>
        /// Imports data from an asset object.
        /// This adds the assetBase object built from the source to the target DB, or updates the matching one
        /// </summary>
        /// <param name="assetToImport">Asset built from the source object</param>
        private void ImportAsset(AssetBase assetToImport, ImportProcess<S, AssetBase, U> importProcess)
        {
            try
            {
                if (assetToImport != null)
                {
                    // Common data is added before the lookup, so FindExistingMatchingEntity
                    // receives it inside AdditionalData.
                    LoadAssetCommonData(assetToImport, importProcess.Converter, ImpRuleDefinition);
                    MqEventLog.LogInformation("Looking for an existing asset with tSID:" + assetToImport.ExternalID);
                    ConditionExpressionCollection conditions = new ConditionExpressionCollection();
                    int assetTypeID = assetToImport.AssetType;
                    // The asset type is needed both for the match condition and for creation.
                    // Without one the asset is skipped with a log line, and TotalErrors is not
                    // incremented.
                    if (assetTypeID > 0)
                    {
                        // Limits matching to the same asset type, so an asset with the same
                        // external ID but a different type is not found, and a new one is created.
                        conditions.AndEquals(_projectAssets.Fields.GetField(Asset.DtsFields.AssetType), assetTypeID);
                        DtsRecord assetToUpdate = importProcess.FindExistingMatchingEntity(assetToImport.ExternalID, assetToImport.AdditionalData, _uniqueFieldIDs, conditions);
                        if (assetToUpdate != null)
                        {
                            //Avoid updating Source Type if rules says so
                            if (assetToImport.AdditionalData.GetValueL(Asset.DtsFields.Source_Type) != (int)Asset.ImportSource.Excel || ImpRuleDefinition.AllowUpdateFromImportSource != true)
                                assetToImport.AdditionalData.Remove(Asset.DtsFields.Source_Type);
                            // Source_Type is kept only when it equals Excel and
                            // AllowUpdateFromImportSource is true. For example, a rule with any
                            // other source loses the field, and the stored source type stays as it
                            // was.
                            UpdateAsset(assetToImport, assetToUpdate);
                        }
                        else
                        {
                            CreateAsset(assetToImport);
                        }
                    }
                    else
                    {
                        ImpRuleDefinition.Logger.LogInformation("Cannot create asset because there is no asset type:" + assetToImport.ExternalID);
                    }
                }
            }


            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        /// Load the data from the assetSrc to the assetToImport (of type AssetBase)
        /// </summary>
        /// <param name="assetToImport"></param>
        /// <param name="assetSrc"></param>
        private static void LoadSpecificAssetData<T0, T1>(AssetBase assetToImport, T0 assetSrc, ImportProcess<T0, AssetBase, T1> importProcess, VNProject projectAssets)
        {
            try
            {
                // The converter's own data goes in first, and the mapped fields are added after
                // it. If FillSpecificData throws, as the base version does, the catch below skips
                // all mapped fields.
                importProcess.Converter.FillSpecificData(assetSrc, assetToImport);

                foreach (MappedField mappedFld in importProcess.RuleDefinition.MappedFields)
                {
                    if (!mappedFld.Disabled)
                    {
                        VNDBUtils.Field dbField = projectAssets.Fields.GetField(mappedFld.FieldID);
                        // Disabled mappings, fields missing from the asset project and fields
                        // whose internal table is tblUser (in any letter case) are skipped.
                        if (dbField != null && mappedFld.InternalTableName.ToLower() != "tblUser".ToLower())
                        {
                            // ConvertPropertyToValue never returns null, because a missing
                            // property becomes an empty string, so the ToString call in the log
                            // line below is safe from a null value.
                            object pSrcValue = ConvertPropertyToValue(mappedFld, assetSrc);
                            assetToImport.AdditionalData.Add(dbField, pSrcValue);
                            importProcess.RuleDefinition.Logger.LogInformation("Adding field " + dbField.Caption + " for Asset:" + pSrcValue.ToString());
                        }
                    }
                }
                MqEventLog.LogInformation("Loaded asset with external id: " + assetToImport.ExternalID + " from a source of type:" + assetSrc.GetType());
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        /// Reads the property named by the mapping's external field name from the source object and
        /// normalises it by type. Dates become short date strings in the current culture, integers
        /// are cast, strings are converted with ToString, and unknown types are logged and returned
        /// unchanged.
        /// </summary>
        private static object ConvertPropertyToValue(MappedField mappedFld, Object srcObject)
        {
            // Get the value from the src obj
            object objPropValue = ObjectPropertiesCollection.GetPropValue(mappedFld.ExternalFieldName, srcObject);

            if (objPropValue != null)
            {
                switch (ImportToDataTableConverter.GetValueType(objPropValue))
                {
                    case RecordImporter.Enums.PropertyValueType.DateTimeType:
                        objPropValue = ((DateTime)objPropValue).ToShortDateString();
                        break;
                    case RecordImporter.Enums.PropertyValueType.IntegerType:
                        objPropValue = (int)objPropValue;
                        break;
                    case RecordImporter.Enums.PropertyValueType.StringType:
                        objPropValue = objPropValue.ToString();
                        break;
                    case RecordImporter.Enums.PropertyValueType.Unknown:
                        MqEventLog.LogInformation(mappedFld.ExternalFieldName + " is of a type unknown.", MqEventLog.EventLogLevel.ERROR_MSG);
                        break;
                }
            }
            else
            {
                // A missing or null property becomes an empty string, so the field is still added,
                // just with an empty value.
                objPropValue = string.Empty;
            }
            return objPropValue;
        }

        /// <summary>
        /// Replaces the converter's AdditionalFieldValues with a new collection holding only the
        /// integration source set to the rule ID. This drops any values set earlier. It always
        /// returns true.
        /// </summary>
        public virtual bool BeforeStartImport(ImportProcess<S, AssetBase, U> importProcess)
        {
            FieldValueCollection additionalFieldValues = new FieldValueCollection(_session.Projects.Get(VNProject.ProjTemplate.Asset));
            additionalFieldValues.Add(Asset.DtsFields.IntegrationSource, importProcess.RuleDefinition.ID);

            importProcess.Converter.AdditionalFieldValues = additionalFieldValues;
            return true;
        }

        /// <summary>
        /// The base version throws, so subclasses must override it. LoadSpecificAssetData catches
        /// the exception and logs it.
        /// </summary>
        public virtual bool FillSpecificData(S sourceObj, AssetBase targetObject)
        {
            throw new NotSupportedException("You need to implement the FillSpecificData method");
        }

        /// <summary>
        /// The base version accepts every source object.
        /// </summary>
        public virtual bool ValidateAdd(S sourceObj, ImportProcess<S, AssetBase, U> importProcess)
        {
            return true;
        }

        /// <summary>
        /// Tells the import process which field stores the external ID.
        /// </summary>
        public virtual int GetExternalIDField()
        {
            return Asset.DtsFields.ExternalID.ID;
        }

        /// <summary>
        /// The base version accepts every page without changing it.
        /// </summary>
        public virtual bool AfterPageImport(object pageSource, ref U page)
        {
            return true;
        }

        /// <summary>
        /// The base version gives every source the empty string as its common ID. For targets, the
        /// overload below uses the serial number.
        /// </summary>
        public virtual string GetCommonID(S sourceEntity)
        {
            return "";
        }

        public string GetCommonID(AssetBase targetEntity)
        {
            return targetEntity.SerialNumber;
        }

        /// <summary>
        /// The base version throws, so paging must be supplied by a subclass.
        /// </summary>
        public virtual bool GetPageToImport(object pageSource, ref U page, ref IList<S> nextPageToImport)
        {
            throw new NotSupportedException("You need to implement the GetListToImport method");
        }
    }
}
