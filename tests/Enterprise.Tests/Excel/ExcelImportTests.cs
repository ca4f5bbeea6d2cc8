/*
 * Runs the seed's file import rules through ExcelImporter the way the scheduled service does. Each
 * test builds a census with Before, drops workbooks or CSV files into a rule's folder with Put,
 * opens a trusted session and calls ImportAssets or ImportUsers. It then reads the resulting
 * records, field values and rule counters directly from SQLite. The cases cover matching by serial
 * and type, partial columns, unreadable files, due rules, captions without a mapping and location
 * lookup, plus one direct call of ImportProcess that saves caller-supplied rule fields.
 */
using System.Data;
using System.IO;
using System.Linq;
using MqCenCore;
using RecordImporter;
using Xunit;

namespace Enterprise.Tests.Excel
{
    /// <summary>The seed's file import rules 70 (assets) and 71 (users), run as the scheduled service runs them.</summary>
    public class ExcelImportTests
    {
        /// <summary>
        /// One record each in projects 3, 4 and 2. The imports match record 80 by login, 81 by
        /// place name and asset 82 by its serial SN-1 in field 203; asset 82 also has type 3 in
        /// field 202.
        /// </summary>
        const string Before = "INSERT INTO tblRecords (nID, nProjectID) VALUES (80, 3), (81, 4), (82, 2);" +
            "INSERT INTO tblFieldValues VALUES (80, 301, 'kari'), (80, 305, 'Kari'), (81, 401, 'Oslo'), (82, 201, 'Old'), (82, 202, '3'), (82, 203, 'SN-1');";

        /// <summary>
        /// Each import gets its own trusted session on the census database.
        /// </summary>
        static MqCensusSessionCore Open(Census c)
        {
            var s = new MqCensusSessionCore();
            s.OpenTrustedSession("service", c.DbFile, "");
            return s;
        }

        /// <summary>A file of comma-separated lines (or, for .xlsx, their cells) in the rule's import folder.</summary>
        static void Put(Census c, int rule, string name, params string[] lines)
        {
            // The import folder of a rule lies under the census folder's Attachments tree, with
            // one folder per rule number.
            string dir = Path.Combine(c.Folder, "Attachments", "5", "650", rule.ToString());
            Directory.CreateDirectory(dir);
            // For .xlsx files each line is split at commas into cells, and Xlsx.Write leaves empty
            // cells out; other files get the lines as they are.
            if (name.EndsWith(".xlsx")) Xlsx.Write(Path.Combine(dir, name), lines.Select(l => l.Split(',')).ToArray());
            else File.WriteAllLines(Path.Combine(dir, name), lines);
        }

        /// <summary>
        /// Returns null when the record has no value for the field.
        /// </summary>
        static string Value(Census c, int record, int field) => (string)c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = @p0 AND nFieldID = @p1", record, field);
        /// <summary>
        /// Returns the record whose field 203 holds the serial, or 0 when none does.
        /// </summary>
        static long Asset(Census c, string serial) => (long)(c.Scalar("SELECT nRecordID FROM tblFieldValues WHERE nFieldID = 203 AND sValue = @p0", serial) ?? 0L);
        static long Count(Census c, int project) => (long)c.Scalar("SELECT COUNT(*) FROM tblRecords WHERE nProjectID = @p0", project);
        /// <summary>
        /// The rule's four counter fields, 575 to 578, in that order.
        /// </summary>
        static string[] Totals(Census c, int rule) => new[] { 575, 576, 577, 578 }.Select(f => Value(c, rule, f)).ToArray();

        [Fact]
        public void ImportAssetsBringsTheRuleFilesIntoAssets()
        {
            using (var c = new Census(Before))
            {
                // Blank cells in the workbook, such as the first data row's Name, are left out of
                // the sheet.
                Put(c, 70, "a.xlsx", "Serial,Type,Name,Place,Person", "SN-1,Laptop,,Oslo,kari", "SN-2,Printer,P2,,");
                Put(c, 70, "b.csv", "Serial,Type", "SN-3,Computer");
                new ExcelImporter(Open(c)).ImportAssets();
                // Three rows over two files. SN-1 matches asset 82, so only SN-2 and SN-3 add
                // records.
                Assert.Equal(3, Count(c, 2));
                Assert.Equal(new[] { "3", "1", "2", "0" }, Totals(c, 70));
                // Asset 82 now links location 81 in field 215 and record 80 in field 221. With its
                // Name cell blank, field 201 takes the serial in place of Old.
                Assert.Equal(new[] { "81", "80", "SN-1" }, new[] { 215, 221, 201 }.Select(f => Value(c, 82, f)));
                // The Printer type is stored as its code 4 in field 202.
                Assert.Equal("4", Value(c, (int)Asset(c, "SN-2"), 202));
                Assert.NotNull(Value(c, 70, 570)); // LastRun
            }
        }

        [Fact]
        public void ImportUsersBringsTheRuleFilesIntoAccounts()
        {
            using (var c = new Census(Before))
            {
                // Two CSV rows and one workbook row: the first matches record 80 and updates its
                // mail and full name, and the other two are added.
                Put(c, 71, "u.csv", "Login,Mail,Full name", "kari,kari@new.example,Kari N", "ola,ola@x.example,Ola");
                Put(c, 71, "u.xlsx", "Login,Full name", "per,Per");
                new ExcelImporter(Open(c)).ImportUsers();
                Assert.Equal(new[] { "kari@new.example", "Kari N" }, new[] { 302, 305 }.Select(f => Value(c, 80, f)));
                Assert.Equal(4, Count(c, 3)); // the seed's organization, kari, ola, per
                Assert.Equal(new[] { "3", "1", "2", "0" }, Totals(c, 71));
            }
        }

        [Fact]
        public void ARowWritesOnlyTheColumnsOfItsFileAndAnUnreadFileIsLogged()
        {
            using (var c = new Census(Before))
            {
                // Both files hold SN-1 but with different extra columns. Each row writes only its
                // own columns, so the CSV row does not blank the asset tag and the workbook row
                // does not blank the notes.
                Put(c, 70, "a.xlsx", "Serial,Type,Asset Tag", "SN-1,Laptop,TAG-KEEP");
                Put(c, 70, "b.csv", "Serial,Type,Notes", "SN-1,Laptop,dented");
                string broken = Path.Combine(c.Folder, "Attachments", "5", "650", "70", "c.xlsx");
                // A .xlsx that is not a zip workbook, so one file cannot be read.
                File.WriteAllText(broken, "not a workbook");
                Put(c, 71, "u.xlsx", "Login,Country", "kari,NO");
                Put(c, 71, "u.csv", "Login,Full name", "kari,Kari N");
                new ExcelImporter(Open(c)).ImportAssets();
                new ExcelImporter(Open(c)).ImportUsers();
                Assert.Equal(new[] { "TAG-KEEP", "dented" }, new[] { 204, 216 }.Select(f => Value(c, 82, f)));
                // Field 302 had no value before and neither user file has a Mail column, so it
                // stays null.
                Assert.Equal(new[] { null, "Kari N", "NO" }, new[] { 302, 305, 314 }.Select(f => Value(c, 80, f)));
                // The rule's log field 572 gets a line for the unreadable file and no file: line
                // for it.
                Assert.Contains("\nCould not read " + broken, Value(c, 70, 572));
                Assert.DoesNotContain("file: " + broken, Value(c, 70, 572));
            }
        }

        [Fact]
        public void OnlyDueRulesRunAndARuleMappingNoNameStillImports()
        {
            // Rules 72 and 73 differ only in LastRun. With field 640 at 60 on both, the rule run
            // 30 minutes ago is not due and the one run 61 minutes ago is. Both rules map only
            // Serial and Type.
            const string rules = "INSERT INTO tblRecords (nID, nProjectID) VALUES (72, 5), (73, 5);" +
                "INSERT INTO tblFieldValues VALUES (72, 620, '2'), (72, 566, '49'), (72, 640, '60'), (72, 570, datetime('now', 'localtime', '-30 minutes'))," +
                " (73, 620, '2'), (73, 566, '49'), (73, 640, '60'), (73, 570, datetime('now', 'localtime', '-61 minutes'));" +
                "INSERT INTO tblFieldMap_ImpRule (nID, nFieldID, tExternalFieldName) VALUES (72, 203, 'Serial'), (72, 202, 'Type'), (73, 203, 'Serial'), (73, 202, 'Type');";
            // Rule 70 loses its field 640 and then does not run at all.
            using (var c = new Census(rules, "DELETE FROM tblFieldValues WHERE nRecordID = 70 AND nFieldID = 640"))
            {
                // Each rule's file carries a serial naming that rule, so its asset shows whether
                // the rule ran.
                foreach (int rule in new[] { 70, 72, 73 }) Put(c, rule, "f.csv", "Serial,Type", "R" + rule + ",Laptop");
                new ExcelImporter(Open(c)).ImportAssets();
                Assert.Equal(new long[] { 0, 0 }, new[] { Asset(c, "R70"), Asset(c, "R72") });
                Assert.NotEqual(0, Asset(c, "R73"));
            }
        }

        [Fact]
        public void MatchesAnExistingAssetOnlyOfTheSameType()
        {
            using (var c = new Census(Before, "INSERT INTO tblFieldValues VALUES (82, 206, '42')"))
            {
                // Asset 82 has type 3, which Laptop matches. The Printer row with the same serial
                // maps to another type and becomes a new asset, giving 2 assets.
                Put(c, 70, "a.csv", "Serial,Type", "SN-1,Laptop", "SN-1,Printer");
                new ExcelImporter(Open(c)).ImportAssets();
                Assert.Equal(new[] { "2", "1", "1", "0" }, Totals(c, 70));
                // Field 207 is written on the matched asset 82, showing that the laptop row
                // updated it.
                Assert.Equal("Assets from files", Value(c, 82, 207)); // the laptop was updated, the printer added
                Assert.Equal("42", Value(c, 82, 206)); // the rule does not allow updating the Source Type
                Assert.Equal(2, Count(c, 2));
            }
        }

        [Fact]
        public void ImportSavesTheCallersFieldsOnTheRule()
        {
            using (var c = new Census(Before))
            {
                var s = Open(c);
                // Drives ImportProcess directly with a one-column table and the rule's own fields
                // to save.
                var rule = new ImportRule(s, 70);
                var table = new DataTable();
                table.Columns.Add("Serial");
                table.Rows.Add("SN-9");
                FieldValueCollection fields = rule.DtsRecord.FieldValuesToSave();
                // Source_Filter_1 is set on the caller's collection; the rule record stores it as
                // field 562.
                fields.Add(ConfigurationItem.DtsFields.Source_Filter_1, "kept");
                new ImportProcess<DataRow, AssetBase, DataTable>(s.Projects.Get(VNProject.ProjTemplate.Assets), rule, false).Import(table, ref table, new ExcelAssetsDataConverter(s, rule), "", fields);
                Assert.Equal("kept", Value(c, 70, 562));
            }
        }

        [Fact]
        public void UnmappedColumnsReachTheFieldOfTheirCaption()
        {
            using (var c = new Census(Before))
            {
                // Asset Tag and notes have no mapping on rule 70 but match field captions
                // regardless of case, so they land in 204 and 216. Colour matches no caption and
                // is dropped.
                Put(c, 70, "a.xlsx", "Serial,Type,Asset Tag,notes,Colour", "SN-1,Laptop,T-1,dented,red");
                new ExcelImporter(Open(c)).ImportAssets();
                Assert.Equal(new[] { "T-1", "dented" }, new[] { 204, 216 }.Select(f => Value(c, 82, f)));
                Assert.Equal(0L, c.Scalar("SELECT COUNT(*) FROM tblFieldValues WHERE sValue = 'red'"));
            }
        }

        [Fact]
        public void ANewLocationIsCreatedAndAKnownOneFoundInAnyCase()
        {
            using (var c = new Census(Before))
            {
                // "oslo " with a trailing space finds location 81, and the two Bergen rows share
                // one new location, so project 4 ends with 2 records.
                Put(c, 70, "a.csv", "Serial,Type,Place", "SN-1,Laptop,oslo ", "SN-2,Laptop,Bergen", "SN-3,Laptop,Bergen");
                new ExcelImporter(Open(c)).ImportAssets();
                Assert.Equal(2, Count(c, 4));
                long bergen = (long)c.Scalar("SELECT nRecordID FROM tblFieldValues WHERE nFieldID = 401 AND sValue = 'Bergen'");
                Assert.Equal(new[] { "81", bergen.ToString(), bergen.ToString() }, new[] { "SN-1", "SN-2", "SN-3" }.Select(s => Value(c, (int)Asset(c, s), 215)));
            }
        }
    }
}
