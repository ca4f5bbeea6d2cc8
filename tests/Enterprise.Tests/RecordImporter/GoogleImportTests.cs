/*
 * Tests the Google device import against rule record 60 of a seeded census database, using a
 * tenant file of generated Chrome OS devices. Setup writes the tenant JSON into the census folder,
 * opens a session on the census database file and returns a DirectoryService that reads that file.
 * Each test then runs GoogleAssetImporter or GoogleConnector and reads the results straight from
 * tblRecords and tblFieldValues. Devices cycle through three OUs, so of 250 devices 84 land in
 * /Students/Grade5, 83 in /Staff and 83 in /Library.
 */
using System;
using System.IO;
using System.Linq;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using RecordImporter;
using Xunit;

namespace Enterprise.Tests.RecordImporter
{
    /// <summary>Rule 60 of the seed (rule OUs /Students and /Staff, field set 2) over a made-up tenant.</summary>
    public class GoogleImportTests
    {
        /// <summary>
        /// Device i gets OUs[i % 3]. Only the first two fall under the rule's OUs, so the /Library
        /// devices are there for the import to leave out.
        /// </summary>
        static readonly string[] OUs = { "/Students/Grade5", "/Staff", "/Library" };

        /// <summary>n devices SN0000… in turn over the OUs; a fresh census with the extra SQL.</summary>
        static (Census, MqCensusSessionCore, DirectoryService) Setup(int n, params string[] sql)
        {
            // The census is disposable and each test wraps it in using. The extra SQL runs against
            // it, which later tests use to add records 900-902 or change rule fields before
            // importing.
            var census = new Census(sql);
            var tenant = new Tenant { Customer = new Customer { Id = "C0sample" } };
            for (int i = 0; i < n; i++)
                tenant.Chromeosdevices.Add(new ChromeOsDevice { DeviceId = "dev" + i, SerialNumber = "SN" + i.ToString("D4"), OrgUnitPath = OUs[i % 3], Model = "M" + i });
            string file = Path.Combine(census.Folder, "tenant.json");
            tenant.Save(file);
            var session = new MqCensusSessionCore();
            // The session opens on the same database file that the helpers below query, so
            // importer writes are visible to them.
            session.OpenTrustedSession("service", census.DbFile, "");
            return (census, session, new DirectoryService { TenantFile = file });
        }

        /// <summary>
        /// Reads a field of rule record 60, where the import leaves its counters and messages.
        /// </summary>
        static string Rule(Census c, int field) => (string)c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 60 AND nFieldID = @p0", field);
        static long Assets(Census c) => (long)c.Scalar("SELECT COUNT(*) FROM tblRecords WHERE nProjectID = 2");
        /// <summary>
        /// Finds the asset whose field 205 equals the device id and returns another of its fields,
        /// or null when no asset has that id or the field is unset.
        /// </summary>
        static string AssetValue(Census c, string deviceId, int field) => (string)c.Scalar(
            "SELECT v.sValue FROM tblFieldValues v JOIN tblFieldValues e ON e.nRecordID = v.nRecordID AND e.nFieldID = 205 AND e.sValue = @p0 WHERE v.nFieldID = @p1", deviceId, field);
        /// <summary>
        /// Each call builds its own importer and ImportRule for record 60, so a second call in a
        /// test runs as a separate import.
        /// </summary>
        static void Import(MqCensusSessionCore s, DirectoryService d) => new GoogleAssetImporter(d, s, new ImportRule(s, 60)).Import();

        [Fact]
        public void ImportBringsTheRuleOUsDevicesAndRecordsTheCounters()
        {
            var (c, s, d) = Setup(250);
            using (c)
            {
                Import(s, d);
                // 84 /Students/Grade5 devices plus 83 /Staff devices make 167 of the 250.
                Assert.Equal(167, Assets(c)); // /Library devices are not the rule's
                Assert.Equal("/Staff", AssetValue(c, "dev1", 212));
                Assert.Equal("M1", AssetValue(c, "dev1", 213)); // mapped field
                // dev2 falls on OUs[2] = /Library, so no asset has its id.
                Assert.Null(AssetValue(c, "dev2", 212));
                // After the first run, field 579 reads all 250 devices and 581 the 167 created,
                // while 571 stays empty.
                Assert.Equal(new[] { "250", "167", "" }, new[] { Rule(c, 579), Rule(c, 581), Rule(c, 571) });
                // A second run over the same tenant matches every asset: 580 reads 167, 581 drops
                // to 0 and the asset count is unchanged.
                Import(s, d);
                Assert.Equal(new[] { "167", "0" }, new[] { Rule(c, 580), Rule(c, 581) });
                Assert.Equal(167, Assets(c));
            }
        }

        [Fact]
        public void CountDevicesLogsEachRuleOU()
        {
            var (c, s, d) = Setup(250);
            using (c)
            {
                new GoogleConnector().CountDevices(new ImportRule(s, 60), d);
                // Grade5 devices count toward /Students (84 of 250) against 83 for /Staff, and the
                // message goes to rule field 573.
                Assert.Contains("/Students is: 84", Rule(c, 573));
                Assert.Contains("/Staff is: 83", Rule(c, 573));
            }
        }

        [Fact]
        public void MatchesByExternalIdThenSerialWithinTheAssetType()
        {
            // Record 900 has dev0's id with another serial, 901 SN0001 without id, 902 SN0004 of another type.
            var (c, s, d) = Setup(6, "INSERT INTO tblRecords VALUES (900, 2), (901, 2), (902, 2);",
                "INSERT INTO tblFieldValues VALUES (900, 205, 'dev0'), (900, 203, 'OLD'), (900, 202, '1'), (901, 203, 'SN0001'), (901, 202, '1'), (902, 203, 'SN0004'), (902, 202, '7');");
            using (c)
            {
                // Of six devices, dev0, dev1, dev3 and dev4 are under the rule's OUs. dev0 finds
                // 900 by id, so OLD becomes SN0000. dev1 has no id match, finds 901 by serial and
                // takes the id. dev4's serial matches 902, but 902's field 202 is 7 rather than 1,
                // so dev4 becomes a new asset.
                Import(s, d);
                Assert.Equal("SN0000", c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 900 AND nFieldID = 203"));
                Assert.Equal("dev1", c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 901 AND nFieldID = 205"));
                Assert.Null(c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 902 AND nFieldID = 205"));
                Assert.Equal(5L, Assets(c)); // dev3 added, dev4 added beside 902
            }
        }

        [Theory]
        [InlineData("2", 1, "M0")]   // no new items: dev1 not added, dev0 updated
        [InlineData("3", 2, "OLD")]  // no updates: dev1 added, dev0 kept
        public void ImportNewItemsBlocksCreateOrUpdate(string importNewItems, long assets, string model)
        {
            // dev0 already has asset 900 with model OLD in field 213, and dev1 has none.
            var (c, s, d) = Setup(2, "INSERT INTO tblRecords VALUES (900, 2); INSERT INTO tblFieldValues VALUES (900, 205, 'dev0'), (900, 202, '1'), (900, 213, 'OLD');");
            using (c)
            {
                // Field 565 of rule 60 holds the import-new-items setting that the InlineData rows
                // vary.
                c.Scalar("UPDATE tblFieldValues SET sValue = @p0 WHERE nRecordID = 60 AND nFieldID = 565", importNewItems);
                Import(s, d);
                Assert.Equal(assets, Assets(c));
                Assert.Equal(model, AssetValue(c, "dev0", 213));
            }
        }

        [Fact]
        public void MaxToProcessStopsAtTheLimitAndTheNextRunSkipsDonePages()
        {
            // Field 564 set to 150 caps the run, and 579 then reads 150 instead of 250.
            var (c, s, d) = Setup(250, "UPDATE tblFieldValues SET sValue = '150' WHERE nRecordID = 60 AND nFieldID = 564;");
            using (c)
            {
                Import(s, d);
                // A capped run leaves a serial in 571, whereas a finished run leaves it empty.
                Assert.Equal(new[] { "150", "SN0148" }, new[] { Rule(c, 579), Rule(c, 571) });
                // dev151 is a /Staff device past the limit, so it has no asset.
                Assert.Null(AssetValue(c, "dev151", 203));
                // Lifting the limit and deleting the assets of dev0 and dev120 shows which devices
                // the next run revisits.
                c.Scalar("UPDATE tblFieldValues SET sValue = '0' WHERE nRecordID = 60 AND nFieldID = 564");
                c.Scalar("DELETE FROM tblFieldValues WHERE nRecordID IN (SELECT nRecordID FROM tblFieldValues WHERE nFieldID = 205 AND sValue IN ('dev0', 'dev120'))");
                Import(s, d);
                Assert.Null(AssetValue(c, "dev0", 203)); // page 1 skipped
                Assert.Equal("SN0120", AssetValue(c, "dev120", 203)); // page 2 imported again
                // The finished run clears 571 again.
                Assert.Equal(new[] { "150", "" }, new[] { Rule(c, 579), Rule(c, 571) });
            }
        }
    }
}
