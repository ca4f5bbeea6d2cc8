using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MqCenCore;
using MqUtilsNET;
using VNDBUtils;

namespace RecordImporter
{
    /// <summary>
    /// Runs scheduled file import rules. Each file of a rule's import folder (.xlsx, .xls, .csv, read
    /// by ExcelImporter's readers) makes a table, which is imported into assets (through
    /// ExcelAssetsDataConverter and ImportProcess) or, for a rule of Type IMPORT_USERS, into user
    /// accounts (UserImportRule); columns that the rule does not map reach the field of that caption.
    /// The rule's LastRun, counters and log record the run, and its log names the files it could not read.
    /// </summary>
    public class BatchProcessRunnerOptions
    {
        readonly MqCensusSessionCore _session;

        public BatchProcessRunnerOptions(MqCensusSessionCore session) { _session = session; }

        /// <summary>Whether the values read from the files are trimmed.</summary>
        public bool TrimValues { get; set; }

        /// <summary>The import rules (configuration records) that meet the query; trimValues is kept
        /// for the run of these rules.</summary>
        public List<ImportRule> GetImportRules(VNQuery query, bool trimValues)
        {
            TrimValues = trimValues;
            VNProject rules = _session.Projects.Get(VNProject.ProjTemplate.CONFIGURATION);
            return rules.Records.GetIDs(new SQLStatementBuilder()).Where(id => new DtsRecord(rules, id).InQuery(query))
                .Select(id => new ImportRule(_session, id)).ToList();
        }

        public void Run(IEnumerable<ImportRule> rules, DateTime runTime)
        {
            var importer = new ExcelImporter(_session);
            foreach (ImportRule rule in rules)
            {
                string unread = "";
                try
                {
                    VNAttachmentCollection files = importer.GetFolderFiles(_session.Projects.Get(VNProject.ProjTemplate.CONFIGURATION), rule);
                    var tables = new List<DataTable>();
                    foreach (VNAttachment file in files ?? new VNAttachmentCollection(null))
                    {
                        DataTable read = importer.GetSrcData(file, TrimValues);
                        if (read == null) unread += "\nCould not read " + file.Name;
                        else
                        {
                            read.TableName = file.Name;
                            tables.Add(read);
                        }
                    }
                    Console.WriteLine("Rule {0}: {1} file(s), {2} row(s)", rule.Name, files?.Count ?? 0, tables.Sum(t => t.Rows.Count));
                    if (tables.Count == 0)
                        rule.Logger.LogInformation(runTime + ": No file to import was read.", MqEventLog.EventLogLevel.LowError);
                    else if (rule.DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.Type) == (int)ImportRule.ImportEntityType.IMPORT_USERS)
                        ImportUsers(rule, tables);
                    else
                        ImportAssets(rule, tables, files);
                }
                catch (Exception e)
                {
                    rule.Logger.LogInformation("The import failed: " + e.Message, MqEventLog.EventLogLevel.LowError);
                    MqEventLog.LogError(e);
                }
                if (unread != "") rule.Logger.LogInformation(unread.Substring(1), MqEventLog.EventLogLevel.LowError);
                FieldValueCollection run = rule.DtsRecord.FieldValuesToSave();
                run.Add(ConfigurationItem.DtsFields.LastRun, runTime);
                rule.CommitLog(1, run);
            }
        }

        /// <summary>Each file's table is imported on its own, with the mappings of its own columns (a row writes only
        /// the columns of its file); the rule's log and totals then hold those of all the files.</summary>
        void ImportAssets(ImportRule rule, List<DataTable> tables, VNAttachmentCollection files)
        {
            VNProject assets = _session.Projects.Get(VNProject.ProjTemplate.Assets);
            FieldValueCollection totals = rule.DtsRecord.FieldValuesToSave();
            string log = "";
            foreach (DataTable read in tables)
            {
                DataTable table = read;
                var converter = new ExcelAssetsDataConverter(_session, rule);
                int mapped = rule.MappedFields.Count;
                converter.LoadAdditionalMappings(table, assets, rule);
                new ImportProcess<DataRow, AssetBase, DataTable>(assets, rule, false).Import(files, ref table, converter, "Importing the file: " + table.TableName, null);
                rule.MappedFields.RemoveRange(mapped, rule.MappedFields.Count - mapped);
                log += rule.DtsRecord.GetFieldValueS(ConfigurationItem.DtsFields.Log);
                foreach (ConfigurationItem.DtsFields total in new[] { ConfigurationItem.DtsFields.Total_Processed, ConfigurationItem.DtsFields.Total_Synchronized,
                    ConfigurationItem.DtsFields.Total_Added, ConfigurationItem.DtsFields.Total_Errors })
                    totals.Add(total, totals.GetValueL(total) + rule.DtsRecord.GetFieldValueL(total));
            }
            rule.Logger.LogInformation(log.TrimEnd('\n'), MqEventLog.EventLogLevel.LowError);
            rule.CommitLog(1, totals, false);
        }

        void ImportUsers(ImportRule rule, List<DataTable> tables)
        {
            rule.InitializeImport();
            rule.Logger.LogInformation(DateTime.Now + ": Starting to import users.", MqEventLog.EventLogLevel.LowError);
            rule.CommitLog(1, null, false);
            VNProject users = _session.Projects.Get(VNProject.ProjTemplate.USERS);
            foreach (DataTable table in tables)
            {
                int mapped = rule.MappedFields.Count;
                new ExcelDataConverter().LoadAdditionalMappings(table, users, rule);
                new UserImportRule(_session, rule) { CustomConverter = new RowUserConverter(rule) }.SyncPage(table.Rows);
                rule.MappedFields.RemoveRange(mapped, rule.MappedFields.Count - mapped);
            }
        }

        /// <summary>The mapped columns that a row's file has, each into its field of the account.</summary>
        class RowUserConverter : IUserDataConverter
        {
            readonly ImportRule _rule;

            public RowUserConverter(ImportRule rule) { _rule = rule; }

            public void Convert(object sourceUser, FieldValueCollection values)
            {
                var row = (DataRow)sourceUser;
                values.Load(new VNDataRow(row), _rule.MappedFields.FindAll(f => VNDataRow.ColumnExists(row, f.ExternalFieldName)));
            }
        }
    }
}
