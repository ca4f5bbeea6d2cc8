using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using MqUtilsNET;
using VNDBUtils;
using MqCenCore;
using System.Data;
using Google.Apis.Admin.Directory.directory_v1.Data;
using System.Dynamic;

namespace RecordImporter
{
    /// <summary>
    /// This class is a modification of the NetappDataConverter that targets the GoogleDevice class
    /// </summary>
    public class GoogleAssetDataConverter : Converter, IImportRecordConverter
    {
        MqCensusSessionCore _session;

        ImportRule _importRule;

        // VNQuery used for Google Assets import Only
        VNQuery _importOnlyQuery;

        // Last time we synced with VZ... If we have a "LastSyncDate" value that falls within the ActiveTimeRanges, then we can allow for a sync.
        DateTime _lastSyncWithVZ;

        /// <summary>
        /// The serial number of the last imported asset.
        /// </summary>
        private string _lastImportedAsset;

        /// <summary>
        /// List of Mapped Fields that are required by any vizor requirements
        /// Usually used for policy or other "required" fields
        /// </summary>
        public List<MappedField> RequiredMappedFields { get; set; }

        /// <summary>
        /// Used in some cases por specific implementations to group all properties by
        /// either the customer or the device and sending that as a single value to be converted
        /// </summary>
        public bool ConvertPropertiesInLowerLevels { get; set; }

        /// <summary>
        /// Constructor method for GoogleAssetDataConverter
        /// </summary>
        /// <param name="assetsProject"></param>
        /// <param name="session"></param>
        public GoogleAssetDataConverter(VNProject assetsProject, MqCensusSessionCore session, ImportRule importRule, string lastImportedAsset, DateTime lastSyncWithVZ)
        {
            _assetsProject = assetsProject;
            _session = session;
            _importRule = importRule;
            _lastImportedAsset = lastImportedAsset;
            _importOnlyQuery = _assetsProject.Queries.Get(100); // Import Only VIZOR Query ID
            _lastSyncWithVZ = lastSyncWithVZ;
        }

        /// <summary>
        /// This method implements a string of text that allows us to filter what we import from the
        /// GoogleDeviceData file into our records in the Assets (Hardware) project.
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <param name="sourcePropInfo"></param>
        /// <returns></returns>
        public override bool IsException(PropertyInfo sourcePropInfo)
        {
            // Each property listed below is left to the custom handling in Convert rather than to
            // a plain copy. Any property not listed returns false.
            bool boolReturnValue = false;
            switch (sourcePropInfo.Name)
            {
                case "DeviceId": //Will set this variable manually ... will import into Asset DtsFields.ExternalID
                case "AnnotatedLocation":
                case "AnnotatedUser":
                case "AnnotatedAssetId":
                case "Status":
                case "RecentUsers":
                case "Notes":
                case "LastEnrollmentTimeRaw":
                case "SupportEndDate":
                case "Model":
                case "OrgUnitPath":
                case "AutoUpdateExpiration":
                case "LastKnownNetwork":
                case "ActiveTimeRanges":
                case "LastSyncRaw":
                    {
                        boolReturnValue = true;
                        break;
                    }
                default:
                    {
                        boolReturnValue = false;
                        break;
                    }
            }
            return boolReturnValue;
        }

        /// <summary>
        /// Converts VIZOR Values
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <param name="sourcePropInfo"></param>
        /// <returns></returns>
        public override string Convert(object sourceObj, object sourceValue, PropertyInfo sourcePropInfo, Object targetConvertedValues, ref string targetFieldName, out string additionalTargetFieldName)
        {
            // targetConvertedValues must be an ADODB.Recordset, or this cast throws
            // InvalidCastException.
            return this.Convert(sourceObj, sourceValue, sourcePropInfo, (ADODB.Recordset)targetConvertedValues, ref targetFieldName, out additionalTargetFieldName);
        }

        /// <summary>
        /// Converts VIZOR Values
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <param name="sourcePropInfo"></param>
        /// <returns></returns>
        private string Convert(object sourceObj, object sourceValue, PropertyInfo sourcePropInfo, ADODB.Recordset targetConvertedValues, ref string targetFieldName, out string additionalTargetFieldName)
        {
            string convertedValue = "";
            additionalTargetFieldName = "";

            var device = (ChromeOsDevice)sourceObj;

            if (sourcePropInfo != null)
            {
                // The ref target name is always overwritten with the source property name,
                // whatever the caller passed in.
                targetFieldName = sourcePropInfo.Name;

                if (sourceValue != null)
                {
                    MqEventLog.LogInformation($"Processing property: {targetFieldName}");

                    switch (targetFieldName)
                    {
                        case "DeviceId":
                        {
                            convertedValue = sourceValue.ToString();
                            // In Google, the "Tag" is the DeviceId, which read in the import process
                            // Will be converted into a GUID for the TID field in the project.
                            // The DeviceID is stored in the "External ID" Field.
                            additionalTargetFieldName = "tSID";
                            break;
                        }
                        case "AnnotatedLocation":
                            {
                                convertedValue = GetAnnotatedLocation(device, sourceValue);
                                break;
                            }
                        case "AnnotatedUser":
                            {
                                convertedValue = GetAnnotatedUser(device, sourceValue);
                                break;
                            }
                        case "AnnotatedAssetId":
                            {
                                convertedValue = GetAnnotatedAssetID(device, sourceValue);
                                break;
                            }
                        case "Notes":
                            {
                                convertedValue = GetNotes(device, sourceValue);
                                break;
                            }
                        case "Status":
                            {
                                convertedValue = ConvertStatus(sourceValue.ToString());
                                break;
                            }
                        case "RecentUsers":
                            {
                                convertedValue = GetRecentUsers(sourceValue);
                                break;
                            }
                        case "LastEnrollmentTimeRaw":
                            {
                                string value = sourceValue.ToString();
                                // An empty raw value leaves convertedValue as "", so nothing is
                                // parsed.
                                if (string.IsNullOrEmpty(value)) break;

                                convertedValue = DataConversion.DateTimeTZuluToDateTime(value).ToString();
                                break;
                            }
                        case "AutoUpdateExpiration":
                            {
                                // The value must arrive boxed as a long of milliseconds, or the
                                // cast throws; dividing by 1000 turns it into seconds for
                                // TimestampToDate, so 1700000000000 becomes 1700000000. This cast
                                // is not inside a try block, so a failure leaves Convert.
                                convertedValue = DataConversion.TimestampToDate((long)sourceValue / 1000).ToString();
                                break;
                            }
                        case "SupportEndDate":
                            {
                                var value = sourceValue.ToString();
                                if (string.IsNullOrEmpty(value)) break;

                                convertedValue = DataConversion.DateTimeTZuluToDateTime(value).ToString();
                                break;
                            }
                        case "Model":
                            {
                                convertedValue = this.ProcessModel(sourceValue.ToString(), targetConvertedValues);
                                break;
                            }
                        case "OrgUnitPath":
                            {
                                convertedValue = this.ProcessOU(sourceValue.ToString());
                                break;
                            }
                        case "LastKnownNetwork":
                            {
                                convertedValue = this.GetLastNetworkData(sourceValue);
                                break;
                            }
                        case "ActiveTimeRanges":
                            {
                                convertedValue = this.GetActiveTimes(sourceValue);
                                break;
                            }
                        case "LastSyncRaw":
                            {
                                var value = sourceValue.ToString();
                                if (!string.IsNullOrEmpty(value))
                                {
                                    convertedValue = DataConversion.DateTimeTZuluToDateTime(value).ToString();
                                }
                                break;
                            }
                    }

                    MqEventLog.LogInformation($"Processing property: {targetFieldName} results in value:{convertedValue}");
                }
                else
                {
                    MqEventLog.LogWarning("sourceValue is null for property: " + targetFieldName);
                }
            }
            else
            {
                MqEventLog.LogWarning("The source Property Info is null");
            }
            // Every branch returns a trimmed string. A null value or property, or an unhandled
            // name, gives "".
            return convertedValue.Trim();
        }

        private string GetAnnotatedLocation(ChromeOsDevice device, object sourceValue)
        {
            string convertedValue = "";
            if (this.ShouldImportCustomFields(device))
            {
                convertedValue = MqCenUtils.IfNull(sourceValue);
                MqEventLog.LogInformation($"Find Match for AnnotatedLocation: {convertedValue}");
                if (!string.IsNullOrEmpty(convertedValue))
                {
                    // When no location matches, the raw annotated text is kept instead of a
                    // location ID.
                    var location = _session.Locations.FirstWithAnyKey(convertedValue);
                    if (location != null)
                    {
                        convertedValue = location.ID.ToString();
                    }
                }
                // Special characters are stripped from whichever value remains, whether that is a
                // matched ID or the raw text.
                convertedValue = Converter.RemoveSpecialCharacters(convertedValue);
            }
            else
            {
                convertedValue = "";
            }

            return convertedValue;
        }

        private string GetAnnotatedUser(ChromeOsDevice device, object sourceValue)
        {
            string convertedValue = "";

            if (this.ShouldImportCustomFields(device))
            {
                convertedValue = MqCenUtils.IfNull(sourceValue);
                MqEventLog.LogInformation($"Find Match for AnnotatedUser: {convertedValue}");
                if (_assetsProject != null)
                {
                    var userCollection = new UserAccountCollection(_assetsProject.Session);

                    // The user lookup runs even when the annotated value is empty. If nothing
                    // matches, the raw value is kept.
                    var user = userCollection.FirstWithAnyKey(convertedValue);
                    if (user != null)
                    {
                        convertedValue = user.Name;
                    }
                }
                else
                {
                    MqEventLog.LogWarning("Project is null");
                }
                convertedValue = Converter.RemoveSpecialCharacters(convertedValue);
            }
            else
            {
                convertedValue = "";
            }

            return convertedValue;
        }

        /// <summary>
        /// This method return the Annotated Asset ID as it was first implemented as fixed
        /// and to match what it was before.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="sourceValue"></param>
        /// <returns></returns>
        private string GetAnnotatedAssetID(ChromeOsDevice device, object sourceValue)
        {
            string convertedValue = "";

            try
            {
                // An empty string is returned when custom fields must not be imported or when the
                // conversion throws.
                if (this.ShouldImportCustomFields(device))
                {
                    convertedValue = MqCenUtils.IfNull(sourceValue);
                    convertedValue = Converter.RemoveSpecialCharacters(convertedValue);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return convertedValue;
        }

        private string GetNotes(ChromeOsDevice device, object sourceValue)
        {
            string convertedValue = "";

            try
            {
                if (this.ShouldImportCustomFields(device))
                {
                    convertedValue = MqCenUtils.IfNull(sourceValue);
                    convertedValue = Converter.RemoveSpecialCharacters(convertedValue);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return convertedValue as string;
        }

        private string GetRecentUsers(object sourceValue)
        {
            var sb = new StringBuilder();

            // Save up to 10 in AssetHardware first to last
            try
            {
                // sourceValue must be a list of RecentUsersData. Any other type throws inside the
                // try block, and an empty string is returned.
                var recentUsers = (IList<ChromeOsDevice.RecentUsersData>)sourceValue;
                int count = 0;
                foreach (var item in recentUsers)
                {
                    if (item != null)
                    {
                        sb.AppendLine($"{MqCenUtils.IfNull(item.Email)}");
                    }
                    count++;
                    // Null entries still count toward the limit of ten, so fewer than ten emails
                    // may be written even when the list is longer.
                    if (count >= 10) break;
                }
                MqEventLog.LogInformation($"Returning: {sb}");
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return sb.ToString();
        }

        private string ConvertStatus(string chromeStatus)
        {
            var vizorStatus = chromeStatus;
            switch (chromeStatus)
            {
                case "ACTIVE":
                    break;
                case "DEPROVISIONED":
                    break;
            }
            return vizorStatus;
        }

        /// <summary>
        /// Analizing model data to extract manufacture from it.
        /// In addition, it adds the manufacturer and model to the corresponding list.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="targetConvertedValues"></param>
        /// <returns></returns>
        private string ProcessModel(string model, ADODB.Recordset targetConvertedValues)
        {
            string convertedValue = model.Trim();
            string manufacturer = "";

            try
            {
                if (!string.IsNullOrEmpty(convertedValue) && MqCenUtils.FieldExistsInRec(targetConvertedValues, Asset.DtsFields.Manufacturer.Name))
                {
                    // The manufacturer is the text before the first space. A model with no space
                    // gives the whole model string back as the manufacturer.
                    manufacturer = convertedValue.Split(' ')[0];
                    // We should get the manufacturer from extracting the Manufacturer Name from the model.
                    // ie "Dell Optiplex 3050" ... manufacturer = "Dell"
                    targetConvertedValues.Fields[Asset.DtsFields.Manufacturer.Name].Value = manufacturer;
                }

                var modelData = new ChoiceValue();
                // The id stays 0 when the project has no Manufacturer field, so the model choice
                // is then stored with a dependent value of 0.
                var id = 0;
                Field manufacturerField = _assetsProject.Fields.GetField(Asset.DtsFields.Manufacturer);
                if (manufacturerField != null)
                {
                    var manufacturerChoices = manufacturerField.ChoiceValues;
                    // If the Manufacturer column is not in the recordset, or the model is empty,
                    // manufacturer stays "" and that empty value is still passed to AddChoiceToDB
                    // and GetID.
                    manufacturerChoices.AddChoiceToDB(manufacturer);
                    id = manufacturerChoices.GetID(manufacturer);
                }

                Field modelField = _assetsProject.Fields.GetField(Asset.DtsFields.Model);
                if (modelField != null)
                {
                    var modelChoices = modelField.ChoiceValues;
                    modelData.ID = -5554; // We need to set a specific negative number like we do on the RecordImporter
                    modelData.Name = model;
                    // This links the model choice to the manufacturer choice ID found above.
                    modelData.DependentValue = id;
                    modelChoices.AddChoiceToDB(modelData);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return convertedValue;
        }

        /// <summary>
        /// Add organization unit to the corresponding list if it doesn't exist.
        /// </summary>
        /// <param name="ou"></param>
        /// <returns></returns>
        private string ProcessOU(string ou)
        {
            // The trimmed OU path is both returned and added as a choice. A failure while adding
            // it is logged and does not stop the value from being returned.
            string convertedValue = ou.Trim();

            try
            {
                Field ouField = _assetsProject.Fields.GetField(Asset.DtsFields.Organizational_Unit);
                if (ouField != null)
                {
                    ouField.ChoiceValues.AddChoiceToDB(convertedValue);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return convertedValue;
        }

        /// <summary>
        /// Validation that is run before a source object is imported 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objectToAdd"></param>
        /// <returns></returns>
        public override bool ValidateAdd<T>(T objectToAdd)
        {
            // The checks run in this order, and each one runs only if the previous one passed: a
            // non-empty DeviceId, a valid OU, a change since the last sync, the serial number
            // resume point, and finally membership in the import-only query. Non-device objects
            // and any exception also return false.
            bool returnValue = false;
            try
            {
                if (objectToAdd is ChromeOsDevice)
                {
                    var device = objectToAdd as ChromeOsDevice;
                    var googleDevice = new GoogleDevice(device, _importRule, _session);
                    if (string.IsNullOrEmpty(device.DeviceId))
                    {
                        returnValue = false;
                    }
                    else
                    {
                        // Is device OU valid?
                        returnValue = googleDevice.IsInValidOU();
                    }
                    // Did the record change since last sync?
                    if (returnValue)
                    {
                        returnValue = googleDevice.HasChangedInGoogleSince(_lastSyncWithVZ);
                    }

                    // Do we need to check if we skip the record based on the lastImportedAsset value?
                    if (returnValue && !string.IsNullOrEmpty(_lastImportedAsset))
                    {
                        // Check to see if the serial number is greater than the last one we imported... If not... skip.
                        if (device.SerialNumber.CompareTo(_lastImportedAsset) > 0)
                        {
                            returnValue = true;
                        }
                        else
                        {
                            returnValue = false;
                        }
                    }

                    // Is Google Device one of the Device IDs in the import only query?
                    if (returnValue)
                    {
                        returnValue = googleDevice.ShouldBeSynchronized(_importOnlyQuery);
                    }
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return returnValue;
        }

        /// <summary>
        /// Gets IP Address and WAN IP Address
        /// </summary>
        /// <param name="sourceValue"></param>
        /// <returns></returns>
        private string GetLastNetworkData(object sourceValue)
        {
            var sb = new StringBuilder();

            try
            {
                var networkData = (IList<ChromeOsDevice.LastKnownNetworkData>)sourceValue;
                foreach (var item in networkData)
                {
                    if (item != null)
                    {
                        // Each network entry becomes one line in the form "ip, WAN: wanIp", and
                        // null addresses are written through IfNull.
                        sb.AppendLine($"{MqCenUtils.IfNull(item.IpAddress)}, WAN: {MqCenUtils.IfNull(item.WanIpAddress)}");
                    }
                }
                MqEventLog.LogInformation($"Returning: {sb}");
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return sb.ToString();
        }

        private string GetActiveTimes(object sourceValue)
        {
            var sb = new StringBuilder();

            // Save up to 10 in AssetHardware last to first
            try
            {
                // A value of the wrong type throws inside the try block and leaves the output
                // empty.
                var activeTime = (IList<ChromeOsDevice.ActiveTimeRangesData>)sourceValue;

                // Only the newest ten entries are kept. With 25 entries, start is 15 and the loop
                // reads indexes 24 down to 15, newest first. With fewer than ten, start is clamped
                // to 0 and every entry is read.
                int start = activeTime.Count - 10;
                if (start < 0) start = 0;

                for (int i = activeTime.Count - 1; i >= start; i--)
                {
                    var item = activeTime[i];
                    if (item != null)
                    {
                        // ActiveTime is in milliseconds, and integer division by 60000 gives whole
                        // minutes with the remainder dropped, so 90000 ms is written as "1 min".
                        sb.AppendLine($"{MqCenUtils.IfNull(item.Date)}: {MqCenUtils.IfNull(item.ActiveTime / 60000)} min");
                    }
                }
                MqEventLog.LogInformation($"Returning: {sb}");
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return sb.ToString();
        }

        private string GetLastActiveTime(object sourceValue)
        {
            var sb = new StringBuilder();

            // Save up to 10 in AssetHardware last to first
            try
            {
                var activeTime = (IList<ChromeOsDevice.ActiveTimeRangesData>)sourceValue;
                if (activeTime.Count > 0)
                {
                    int start = activeTime.Count - 1;
                    int count = 0;
                    for (var i = start; i >= 0; i--)
                    {
                        var item = activeTime[i];
                        if (item != null)
                        {
                            sb.AppendLine($"{MqCenUtils.IfNull(item.Date)}: {MqCenUtils.IfNull(item.ActiveTime / 60000)} min");
                            if (i == start)
                            {
                                AdditionalFieldValues.Add(Asset.DtsFields.LastActiveTime, item.Date);
                            }
                        }
                        count++;
                        if (count == 10) break;
                    }
                }

                MqEventLog.LogInformation($"Returning: {sb}");
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Not needed in the current implementation as the main convert function has the ADODB Rs. as a parameter
        /// </summary>
        /// <param name="col"></param>
        /// <param name="mappedRecord"></param>
        /// <param name="mappedField"></param>
        public void ConvertMappedDataRowColumn(DataColumn col, MappedDataRow mappedRecord, MappedField mappedField)
        {

        }

        /// <summary>
        /// Not needed in the current implementation as the main convert function has the ADODB Rs. as a parameter
        /// </summary>
        /// <param name="convertedRow"></param>
        /// <param name="property"></param>
        /// <param name="sourceObject"></param>
        /// <returns></returns>
        public bool ConvertSourceValueToDataRowColumn<T>(DataRow convertedRow, PropertyInfo property, T sourceObject)
        {
            return true;
        }

        public ImportRule ImportRule { get { return _importRule; } set { _importRule = value; } }

        public bool ValidateAddDataRow<T>(T sourceObject)
        {
            return true;
        }

        /// <summary>
        /// Checks to see if we should import the Custom defined field... These are updates that need to happen if
        /// AssetID or AnnotatedUser or Location is not set... We don't want to overwrite the data if it's already there.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        private bool ShouldImportCustomFields(ChromeOsDevice device)
        {
            bool returnValue = false;

            try
            {
                if (_importRule.SyncCustomFields == YesNo.Values.YES)
                {
                    Field field = _assetsProject.Fields.GetField(Asset.DtsFields.ExternalID);
                    // If we find it... do NOT import custom fields
                    // If we don't find it... we should import custom fields... they can be populated in VIZOR.
                    if (_assetsProject.Records.FindFirst(field, device.DeviceId) != null)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        returnValue = true;
                    }
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return returnValue;
        }

        /// <summary>
        /// Removes all Google ChromeDevice records from the XML import files that match criteria:
        /// Status = "DEPROVISIONED"
        /// </summary>
        public void CleanXMLFiles()
        {
            var path = Path.Combine(VIZORInstallationPaths.ServerFolder(),
                    @"Import\ExternalData\ChromeOsDevices");
            var files = Directory.GetFiles(path);
            foreach (var file in files)
            {
                var ext = Path.GetExtension(file);
                // The extension comparison is case-sensitive, so files ending in ".XML" are not
                // processed.
                if (ext == ".xml")
                {
                    var ds = XML.XMLADOFileToDataSet(file, XML.Encoding.UTF8);
                    // A file is rewritten in place only when at least one row was actually tagged.
                    if (this.UpdateDeprovisionedAssets(ds))
                    {
                        var dt = new VNDataTable(ds.Tables[0]);
                        dt.SaveToADOXML(file);
                    }
                }
            }
        }

        /// <summary>
        /// Loops through a Dataset fing records with "DEPROVISIONED" status and tags them with a string
        /// to be used on the Converter.IsException method to filter them.
        /// </summary>
        /// <param name="dsGoogleAssets"></param>
        /// <returns></returns>
        private bool UpdateDeprovisionedAssets(DataSet dsGoogleAssets)
        {
            bool returnVal = false;
            // Only the first table of the data set is examined.
            if (dsGoogleAssets.Tables.Count > 0)
            {
                foreach (DataRow row in dsGoogleAssets.Tables[0].Rows)
                {
                    // A row is tagged only when it has a status of DEPROVISIONED, has an
                    // AnnotatedAssetId column, and that column holds a non-empty value.
                    if (VNDataRow.Get(row, "Status") == "DEPROVISIONED" && VNDataRow.ColumnExists(row, "AnnotatedAssetId"))
                    {
                        var value = VNDataRow.Get(row, "AnnotatedAssetId");
                        if (!string.IsNullOrEmpty(value))
                        {
                            // The suffix is appended to the existing value, so "A123" becomes
                            // "A123_DEPROVISIONED". Running this again on the same file appends
                            // the suffix again.
                            value += "_DEPROVISIONED";
                            row["AnnotatedAssetId"] = value;
                            returnVal = true;
                        }
                    }
                }
            }
            return returnVal;
        }
    }
}
