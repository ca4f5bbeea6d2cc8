/*
 * Turns the rows of an Excel-sourced DataTable into AssetBase objects for the shared
 * AssetConverter import flow, using the Assets project and an ImportRule. The constructor marks
 * the rule's mapped fields for type, name, allocated person and location as disabled.
 * FillSpecificData fills the generic data first, then sets those four fields itself, looking names
 * up through the session to get IDs. GetPageToImport hands a whole DataTable over as one page.
 * AfterPageImport then clears the disabled flag on type and name in the same rule objects, so the
 * change carries into later pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ADODB;
using MqCenCore;
using MqUtilsNET;
using VNDBUtils;
using Field = VNDBUtils.Field;
namespace RecordImporter
{
    public class ExcelAssetsDataConverter:AssetConverter<DataRow,DataTable>
    {
        

        public ExcelAssetsDataConverter(MqCensusSessionCore session, ImportRule importRule) : base(session, importRule)
        {
            // _project has to be the Assets template project before any other member runs. Default
            // values, the location level, user lookups and asset types all read from it.
            _project = session.Projects.Get(VNProject.ProjTemplate.Assets);
            //Disable Type, Name, Allocated To Person and Location (set from the row by their setters)
            DisableMappedFields(Asset.DtsFields.AssetType);
            DisableMappedFields(Asset.DtsFields.Name);
            DisableMappedFields(Asset.DtsFields.Allocated_To_Person);
            // Location, like Allocated To Person, is never re-enabled by AfterPageImport, so it
            // stays disabled for the life of this converter.
            DisableMappedFields(Asset.DtsFields.Location);
        }

        /// <summary>
        /// Load additional mappings which are due for the import
        /// </summary>
        /// <param name="records"></param>
        /// <param name="projectAssets"></param>
        /// <param name="rule"></param>
        public void LoadAdditionalMappings(DataTable records, VNProject projectAssets, ImportRule rule)
        {
            // Each call delegates to a fresh ExcelDataConverter, and only the arguments are passed
            // on. No state from this instance is shared with it.
            ExcelDataConverter converter = new ExcelDataConverter();
            converter.LoadAdditionalMappings(records, projectAssets, rule);
        }

        #region Abstracts

        public override bool AfterPageImport(object pageSource, ref DataTable page)
        {
            // Re-enables type and name after each page, but leaves Allocated To Person disabled.
            // A field the rule does not map is skipped.
            var typeField = ImpRuleDefinition.MappedFields.Where(f => f.FieldID == Asset.DtsFields.AssetType.ID).FirstOrDefault();
            if (typeField != null)
            {
                typeField.Disabled = false;
            }
            var nameField = ImpRuleDefinition.MappedFields.Where(f => f.FieldID == Asset.DtsFields.Name.ID).FirstOrDefault();
            if (nameField != null)
            {
                nameField.Disabled = false;
            }

            // Always returns false. The change to the mapped fields is made in place on the shared
            // rule objects.
            return false;
        }

        public override bool BeforeStartImport(ImportProcess<DataRow, AssetBase, DataTable> importProcess)
        {
            // No preparation is needed before the import, so the import always goes ahead.
            return true;
        }

        /// <summary>
        /// Fills an object of type AssetBase with the data in a record
        /// before adding it into the collection.
        /// </summary>
        /// <param name="sourceObj"></param>
        /// <param name="targetObject"></param>
        /// <returns></returns>
        public override bool FillSpecificData(DataRow sourceObj, AssetBase targetObject)
        {
            // This stays true even when an exception is caught below. Failures are only logged.
            bool result = true;
            try
            {
                if (sourceObj != null)
                {
                    FieldValueCollection defaultFldValues = ImpRuleDefinition.GetDefaultValues(_project);
                    StringBuilder importedAssets = new StringBuilder("Imported Assets:\n");
                    StringBuilder syncAssets = new StringBuilder("Synchronized Assets:\n");

                    MappedDataRow rowToImport = new MappedDataRow(ImpRuleDefinition.MappedFields, sourceObj);
                    if (rowToImport != null)
                    {
                        // Generic data must be set before the specific setters run. SetName only
                        // falls back to the "Name" column when the unique-field value set here is
                        // empty.
                        SetAssetData(targetObject, rowToImport, defaultFldValues);
                    }
                    SetLocation(sourceObj, targetObject);
                    // SetAssetType has no catch of its own. If it throws, the outer catch ends the
                    // sequence, and the allocated person and name are never set.
                    SetAssetType(sourceObj, targetObject);
                    SetAllocatedPerson(sourceObj, targetObject);
                    SetName(sourceObj, targetObject);



                    MqEventLog.LogInformation("Imported: " + importedAssets + "\nSynced: " + syncAssets, MqEventLog.EventLogLevel.Information);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e, MqEventLog.EventLogLevel.Information);
            }
            return result;
        }

        /// <summary>
        /// Returns the value in the column named by UniqueFields, or an empty string when the row
        /// lacks that column. For example, UniqueFields "Serial" and a cell "A12" give "A12".
        /// </summary>
        public override string GetCommonID(DataRow sourceEntity)
        {
            string commonID = String.Empty;
            if (VNDataRow.ColumnExists(sourceEntity, ImpRuleDefinition.UniqueFields))
            {
                commonID = sourceEntity[ImpRuleDefinition.UniqueFields].ToString();
            }
            return commonID;
        }

        public override int GetExternalIDField()
        {
            // SetAssetData stores the unique-field value under this field when a row has no mapped
            // ExternalID.
            return Asset.DtsFields.ExternalID_Excel.ID;
        }

        /// <summary>
        /// Get the next page to import from a single page import.
        /// </summary>
        /// <param name="pageSource">The object pageSource as received from file init.</param>
        /// <param name="page">The object page as received from file init.</param>
        /// <param name="nextPageToImport">The current page to come.</param>
        /// <returns></returns>
        public override bool GetPageToImport(object pageSource, ref DataTable page, ref IList<DataRow> nextPageToImport)
        {
            bool res = false;
            try
            {
                // The list is replaced on every call, so whatever the caller passed in is
                // discarded.
                nextPageToImport = new List<DataRow>();

                if (page != null)
                {
                    foreach (DataRow row in page.Rows)
                    {
                        nextPageToImport.Add(row);
                    }
                }
              

                // A null page gives an empty list and still returns true. The result is false only
                // when an exception is caught, and then the list may hold only some of the rows.
                if (nextPageToImport != null)
                {
                    res = true;
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e, MqEventLog.EventLogLevel.Information);
            }
            return res;
        }

        public override bool ValidateAdd(DataRow objectToAdd, ImportProcess<DataRow, AssetBase, DataTable> importProcess)
        {
            // Every row is accepted for import.
            return true;
        }

        #endregion

        #region HelperMethods
        private void DisableMappedFields(DeclaredDtsField assetField)
        {
            // Only the first mapped field with this ID is changed. A field the rule does not map
            // is left alone.
            var field = ImpRuleDefinition.MappedFields.Where(f => f.FieldID == assetField.ID).FirstOrDefault();
            if (field != null)
            {
                field.Disabled = true;
            }
        }

        private void SetAllocatedPerson(DataRow record, AssetBase targetObject)
        {
            var personField = ImpRuleDefinition.MappedFields.Where(f => f.FieldID == Asset.DtsFields.Allocated_To_Person.ID).FirstOrDefault();
            if (personField != null)
            {
                
                if (VNDataRow.ColumnExists(record, personField.ExternalFieldName))
                {
                    MqEventLog.LogInformation("ExcelAssetsDataConverter.ConvertAll Before convert, allocated to person value = " + MqCenUtils.IfNull(record[personField.ExternalFieldName]));
                    string accountValue = VNDataRow.Get(record, personField.ExternalFieldName);
                    // Empty values and the None macro, given by name or by ID, are skipped.
                    if (accountValue != String.Empty && accountValue != UserMacros.None.Name)
                    {
                        if (accountValue != UserMacros.None.ID.ToString())
                        {
                            // Numeric values are not looked up and are not assigned here. Only
                            // text is resolved through any user key. For example, "jdoe" matching
                            // a user with ID 42 sets AllocatedToPerson to 42.
                            if (!MqCenUtils.IsNumeric(accountValue))
                            {
                                UserAccount user = _project.Session.UserAccounts.FirstWithAnyKey(accountValue);

                                if (user != null)
                                {
                                    accountValue = user.ID.ToString();
                                    targetObject.AllocatedToPerson = user.ID;
                                }
                            }
                        }
                    }

                   
                    // This logs the raw cell again, which the code above does not change, not the
                    // resolved user ID.
                    MqEventLog.LogInformation("ExcelAssetsDataConverter.ConvertAll, After convert, allocated to person value = " + MqCenUtils.IfNull(record[personField.ExternalFieldName]));
                }
            }
        }

        private void SetAssetData(AssetBase assetToImport, MappedDataRow assetRecord, FieldValueCollection defaultValues)
        {
            
            try
            {
                // The rule's mapped ExternalID is used first. If it is empty, the unique-field
                // value is recorded under ExternalID_Excel instead.
                assetToImport.ExternalID = assetRecord.Get(Asset.DtsFields.ExternalID);
                if (String.IsNullOrEmpty(assetToImport.ExternalID))
                {
                    assetToImport.AdditionalData.Add(Asset.DtsFields.ExternalID_Excel, assetRecord.VNDataRow.Get(ImpRuleDefinition.UniqueFields));
                }
                // The name comes from the unique-field column. SetName later uses it as the
                // preferred value.
                assetToImport.Name = assetRecord.VNDataRow.Get(ImpRuleDefinition.UniqueFields);
                // Date and time are both taken from the same kind of DateTime.Now value, read
                // twice.
                assetToImport.AdditionalData.Add(Asset.DtsFields.Last_Imported_Date, System.DateTime.Now);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Last_Imported_Time, System.DateTime.Now);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Source_Type, Asset.ImportSource.Excel);
                assetToImport.AdditionalData.Add(Asset.DtsFields.Source_Name, ImpRuleDefinition.Name);

                //Adding mapped fields
                assetToImport.AdditionalData.Load(assetRecord.VNDataRow, ImpRuleDefinition.MappedFields);

                //Adding default values
                assetToImport.AdditionalData.Add(defaultValues.List);
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);

            }
        }

        private void SetAssetType(DataRow record, AssetBase targetObject)
        {
            var assetTypeField = ImpRuleDefinition.MappedFields.Where(f => f.FieldID == Asset.DtsFields.AssetType.ID).FirstOrDefault();
            if (assetTypeField != null)
            {

                if (VNDataRow.ColumnExists(record, assetTypeField.ExternalFieldName))
                {
                    MqEventLog.LogInformation("ExcelAssetsDataConverter.ConvertAll Before convert, asset type value = " + MqCenUtils.IfNull(record[assetTypeField.ExternalFieldName]));
                    string assetTypeValue = VNDataRow.Get(record, assetTypeField.ExternalFieldName);
                    if (assetTypeValue != String.Empty)
                    {
                        var assetTypes = new AssetTypeCollection(_project);
                        // A new AssetTypeCollection is built for every row. An unknown type name
                        // leaves AssetType unset.
                        var assetType = (AssetType)assetTypes.Get(assetTypeValue);
                        if (assetType != null)
                        {
                            targetObject.AssetType =assetType.ID;
                            targetObject.AdditionalData.Add(Asset.DtsFields.AssetType, assetType.ID);
                        }
                    }
                    MqEventLog.LogInformation("ExcelAssetsDataConverter.ConvertAll, After convert, asset type value = " + MqCenUtils.IfNull(record[assetTypeField.ExternalFieldName]));
                }
            }
        }


        /// <summary>
        /// This method sets the location and create one if non existing found.
        /// </summary>
        /// <param name="record"></param>
        /// <param name="targetObject"></param>
        private void SetLocation(DataRow record, AssetBase targetObject)
        {
            try
            {
               
                // The Location field is read before the row is checked, because it is the level
                // used if a location has to be created.
                var locationLevel = _project.Fields.GetField(Asset.DtsFields.Location);
                if (record != null)
                {
                    var locationField = ImpRuleDefinition.MappedFields.Where(f => f.FieldID == Asset.DtsFields.Location.ID).FirstOrDefault();
                    if (locationField != null)
                    {
                        if (VNDataRow.ColumnExists(record, locationField.ExternalFieldName))
                        {
                            string locationValue = VNDataRow.Get(record, locationField.ExternalFieldName);
                            MqEventLog.LogInformation("ExcelAssetsDataConverter.ConvertAll Before convert, loc value = " + locationValue);
                            if (locationValue != String.Empty)
                            {
                                var locationColl = _project.Session.Locations;
                                MqEventLog.LogInformation("Looking by name for " + locationValue);
                                // An exact match on any location key is tried first.
                                // FindMatchOrCreateInLevel within the Location field's level is
                                // only a fallback.
                                VNLocation loc = locationColl.FirstWithAnyKey(locationValue);
                                if (loc==null)
                                {
                                    MqEventLog.LogInformation("Looking by alias for "+ locationValue);
                                    loc = locationColl.FindMatchOrCreateInLevel(locationValue, null, locationLevel, false);
                                }


                                if (loc != null)
                                {
                                    locationValue = loc.ID.ToString();
                                    // Only a resolved location sets targetObject.Location. If
                                    // nothing is found or created, it is left unchanged.
                                    targetObject.Location = loc.ID;
                                }
                                
                                MqEventLog.LogInformation("ExcelAssetsDataConverter.ConvertAll, After convert, loc value = " + MqCenUtils.IfNull(record[locationField.ExternalFieldName]));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        private void SetName(DataRow sourceObj, AssetBase targetObject)
        {
            try
            {
                // The "Name" column is used only when SetAssetData left Name empty. If that column
                // is missing, the indexer throws, the error is logged, and no Name entry is added
                // to AdditionalData.
                if (String.IsNullOrEmpty(targetObject.Name))
                {
                    targetObject.Name = sourceObj["Name"].ToString();
                }
               
                targetObject.AdditionalData.Add(Asset.DtsFields.Name, targetObject.Name);
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e, MqEventLog.EventLogLevel.Information);
            }
        }

        /// <summary>
        /// The column is found by the Status field's own name, not through a mapped external name.
        /// </summary>
        private void SetStatus(DataRow sourceObj, AssetBase targetObject)
        {
            try
            {
                if (VNDataRow.ColumnExists(sourceObj, Asset.DtsFields.Status.Name))
                {
                    // ToUpper makes the match case-insensitive: "lost" maps to Missing and
                    // "Repair" maps to Repair. Any other value adds nothing.
                    switch (VNDataRow.Get(sourceObj, Asset.DtsFields.Status.Name).ToUpper())
                    {
                        case "REPAIR":
                            targetObject.AdditionalData.Add(Asset.DtsFields.Status.Name, Asset.StatusLifeCycle.Repair);
                            break;
                        case "LOST":
                            targetObject.AdditionalData.Add(Asset.DtsFields.Status.Name, Asset.StatusLifeCycle.Missing);
                            break;
                        default:
                            break;
                    }
                }



            }
            catch (Exception e)
            {
                MqEventLog.LogError(e, MqEventLog.EventLogLevel.Information);
            }
        }
        #endregion
    }
}
