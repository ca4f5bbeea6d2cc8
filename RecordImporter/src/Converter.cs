using ADODB;
using MqCenCore;
using MqUtilsNET;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using VNDBUtils;



namespace RecordImporter
{
    public class Converter:IDataFieldConverter 
    {
        Type _sourceObjectType;

        public IDataFieldConverter CustomConverter { get; set; }
        public FieldValueCollection AdditionalFieldValues { get; set; }

        public List<MappedField> RequiredMappedFields { get; set; }

        #region Non Strong Typed
        public void ConvertCSVToXML(string csvFile, ExtDataConversionParams conversionParams)
        {
            try
            {
                // Output path is the output folder joined with the output file name; nothing is
                // written when the CSV table comes back null.
                string outputFilePathName = System.IO.Path.Combine(conversionParams.OutputFolderPath, conversionParams.OutputFileName);
                
                MqEventLog.LogInformation("Converting csv from " + csvFile + " into XML file:" + outputFilePathName);
                // The true argument is passed through to the CSV reader unchanged; any exception
                // here or below is logged and swallowed, so callers get no signal of failure.
                DataTable csvTable = CSV.CSVFileToDataSet(csvFile, true);
                if (csvTable != null)
                {
                    // Column and field types are logged before and after the recordset conversion
                    // so type changes made by the conversion can be compared in the event log.
                    foreach (DataColumn column in csvTable.Columns)
                    {
                        MqEventLog.LogInformation(column.ColumnName + " is a " + column.DataType.ToString());
                    }

                    Recordset recordset = new VNDataTable(csvTable).ConvertToRecordset();
                    foreach (ADODB.Field field in recordset.Fields)
                    {
                        MqEventLog.LogInformation(field.Name + " is a " + field.Type.ToString());
                    }
                    XML.RecordsetToADOXML(recordset, outputFilePathName);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

        }
        #endregion


        #region Strong Typed

        /// <summary>
        /// Converts a list of objects received to XML formatted file.
        /// <param name="sourceCollectionObjects"></param>
        /// <param name="conversionParams"></param>
        /// </summary>
        public void ConvertToXML<T>(IList<T> sourceCollectionObjects,ExtDataConversionParams conversionParams)
        {
            try
            {
                // Nothing is written for a null list or an empty recordset, so an earlier file at
                // this path is left unchanged in those cases.
                var outputFilePathName = Path.Combine(conversionParams.OutputFolderPath, conversionParams.OutputFileName);
                MqEventLog.LogInformation("Converting objects into file:" + outputFilePathName);
                Recordset recordset = null;
                if (sourceCollectionObjects != null)
                {
                    // Extra values come from the AdditionalFieldValues property, while the extra
                    // column names come from the conversion parameters.
                    recordset = ObjectsToRecordset(sourceCollectionObjects, conversionParams.AdditionalFields, AdditionalFieldValues);
                    // ObjectsToRecordset returns null for an empty list or after a caught error,
                    // which counts as no records.
                    MqEventLog.LogInformation("recordset.RecordCount: " + (recordset == null ? 0 : recordset.RecordCount),MqEventLog.EventLogLevel.Information);
                    if (recordset != null && recordset.RecordCount!=0)
                        XML.RecordsetToADOXML(recordset, outputFilePathName);
                    if (recordset != null)
                        recordset.Close();
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        ///  Converts a collection of objects into a valid Record set object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sourceCollectionObjects"></param>
        /// <param name="additionalFldValues"></param>
        /// <param name="additionalFields"></param>
        /// <returns></returns>
        public Recordset ObjectsToRecordset<T>(IList<T> sourceCollectionObjects, IList<string> additionalFields, FieldValueCollection additionalFldValues)
        {
            Recordset recordset = null;
            try
            {
                // Stored per call on the instance, so sharing one Converter across threads mixes
                // the logged type names.
                _sourceObjectType = typeof(T);
               
                MqEventLog.LogInformation("Converting objects from type:" + _sourceObjectType.Name);
                if (sourceCollectionObjects != null && sourceCollectionObjects.Count > 0)
                {
                    // Columns come from the runtime type of the first element, not from T. Later
                    // elements of a derived type keep only the properties that have matching
                    // columns.
                    PropertyInfo[] sourceProps = sourceCollectionObjects[0].GetType().GetProperties();
                    // Get the recordset to save
                    recordset = CreateRSToSave(sourceProps, additionalFields);

                    // Populates de Recordset from definition and table data
                    foreach (T sourceObject in sourceCollectionObjects)
                    {
                        // The converter is passed as this, so overrides of IsException, Convert
                        // and ValidateAdd in a subclass steer every row.
                        ConvertibleObject<T> convObj = new ConvertibleObject<T>(sourceObject, this);
                        convObj.ConvertToRecord(recordset, sourceProps);
                        // Runs after every object, including ones ValidateAdd skipped. In that
                        // case it writes the custom values onto the last record added, if one
                        // exists.
                        SaveRecordCustomFields(recordset, additionalFldValues);
                    }
                   
                }
                else
                {
                    // Null and empty lists both end up here and both return null.
                    MqEventLog.LogInformation($"No objects in the collection of {_sourceObjectType}");
                }

            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }

            return recordset;
        }

        private void SaveRecordCustomFields(Recordset recordset, FieldValueCollection fldValues)
        {
            if (recordset != null && fldValues != null)
            {
                // Values go to the current record, which is the one just added. When the recordset
                // is at EOF, nothing is written.
                if (!recordset.EOF)
                {
                    foreach (FieldValue fv in fldValues)
                    {
                        // Each value ID is resolved through the collection's own project. A field
                        // name with no matching column is skipped quietly.
                        VNDBUtils.Field projField = fldValues.Project.Fields.GetField(fv.ID);
                        if (MqCenUtils.FieldExistsInRec(recordset, projField.Name))
                        {
                            recordset.Fields[projField.Name].Value = fv.Value;
                        }
                    }
                    recordset.Update();
                }
            }
        }

        /// <summary>
        /// Returns its input unchanged; every property value passes through it before it is stored.
        /// </summary>
        public static string RemoveSpecialCharacters(string str)
        {
            return str;
        }

        private Recordset CreateRSToSave(PropertyInfo[] objProps, IList<string> additionalFields)
        {
            // Create the source recordset, for that we filter the unsupported types
            // like collections and create a new object where the only properties are the supported
            // ones and do the mapping assignement right at this point.
            Recordset recordset = (ADODB.Recordset)Activator.CreateInstance(
                                                                     Marshal.GetTypeFromCLSID(
                                                                     new Guid("00000535-0000-0010-8000-00AA006D2EA4")));
            // A disconnected, client-side, keyset, optimistic recordset exists only in memory.
            // Fields must be appended before Open, because the field list is fixed once the
            // recordset is open.
            recordset.ActiveConnection = null;
            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.CursorType = CursorTypeEnum.adOpenKeyset;
            recordset.LockType = LockTypeEnum.adLockOptimistic;
            CreateRSFields(recordset, objProps, additionalFields);
            // With no source and no connection, Open creates an empty in-memory recordset using
            // the fields appended above.
            recordset.Open(Type.Missing, Type.Missing, CursorTypeEnum.adOpenUnspecified, LockTypeEnum.adLockUnspecified, -1);

            return recordset;
        }

        /// <summary>
        /// Column order: additional fields, then the custom converter's required mapped fields,
        /// then tSID, then one column per property. Every column is a 500-character wide string. A
        /// name used twice, such as a property that matches an additional field, makes Append fail.
        /// </summary>
        void CreateRSFields(Recordset recordset, PropertyInfo[] props, IList<string> additionalFields)
        {
            if (additionalFields != null)
            {
                foreach (var item in additionalFields)
                {
                    recordset.Fields.Append(item, DataTypeEnum.adVarWChar, 500, FieldAttributeEnum.adFldUnspecified);
                }
            }

            if (CustomConverter != null)
            {
                if (CustomConverter.RequiredMappedFields != null)
                {
                    foreach (MappedField m in CustomConverter.RequiredMappedFields)
                    {
                        recordset.Fields.Append(m.ExternalFieldName, DataTypeEnum.adVarWChar, 500, FieldAttributeEnum.adFldUnspecified);
                    }
                }
            }

            recordset.Fields.Append("tSID", DataTypeEnum.adVarWChar, 500, FieldAttributeEnum.adFldUnspecified);
            foreach (PropertyInfo prop in props)
            {
                MqEventLog.LogInformation("Adding field to recordset: " + prop.Name);
                recordset.Fields.Append(prop.Name, DataTypeEnum.adVarWChar, 500, FieldAttributeEnum.adFldUnspecified);
            }
        }


        /// <summary>
        /// Virtual method to handle exceptions based on source property information.
        /// </summary>
        /// <param name="sourcePropInfo"></param>
        /// <returns></returns>
        public virtual bool IsException(PropertyInfo sourcePropInfo)
        {

            // Returning true sends the property to Convert instead of the built-in type switch.
            return false;
        }

        /// <summary>
        /// Virtual method for converting an sourceObjectProperty to his correspondent recordset value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sourceObj"></param>
        /// <param name="sourceValue"></param>
        /// <param name="sourcePropInfo"></param>
        /// <param name="targetConvertedValues"></param>
        /// <param name="targetFieldName"></param>
        /// <param name="additionalTargetFieldName"></param>
        /// <returns></returns>
        public virtual string Convert<T>(T sourceObj, object sourceValue, PropertyInfo sourcePropInfo, object targetConvertedValues,ref string targetFieldName, out string additionalTargetFieldName)
        {
            // The default clears the value and names no extra field. Overrides may rename
            // targetFieldName and name a second column that gets the same value.
            additionalTargetFieldName = "";
            return "";
        }


        /// <summary>
        /// Virtual method for validating if the object is to be added to target recordset.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sourceValue"></param>
        /// <returns></returns>
        public virtual bool ValidateAdd<T>(T sourceValue)
        {
            return true;
        }
        #endregion

    }


    /// <summary>
    /// An instance of this class is responsible on getting an object and converting it into
    /// a single recordset that will be later exported to a XML format. This class is intended to
    /// work specifically on converting objects of a type T into already defined recordsets.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    class ConvertibleObject<T>
    {
        enum DataType
        {
            IntegerType,
            StringType,
            CollectionType,
            DateTimeType,
            Unknown
        }

        T _objToConvert;
        IDataFieldConverter _converter;

        /// <summary>
        /// Init from an object.
        /// </summary>
        /// <param name="objToConvert"></param>
        /// <param name="converter"></param>
        public ConvertibleObject(T objToConvert, IDataFieldConverter converter)
        {
            this._objToConvert = objToConvert;
            this._converter = converter;
        }


        /// <summary>
        /// Converts this object to a recordset object based on other recorsets
        /// received with a view to improve performance.
        /// </summary>
        /// <param name="recordset">Recordset for the target object.</param>
        /// <param name="props"></param>
        public void ConvertToRecord(Recordset recordset, PropertyInfo[] props )
        {
            try
            {
                // A null converter skips every object, so no rows are added.
                if (this._converter != null && this._converter.ValidateAdd<T>(this._objToConvert))
                {
                    // AddNew, copy and Update form one unit. If copying throws, the error is
                    // logged and the pending record is left unsaved.
                    recordset.AddNew();
                    CopyValuesToRS(recordset, props);
                    recordset.Update();
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        /// <summary>
        /// This method extracts each property info from an object and extracts
        /// the value from it, and assignes that value into the values collection.
        /// </summary>
        /// <param name="props">Extensible properties object</param>
        /// <returns>Object that represents values of Columns by name</returns>
        void CopyValuesToRS(Recordset recordset, System.Reflection.PropertyInfo[] props)
        {
            try
            {
                foreach (System.Reflection.PropertyInfo prop in props)
                {
                    CopyPropertyValueToRS(recordset, prop);
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }


        private void CopyPropertyValueToRS(Recordset recordset, System.Reflection.PropertyInfo property)
        {
            try
            {
                bool toAdd = true;
                // Only properties that have a column of the same name are read.
                if (MqCenUtils.FieldExistsInRec(recordset, property.Name))
                {
                    object propValue = property.GetValue(_objToConvert);
                    string strVal = "";
                    string fieldName = property.Name;
                    string extraField = "";

                    if (_converter != null)
                    {
                        if (_converter.IsException(property))
                        {
                            strVal = _converter.Convert(_objToConvert, propValue, property, recordset, ref fieldName, out extraField);
                            // The exception path skips the type switch completely. The string
                            // returned by Convert is stored as it is.
                            toAdd = false;
                        }
                    }

                    if (toAdd)
                    {

                        if (propValue != null)
                        {
                            // Unknown types, such as long, decimal or bool, leave strVal empty, so
                            // those columns are stored as empty strings.
                            switch (GetValueType(propValue))
                            {
                                case DataType.CollectionType:
                                    strVal = ManageCollectionTypes(_objToConvert, property, propValue);
                                    break;
                                case DataType.DateTimeType:
                                    // Short date format follows the current culture, so the same
                                    // date can be stored differently on different machines.
                                    strVal = ((DateTime)propValue).ToShortDateString();
                                    break;
                                case DataType.IntegerType:
                                    strVal = ((int)propValue).ToString();
                                    break;
                                case DataType.StringType:
                                    strVal = propValue.ToString();
                                    break;

                                default:
                                    break;
                            }
                        }
                        else
                        {
                            strVal = string.Empty;
                        }
                    }
                    strVal = Converter.RemoveSpecialCharacters(strVal);
                    // Checked again because Convert may have renamed the target field to a column
                    // that does not exist.
                    if (MqCenUtils.FieldExistsInRec(recordset, fieldName))
                    {
                        recordset.Fields[fieldName].Value = strVal;
                    }
                    else
                    {
                        MqEventLog.LogWarning("[" + fieldName + "] doesn't exist in the target recordset.");
                    }

                    if (!String.IsNullOrEmpty(extraField))
                    {
                        if (MqCenUtils.FieldExistsInRec(recordset, extraField))
                        {
                            // The extra field receives the same string as the main field.
                            recordset.Fields[extraField].Value = strVal;
                        }
                        else
                        {
                            MqEventLog.LogWarning("[" + extraField + "] doesn't exist in the target recordset.");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
        }

        private DataType GetValueType(object value)
        {
            // this check handles all collection types
            if (IsList(value))
            {
                return DataType.CollectionType;
            }
            else if (value.GetType() == typeof(DateTime))
                return DataType.DateTimeType;
            else if (value.GetType() == typeof(int))
                return DataType.IntegerType;
            else if (value.GetType() == typeof(string))
                return DataType.StringType;
            else
                return DataType.Unknown;
        }

        private bool IsList(object value)
        {
            return value is IList || IsGenericList(value);
        }

        private bool IsGenericList(object value)
        {
            Type type = value.GetType();
            // Only List<T> counts here; other generic collections count only when they implement
            // IList.
            return type.IsGenericType && (typeof(List<>) == type.GetGenericTypeDefinition());
        }

        /// <summary>
        /// Converts a collection value into a string taken from its first element when that element is a string.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        string ManageCollectionTypes(object obj, PropertyInfo property, object value)
        {
            string strVal = string.Empty;
            IList list = (IList)value;
            if (list.Count > 0)
            {
                // Only the first element matters. If it is not a string, the result stays empty.
                // For example, ["A","B"] gives "A", while [1,2] gives "".
                var child = list[0];
                if (TryCast(child, out strVal))
                {
                    strVal = child.ToString();
                }
                else
                {
                    strVal = string.Empty;
                }

            }
            return strVal;
        }

        /// <summary>
        ///   this is a unction that will return whether an operation succeeds,
        ///   takes 2 input parameters, one is an object and the other an out variable, 
        ///   defined as a T type which can be ay type like int, string, etc
        ///   This is the main part of the implementation which detects the type of the object 
        ///   that is supplied as input and tries to cast it to the supplied type if they match, the function returns true; otherwise false.
        /// </summary>
        /// <typeparam name="T0"></typeparam>
        /// <param name="obj"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        static bool TryCast<T0>(object obj, out T0 result)
        {
            // A null object fails the is test, so the result is the default value and false.
            if (obj is T0)
            {
                result = (T0)obj;
                return true;
            }
            result = default(T0);
            return false;
        }
    }


}
