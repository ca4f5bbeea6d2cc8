/*
 * Runs scheduled imports and reads import files into DataTables. ImportUsers and ImportAssets each
 * fetch import rules from a project query, keep only the rules that are due, and hand them to a
 * batch runner with one shared run time. GetFolderFiles lists the spreadsheet and CSV files in a
 * rule's import folder as attachments. GetSrcData turns one such attachment into a DataTable,
 * choosing a reader by extension and optionally trimming every value. Every reader logs its
 * failures and returns null rather than throwing, so callers must check for null.
 */
using ExcelDataReader;
using MqCenCore;
using VNDBUtils;
using MqUtilsNET;
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RecordImporter
{
    public class ExcelImporter
    {
        /// <summary>
        /// Set once in the constructor; used to open projects and passed to the batch runner.
        /// </summary>
        private readonly MqCensusSessionCore _session;

        public ExcelImporter(MqCensusSessionCore session)
        {
            _session = session;
        }
#region Import Users
        /// <summary>
        /// Collects the import rules listed by query 95 of project 10, drops those whose
        /// IsTimeToRun is false, and runs the rest through the batch runner. Any exception is
        /// written to the console and the event log. The finished message prints in every case
        /// because it follows the catch.
        /// </summary>
        public async void ImportUsers()
        {
            // Captured once before any work, so every rule in this run is given the same timestamp
            // even if fetching the rules takes time.
            DateTime importRunTime = DateTime.Now;
            Console.WriteLine("Starting users import files at {0}", importRunTime);

            try
            {
                // initialize BatchProcessRunnerOptions
                BatchProcessRunnerOptions batchProcessOptions = new BatchProcessRunnerOptions(_session);

                // initialize list of import rules
                VNQuery query = _session.Projects.Get(10).Queries.Get(95);
                var importRules = batchProcessOptions.GetImportRules(query, true);
                Console.WriteLine("Importing users. ImportRule(s) returned by Query 95 --> {0}",
                    string.Join(", ", importRules.Select(r => r.Name)));

                // check all import rules with new LastRun
                importRules = importRules.Where(r => r.IsTimeToRun()).ToList();
                Console.WriteLine("Importing users from import rules whose next scheduled run time <> null and <= importRunTime --> {0}",
                    string.Join(", ", importRules.Select(r => r.Name)));

                // When no rule is due, the runner is not called at all and only a console message
                // is written.
                if (importRules.Count() > 0)
                    batchProcessOptions.Run(importRules, importRunTime);
                else
                    Console.WriteLine("No files were found to import.");

            }
            catch (Exception e)
            {
                Console.WriteLine("System Error: {0}", e.Message);
                MqEventLog.LogError(e);
            }
            Console.WriteLine("Finished importing users.");
        }
#endregion

#region Import Assets
        /// <summary>
        /// Same flow as ImportUsers, but the rules come from query 95 of project 15.
        /// </summary>
        public async void ImportAssets()
        {
            DateTime importRunTime = DateTime.Now;
            Console.WriteLine("Starting asset import files at {0}", importRunTime);

            try
            {
                // initialize BatchProcessRunnerOptions
                BatchProcessRunnerOptions batchProcessOptions = new BatchProcessRunnerOptions(_session);

                VNQuery query = _session.Projects.Get(15).Queries.Get(95);
                var importRules = batchProcessOptions.GetImportRules(query, true);
                Console.WriteLine("Importing assets. ImportRule(s) returned by Query 95 --> {0}",
                    string.Join(", ", importRules.Select(r => r.Name)));

                // check all import rules with new LastRun
                importRules = importRules.Where(r => r.IsTimeToRun()).ToList();
                Console.WriteLine("Importing assets from import rules whose next scheduled run time <> null and <= importRunTime --> {0}",
                    string.Join(", ", importRules.Select(r => r.Name)));

                if (importRules.Count() > 0)
                    batchProcessOptions.Run(importRules, importRunTime);
                else
                    Console.WriteLine("No files were found to import.");
            }
            catch (Exception e)
            {
                Console.WriteLine("System Error: {0}", e.Message);
                MqEventLog.LogError(e);
            }
            Console.WriteLine("Finished importing assets.");
        }
#endregion

#region Read Source
        /// <summary>
        /// Returns null in three cases: the attachment is not from the import folder, its name ends
        /// in none of the three supported extensions, or the chosen reader fails. Trimming runs
        /// only on a non-null table.
        /// </summary>
        internal DataTable GetSrcData(VNAttachment file, bool trimValues)
        {
            DataTable dt = null;
            try
            {
                if (file.Source == AttachmentSource.ImportFolder)
                {
                    // .xlsx is tested before .xls; extension checks ignore case, as the folder
                    // scan does.
                    if (file.Name.EndsWith(EXT_XLSX, StringComparison.OrdinalIgnoreCase))
                    {
                        dt = GetSrcData_xlsx(file);
                    }
                    else if (file.Name.EndsWith(EXT_XLS, StringComparison.OrdinalIgnoreCase))
                    {
                        dt = GetSrcData_xls(file);
                    }
                    else if (file.Name.EndsWith(EXT_CSV, StringComparison.OrdinalIgnoreCase))
                    {
                        dt = GetSrcData_csv(file);
                    }
                }
                if (dt != null)
                {
                    if (trimValues)
                    {
                        VNDataTable.TrimAllValues(dt);
                    }
                }
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            return dt;
        }

        private DataTable GetSrcData_xlsx(VNAttachment file)
        {
            DataTable dt = null;
            FileStream stream = null;
            try
            {
                // Opens the file read-only through the attachment's path for the ImportFiles
                // field.
                stream = File.OpenRead(file.Path(MqCenCore.ConfigurationItem.DtsFields.ImportFiles.GID));
                if (stream != null)
                {
                    IExcelDataReader excelReader = ExcelReaderFactory.CreateReader(stream);
                    // UseHeaderRow makes the first row of each sheet supply the column names
                    // instead of being returned as data.
                    ExcelDataSetConfiguration configuration = new ExcelDataSetConfiguration()
                    {
                        ConfigureDataTable = (_) => new ExcelDataTableConfiguration()
                        {
                            UseHeaderRow = true
                        }
                    };

                    excelReader.Read();
                    DataSet dataSet = excelReader.AsDataSet(configuration);
                    if (dataSet != null)
                    {
                        // Only the first sheet is kept; any other sheets in the workbook are
                        // ignored.
                        dt = dataSet.Tables[0];
                    }
                    // The stream is closed here on success, and in the catch below when an
                    // exception is thrown earlier.
                    stream.Close();
                }
            }
            catch (Exception excE)
            {

                MqEventLog.LogError(excE);
                if (stream != null)
                    stream.Close();
            }
            return dt;
        }

        private DataTable GetSrcData_xls(VNAttachment file)
        {
            DataTable dt;
            OleDbConnection connection = null;
            try
            {
                // The .xls path goes through the Jet OLE DB provider, and HDR=Yes takes the column
                // names from the first row.
                connection = new OleDbConnection(
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file.Path(MqCenCore.ConfigurationItem.DtsFields.ImportFiles.GID) + ";Extended Properties=\"Excel 8.0;IMEX=0;HDR=Yes\"");
                connection.Open();

                string sheet1 = "Sheet1$";

                // "Sheet1$" is only a default. It is replaced by the TABLE_NAME of the first row
                // in the provider's table schema, so the first listed sheet is read whatever its
                // name.
                var schema = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (schema != null && schema.Rows.Count >= 0)
                {
                    sheet1 = schema.Rows[0]["TABLE_NAME"].ToString();
                }

                OleDbDataAdapter adapter = new OleDbDataAdapter(
                    "SELECT * FROM [" + sheet1 + "]",
                    connection);

                dt = new DataTable() { Locale = CultureInfo.CurrentCulture };
                adapter.Fill(dt);
                connection.Close();
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
                // Set explicitly so that a table partly filled before the failure is not returned.
                dt = null;
                if (connection != null)
                    connection.Close();
            }
            return dt;
        }

        private DataTable GetSrcData_csv(VNAttachment file)
        {
            DataTable dt = null;
            try
            {
                // CSV parsing is left to the shared CSV helper; any exception it throws is logged
                // and null is returned.
                dt = CSV.CSVFileToDataSet(file.Path(MqCenCore.ConfigurationItem.DtsFields.ImportFiles.GID), true);
            }
            catch (Exception e)
            {
                MqEventLog.LogError(e);
            }
            return dt;
        }
#endregion

#region Get Attachment collection
        /// <summary>
        /// this method returns a VNAttachmentCollection containing a single VNAttachment that represents each
        /// valid input file from the specified import rule
        /// </summary>
        internal VNAttachmentCollection GetFolderFiles(VNProject project, ImportRule rule)
        {
            // Stays null until the first matching file is found, so an empty or missing folder
            // yields null rather than an empty collection.
            VNAttachmentCollection filesToImport = null;
            try
            {
                // handle following file types
                string[] extensions = new string[] { EXT_XLSX, EXT_XLS, EXT_CSV };

                // all files in the folder specified by field Import Value for this rule
                VNAttachment fileTemplate = new VNAttachment(project) { ID = rule.ID };
                // A temporary attachment carrying only the rule's ID is used here, so the folder
                // path is derived from the rule ID through BasePath.
                string folderPath = fileTemplate.BasePath(MqCenCore.ConfigurationItem.DtsFields.ImportFiles.GID);
                if (Directory.Exists(folderPath))
                {
                    MqEventLog.LogInformation("GetFolderFiles looking for files in " + folderPath);

                    // scan for all supported file extensions
                    foreach (var ext in extensions)
                    {
                        // scan for all files in folderPath with the current extension
                        foreach (var path in Directory.GetFiles(folderPath, "*" + ext))
                        {
                            // A three-letter pattern also matches longer extensions ("*.xls" finds
                            // .xlsx files), which the scan for their own extension adds.
                            if (!Path.GetExtension(path).Equals(ext, StringComparison.OrdinalIgnoreCase))
                                continue;

                            // Name holds the full path from the scan. The ImportFolder source is
                            // what GetSrcData checks before it will read the file.
                            VNAttachment reportFile = new VNAttachment(project) { Name = path, Source = AttachmentSource.ImportFolder };
                            MqEventLog.LogInformation("Found " + path);

                            // if no files have been found yet, create a new collection
                            if (filesToImport == null)
                                filesToImport = new VNAttachmentCollection(project);

                            // add the new file to the end of the collection
                            filesToImport.Add(reportFile);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception, the files collected so far are still returned.
                MqEventLog.LogError(e);
            }
            return filesToImport;
        }
        #endregion

        #region private
        private const string EXT_XLSX = ".xlsx";
        private const string EXT_XLS = ".xls";
        private const string EXT_CSV = ".csv";
        #endregion
    }
}
