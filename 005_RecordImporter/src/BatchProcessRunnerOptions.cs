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
    /// Runs scheduled file import rules. The files of a rule's import folder (.xlsx, .xls, .csv, read
    /// by ExcelImporter's readers) make one table, which is imported into assets (through
    /// ExcelAssetsDataConverter and ImportProcess) or, for a rule of Type IMPORT_USERS, into user
    /// accounts (UserImportRule); columns that the rule does not map reach the field of that caption.
    /// The rule's LastRun, counters and log record the run.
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
                try
                {
                    VNAttachmentCollection files = importer.GetFolderFiles(_session.Projects.Get(VNProject.ProjTemplate.CONFIGURATION), rule);
                    DataTable table = null;
                    foreach (VNAttachment file in files ?? new VNAttachmentCollection(null))
                    {
                        DataTable read = importer.GetSrcData(file, TrimValues);
                        if (read == null) rule.Logger.LogInformation("Could not read " + file.Name, MqEventLog.EventLogLevel.LowError);
                        else table = Append(table ?? new DataTable(), read);
                    }
                    Console.WriteLine("Rule {0}: {1} file(s), {2} row(s)", rule.Name, files?.Count ?? 0, table?.Rows.Count ?? 0);
                    if (table == null)
                        rule.Logger.LogInformation(runTime + ": No file to import was read.", MqEventLog.EventLogLevel.LowError);
                    else if (rule.DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.Type) == (int)ImportRule.ImportEntityType.IMPORT_USERS)
                        ImportUsers(rule, table);
                    else
                        ImportAssets(rule, table, files);
                }
                catch (Exception e)
                {
                    rule.Logger.LogInformation("The import failed: " + e.Message, MqEventLog.EventLogLevel.LowError);
                    MqEventLog.LogError(e);
                }
                FieldValueCollection run = rule.DtsRecord.FieldValuesToSave();
                run.Add(ConfigurationItem.DtsFields.LastRun, runTime);
                rule.CommitLog(1, run);
            }
        }

        /// <summary>The rows of read added to table, by column name (a column is added when missing).</summary>
        static DataTable Append(DataTable table, DataTable read)
        {
            foreach (DataColumn col in read.Columns)
                if (!table.Columns.Contains(col.ColumnName)) table.Columns.Add(col.ColumnName, typeof(object));
            foreach (DataRow row in read.Rows)
            {
                DataRow added = table.Rows.Add();
                foreach (DataColumn col in read.Columns) added[col.ColumnName] = row[col];
            }
            return table;
        }

        void ImportAssets(ImportRule rule, DataTable table, VNAttachmentCollection files)
        {
            VNProject assets = _session.Projects.Get(VNProject.ProjTemplate.Assets);
            var converter = new ExcelAssetsDataConverter(_session, rule);
            converter.LoadAdditionalMappings(table, assets, rule);
            var process = new ImportProcess<DataRow, AssetBase, DataTable>(assets, rule, false);
            process.Import(files, ref table, converter, "Importing the files: " + string.Join(", ", files.Select(f => f.Name)), null);
        }

        void ImportUsers(ImportRule rule, DataTable table)
        {
            rule.InitializeImport();
            rule.Logger.LogInformation(DateTime.Now + ": Starting to import users.", MqEventLog.EventLogLevel.LowError);
            rule.CommitLog(1, null, false);
            new ExcelDataConverter().LoadAdditionalMappings(table, _session.Projects.Get(VNProject.ProjTemplate.USERS), rule);
            new UserImportRule(_session, rule) { CustomConverter = new RowUserConverter(rule) }.SyncPage(table.Rows);
        }

        /// <summary>A row's mapped columns, each into its field of the account.</summary>
        class RowUserConverter : IUserDataConverter
        {
            readonly ImportRule _rule;

            public RowUserConverter(ImportRule rule) { _rule = rule; }

            public void Convert(object sourceUser, FieldValueCollection values) { values.Load(new VNDataRow((DataRow)sourceUser), _rule.MappedFields); }
        }
    }
}
