/*
 * Tests AssetConverter's file import for Chrome OS devices. A persisted ADO rowset XML file sits
 * in a ChromeOsDevices folder under the path named by MQ_EXTERNAL_IMPORTS. Its rows update the
 * notes field (216) of assets matched by external id (205). Run writes the file, points the
 * variable at the folder above it, runs the import on a fresh session and returns the files still
 * left there.
 */
using System;
using System.IO;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using RecordImporter;
using Xunit;

namespace Enterprise.Tests.RecordImporter
{
    public class ImportFromFileTests
    {
        /// <summary>
        /// There are four rows: dev1 with a percent-encoded note, devX with no asset, dev2 with a
        /// whitespace note, and dev3.
        /// </summary>
        const string Xml = "<xml xmlns:s='uuid:BDC6E3F0-6DA3-11d1-A2A3-00C04FB6A5F4' xmlns:rs='urn:schemas-microsoft-com:rowset' xmlns:z='#RowsetSchema'>"
            + "<s:Schema id='RowsetSchema'><s:ElementType name='row'><s:AttributeType name='ExternalID'/><s:AttributeType name='Notes'/></s:ElementType></s:Schema>"
            + "<rs:data><z:row ExternalID='dev1' Notes='Screen%20cracked'/><z:row ExternalID='devX' Notes='x'/><z:row ExternalID='dev2' Notes=' '/><z:row ExternalID='dev3' Notes='c'/></rs:data></xml>";

        /// <summary>Assets 901-903 with external ids dev1-dev3 and the note "old"; the file in ChromeOsDevices.</summary>
        static string Run(Census c, int maxPerFile)
        {
            string folder = Path.Combine(c.Folder, "imports", "ChromeOsDevices");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.xml"), Xml);
            // The variable holds the imports folder, not ChromeOsDevices itself, and stays set for
            // the rest of the process.
            Environment.SetEnvironmentVariable("MQ_EXTERNAL_IMPORTS", Path.GetDirectoryName(folder));
            var s = new MqCensusSessionCore();
            s.OpenTrustedSession("service", c.DbFile, "");
            AssetConverter<ChromeOsDevice, ChromeOsDevices>.ImportFromFile(s, 0, maxPerFile);
            // An empty result means the import removed a.xml.
            return string.Join(",", Directory.GetFiles(folder));
        }

        const string Seed = "INSERT INTO tblRecords VALUES (901, 2), (902, 2), (903, 2); INSERT INTO tblFieldValues VALUES "
            + "(901, 205, 'dev1'), (902, 205, 'dev2'), (903, 205, 'dev3'), (901, 216, 'old'), (902, 216, 'old'), (903, 216, 'old');";

        static object Note(Census c, int id) => c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = @p0 AND nFieldID = 216", id);

        [Fact]
        public void UpdatesMatchingAssetsAndDeletesTheFile()
        {
            using (var c = new Census(Seed))
            {
                // With maxPerFile 0, every row is processed.
                Assert.Equal("", Run(c, 0));
                // %20 decodes to a space, and dev2's blank note leaves old in place.
                Assert.Equal(new object[] { "Screen cracked", "old", "c" }, new[] { Note(c, 901), Note(c, 902), Note(c, 903) });
                // devX matches no asset, and none is created for it.
                Assert.Equal(3L, c.Scalar("SELECT COUNT(*) FROM tblRecords WHERE nProjectID = 2"));
            }
        }

        [Fact]
        public void PerFileLimitCountsUpdatedAssets()
        {
            using (var c = new Census(Seed))
            {
                // With a limit of 2, dev3's row lies past the limit: 901 updates while 903 keeps
                // old.
                Run(c, 2);
                Assert.Equal(new object[] { "Screen cracked", "old" }, new[] { Note(c, 901), Note(c, 903) });
            }
        }
    }
}
