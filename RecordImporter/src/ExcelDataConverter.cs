/*
 * Fills gaps in an import rule's field mappings from the column headers of a loaded table. Each
 * column whose header matches no mapping's external name is logged as a warning. When the target
 * project has a field found by that header, a new mapping to that field's ID is appended to the
 * rule's mapping list, so later steps that read the rule see it.
 */
using MqCenCore;
using MqUtilsNET;
using System;
using System.Data;
namespace RecordImporter
{
    class ExcelDataConverter
    {
        #region methods
        public void LoadAdditionalMappings(DataTable records, VNProject tgtProject, ImportRule rule)
        {
            try
            {
                if (records != null)
                {
                    //if any keys aren't in the mapping list, add in in-memory
                    foreach (DataColumn col in records.Columns)
                    {
                        // The match uses exact string equality, so a header that differs from a
                        // mapped name only in letter case counts as unmapped.
                        if (!rule.MappedFields.Exists(x => x.ExternalFieldName == col.ColumnName))
                        {
                            MqEventLog.LogWarning("There is no mapping for " + col.ColumnName + " in the " + rule.Name + " import rule field mappings.");
                            if (tgtProject != null)
                            {
                                //if it's a valid field in Census (by displayname), map to it
                                VNDBUtils.Field f = tgtProject.Fields.GetField(col.ColumnName, true);
                                if (f != null)
                                {
                                    MappedField mf = new MappedField(tgtProject.Session, rule.ID);
                                    mf.ExternalFieldName = col.ColumnName;
                                    mf.FieldID = f.ID;
                                    MqEventLog.LogInformation("Adding mapping in memory for " + col.ColumnName + " to " + f.ID);
                                    rule.MappedFields.Add(mf);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception stops the scan, but mappings already added stay on the rule.
                MqEventLog.LogError(e);
            }
        }
        #endregion
    }
}
