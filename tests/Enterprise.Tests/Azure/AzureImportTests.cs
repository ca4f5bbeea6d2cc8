/*
 * Runs the Graph-based importer for rule 62 against a tenant described by a JSON file that
 * ENTRA_TENANT_FILE points to. Setup makes a fresh census and writes the tenant's permissions,
 * managed devices and directory devices. It then opens a trusted session on the census database
 * and returns the census together with an importer for the Assets project and a connector, both
 * built on the same ImportRule. Each test calls ImportDevices or ImportEntraDevices and then reads
 * the rule's counters and the asset values straight from SQLite.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Graph;
using MqCenCore;
using Newtonsoft.Json;
using RecordImporter;
using Xunit;

namespace Enterprise.Tests.Azure
{
    /// <summary>Rule 62 of the seed (field set 2) over a made-up Entra tenant.</summary>
    public class AzureImportTests
    {
        /// <summary>n Intune devices mdm0… (serial MS0…, mdm3 without one) and n Entra devices obj0…;
        /// a fresh census with the extra SQL.</summary>
        static (Census, AzureAssetImporter, AzureConnector) Setup(int n, bool granted, params string[] sql)
        {
            // The census is created first because its folder holds the tenant file and its
            // database is the one the session opens.
            var census = new Census(sql);
            string file = Path.Combine(census.Folder, "tenant.json");
            // With granted false the permission list is empty, which the refused-access test
            // relies on.
            File.WriteAllText(file, JsonConvert.SerializeObject(new
            {
                permissions = granted ? new[] { "Device.Read.All", "DeviceManagementManagedDevices.Read.All" } : new string[0],
                managedDevices = Enumerable.Range(0, n).Select(i => new { id = "mdm" + i, deviceName = "D" + i, serialNumber = i == 3 ? "" : "MS" + i, model = "M" + i }),
                devices = Enumerable.Range(0, n).Select(i => new { id = "obj" + i, displayName = "E" + i, model = "X" + i })
            }));
            // The variable is process-wide, so it names the latest Setup's file; tests in this
            // assembly run one at a time.
            Environment.SetEnvironmentVariable("ENTRA_TENANT_FILE", file);
            var session = new MqCensusSessionCore();
            session.OpenTrustedSession("service", census.DbFile, "");
            // The importer and the connector share this single ImportRule instance.
            var rule = new ImportRule(session, 62);
            return (census, new AzureAssetImporter(session.Projects.Get(VNProject.ProjTemplate.Assets), rule), new AzureConnector(rule));
        }

        /// <summary>
        /// Reads a field of record 62, the rule itself; ExecuteScalar gives null when the rule has
        /// no value for that field.
        /// </summary>
        static string Rule(Census c, int field) => (string)c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 62 AND nFieldID = @p0", field);
        static long Assets(Census c) => (long)c.Scalar("SELECT COUNT(*) FROM tblRecords WHERE nProjectID = 2");
        /// <summary>
        /// Finds the record whose field 205 holds the given external id and returns that record's
        /// value of the other field, or null when nothing matches.
        /// </summary>
        static string AssetValue(Census c, string externalId, int field) => (string)c.Scalar(
            "SELECT v.sValue FROM tblFieldValues v JOIN tblFieldValues e ON e.nRecordID = v.nRecordID AND e.nFieldID = 205 AND e.sValue = @p0 WHERE v.nFieldID = @p1", externalId, field);

        [Fact]
        public void ImportDevicesBringsEveryIntunePageAndCounts()
        {
            // With 130 devices, the import has to continue past its first page to reach mdm129.
            var (c, importer, connector) = Setup(130, true);
            using (c)
            {
                importer.ImportDevices(connector);
                Assert.Equal(130, Assets(c));
                Assert.Equal(new[] { "130", "130", "0" }, new[] { Rule(c, 579), Rule(c, 581), Rule(c, 582) });
                Assert.Equal("M129", AssetValue(c, "mdm129", 213)); // second page, mapped field
                Assert.Equal("D3", AssetValue(c, "mdm3", 201)); // no serial
                // A second run over the same tenant moves the counters: 580 now reads 130 and 581
                // falls back to 0, so 581 is not cumulative across runs.
                importer.ImportDevices(connector);
                Assert.Equal(new[] { "130", "0" }, new[] { Rule(c, 580), Rule(c, 581) });
            }
        }

        [Fact]
        public void ImportEntraDevicesBringsEntraDevices()
        {
            var (c, importer, connector) = Setup(3, true);
            using (c)
            {
                importer.ImportEntraDevices(connector);
                Assert.Equal(3, Assets(c));
                Assert.Equal(new[] { "E2", "X2", "2" }, new[] { AssetValue(c, "obj2", 201), AssetValue(c, "obj2", 213), AssetValue(c, "obj2", 202) });
            }
        }

        [Fact]
        public void MatchesByExternalIdThenSerialWithinTheAssetType()
        {
            // 900 has obj0's id, 901 MS1 without id, 902 MS2 of another type.
            var (c, importer, connector) = Setup(3, true, "INSERT INTO tblRecords VALUES (900, 2), (901, 2), (902, 2);",
                "INSERT INTO tblFieldValues VALUES (900, 205, 'obj0'), (900, 202, '2'), (901, 203, 'MS1'), (901, 202, '2'), (902, 203, 'MS2'), (902, 202, '1');");
            using (c)
            {
                // The Entra import runs first: obj0 takes over record 900 by its id, and obj1 and
                // obj2 are added. The Intune import then matches mdm1 to 901 by serial MS1 and
                // stamps its id there. mdm2's serial MS2 exists only on 902, whose field 202
                // differs, so mdm2 is added, as is mdm0, which matches nothing.
                importer.ImportEntraDevices(connector);
                importer.ImportDevices(connector);
                Assert.Equal("E0", c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 900 AND nFieldID = 201"));
                Assert.Equal("mdm1", c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 901 AND nFieldID = 205"));
                // Record 902 stays without an external id because its type differs.
                Assert.Null(c.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 902 AND nFieldID = 205"));
                Assert.Equal(7L, Assets(c)); // obj1, obj2, mdm0 and mdm2 (beside 902) added
            }
        }

        [Fact]
        public void RefusedAccessImportsNothingAndKeepsGraphsError()
        {
            var (c, importer, connector) = Setup(3, false);
            using (c)
            {
                importer.ImportDevices(connector);
                importer.ImportEntraDevices(connector);
                // The Graph error is kept on the connector, wrapped, with its 403 status.
                var denied = Assert.IsType<ServiceException>(connector.Exception.InnerException);
                Assert.Equal(HttpStatusCode.Forbidden, denied.StatusCode);
                Assert.Equal(0L, Assets(c));
                // Nothing was counted, so the rule's field 579 was never written.
                Assert.Null(Rule(c, 579));
            }
        }
    }
}
