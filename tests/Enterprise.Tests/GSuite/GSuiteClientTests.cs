/*
 * Workspace builds a census with optional extra SQL and writes a made-up Google Workspace tenant
 * to the file GOOGLE_TENANT_FILE names. The tenant has one customer and domain, three OUs, one
 * group, three Chromebooks and a chosen number of users. Workspace then stores a Google token for
 * integration 60 under GSUITE_DATA_STORE, opens a trusted session and builds a GSuiteClient on it.
 * Each test calls client methods, then reads the census through SQLite and the tenant by reloading
 * the file, so changes pushed to Google show up there. Dispose closes the session, clears the
 * static Google flow metadata list and deletes the census folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Auth.OAuth2.Responses;
using GSuiteAPI;
using MqCenCore;
using ServiceCensusCore.GSuiteSettings;
using ServiceCensusCore.RequestResponseEntities;
using Xunit;

namespace Enterprise.Tests.GSuite
{
    /// <summary>Rule 60 of the seed, the Google Workspace integration of tenant C0sample (rule OUs
    /// /Students and /Staff), over a made-up tenant file, with a stored Google token.</summary>
    public sealed class Workspace : IDisposable
    {
        public Census Census { get; }
        public string TenantFile { get; }
        public MqCensusSessionCore Session { get; } = new MqCensusSessionCore();
        public GSuiteClient Client { get; }

        /// <summary>
        /// users sets how many directory users the tenant has; sql runs on the census after the
        /// schema and seed.
        /// </summary>
        public Workspace(int users = 3, params string[] sql)
        {
            Census = new Census(sql);
            var t = new Tenant
            {
                Customer = new Customer { Id = "C0sample", CustomerDomain = "sample.example", PostalAddress = new CustomerPostalAddress { OrganizationName = "Sample Schools", CountryCode = "US" } },
                Domains = { new Domains { DomainName = "sample.example" } },
                Orgunits = { new OrgUnit { OrgUnitPath = "/Staff", ParentOrgUnitPath = "/" }, new OrgUnit { OrgUnitPath = "/Students", ParentOrgUnitPath = "/" },
                    new OrgUnit { OrgUnitPath = "/Students/Grade 5", ParentOrgUnitPath = "/Students" } },
                Groups = { new Group { Name = "Teachers", Email = "teachers@sample.example", Members = new[] { "u1" } } },
            };
            // dev0 sits in /Staff and dev1 in /Students, the first two OUs; dev2 is in /Library,
            // which is not an OU of the tenant.
            for (int i = 0; i < 3; i++)
                t.Chromeosdevices.Add(new ChromeOsDevice { DeviceId = "dev" + i, SerialNumber = "SN" + i, OrgUnitPath = i == 2 ? "/Library" : t.Orgunits[i].OrgUnitPath, Model = "M" + i });
            // User i gets the id u followed by i and a three-digit given name, so user 7 is G007;
            // all users are in /Staff.
            for (int i = 0; i < users; i++)
                t.Users.Add(new User { Id = "u" + i, PrimaryEmail = "user" + i + "@sample.example", Name = new UserName { GivenName = "G" + i.ToString("D3") }, OrgUnitPath = "/Staff" });
            TenantFile = Path.Combine(Census.Folder, "tenant.json");
            t.Save(TenantFile);
            Environment.SetEnvironmentVariable("GOOGLE_TENANT_FILE", TenantFile);
            Environment.SetEnvironmentVariable("GSUITE_DATA_STORE", Path.Combine(Census.Folder, "tokens"));
            // Stores an access and refresh token for integration 60 under the dispatcher's user
            // key, issued now and valid for an hour; Wait blocks until the async store finishes.
            new GSuiteDataStore(60).StoreAsync(GoogleSessionDispatcher.USER_KEY, new TokenResponse { AccessToken = "a", RefreshToken = "r", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow }).Wait();
            Session.OpenTrustedSession("service", Census.DbFile, "");
            Client = new GSuiteClient(Session);
        }

        public ImportRule Rule => ImportRuleCollection.Get(60, Session);
        /// <summary>
        /// Parses the file on each read, so it shows what the client has written back; a test that
        /// changes the tenant has to Save it for the client to see the change.
        /// </summary>
        public Tenant Tenant => Tenant.Load(TenantFile);
        /// <summary>
        /// Single throws unless exactly one device has the id.
        /// </summary>
        public ChromeOsDevice Device(string id) => Tenant.Chromeosdevices.Single(d => d.DeviceId == id);
        /// <summary>
        /// Callers pass the table and WHERE clause; the COUNT prefix is added here.
        /// </summary>
        public long Count(string sql, params object[] args) => (long)Census.Scalar("SELECT COUNT(*) FROM " + sql, args);
        public long Assets => Count("tblRecords WHERE nProjectID = 2");
        /// <summary>
        /// Counts values of field 306 that start with u, which the users' ids do and a tenant id
        /// such as C0sample does not.
        /// </summary>
        public long Accounts => Count("tblFieldValues WHERE nFieldID = 306 AND sValue LIKE 'u%'");
        public string Value(int record, int field) => (string)Census.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = @p0 AND nFieldID = @p1", record, field);
        /// <summary>
        /// Convert.ToInt32 turns a missing row's null into 0.
        /// </summary>
        public int AssetOf(string deviceId) => Convert.ToInt32(Census.Scalar("SELECT nRecordID FROM tblFieldValues WHERE nFieldID = 205 AND sValue = @p0", deviceId));

        /// <summary>
        /// A bare controller whose request carries the given URL, for client methods that need an
        /// MVC context, such as building a redirect back to this host.
        /// </summary>
        public static Controller Controller(string url)
        {
            var c = new Mvc();
            c.ControllerContext = new ControllerContext(new HttpContextWrapper(new HttpContext(new HttpRequest("", url, ""), new HttpResponse(TextWriter.Null))), new RouteData(), c);
            return c;
        }

        /// <summary>
        /// Controller is abstract; this empty subclass can be instantiated.
        /// </summary>
        class Mvc : Controller { }

        public void Dispose()
        {
            Session.CloseSession();
            // The list is static and would otherwise carry Google flow metadata into the next
            // test.
            AuthResources.GoogleAppFlowMetadataList.Clear();
            Census.Dispose();
        }
    }

    public class GSuiteClientTests
    {
        [Fact]
        public void SyncDevicesImportsTheRuleOUsChromebooksWithTheOrganizationItLinksFirst()
        {
            using (var w = new Workspace(3, "DELETE FROM tblFieldValues WHERE nRecordID = 60 AND nFieldID = 569"))
            {
                w.Client.SyncDevices(w.Rule);
                Assert.Equal(2, w.Assets); // dev2 is in /Library, not one of the rule's OUs
                // dev1's asset gets the OU /Students in field 212 and organization 300 in field
                // 211.
                Assert.Equal(new[] { "/Students", "300" }, new[] { w.Value(w.AssetOf("dev1"), 212), w.Value(w.AssetOf("dev1"), 211) });
            }
        }

        [Fact]
        public void SyncDeviceImportsOnlyItsSerialAndReloadsABlankOne()
        {
            using (var w = new Workspace())
            {
                ImportRule rule = w.Rule;
                // Matching by serial SN1 brings in only dev1.
                w.Client.SyncDevice(new AssetBase(null) { SerialNumber = "SN1" }, rule);
                Assert.Equal(1, w.Assets);
                Assert.Equal("", rule.Source_Filter_2);
                Tenant t = w.Tenant;
                t.Chromeosdevices[1].Model = "M1b";
                t.Save(w.TenantFile);
                // A blank serial with the asset's ID makes the client reload dev1 from the tenant,
                // picking up the model changed to M1b without adding an asset.
                w.Client.SyncDevice(new AssetBase(null) { ID = w.AssetOf("dev1"), SerialNumber = " " }, rule);
                Assert.Equal("M1b", w.Value(w.AssetOf("dev1"), 213));
                Assert.Equal(1, w.Assets);
            }
        }

        [Fact]
        public void SyncOUsRefreshesTheListOnlyWhenItIsOld()
        {
            using (var w = new Workspace())
            {
                w.Client.SyncOUs(w.Rule);
                Assert.Equal(3, w.Count("tblChoiceValues WHERE nFieldID = 212"));
                Tenant t = w.Tenant;
                t.Orgunits.Add(new OrgUnit { OrgUnitPath = "/Lost", ParentOrgUnitPath = "/" });
                t.Save(w.TenantFile);
                // ExecuteScalar runs an UPDATE too. Stamping every OU choice as 23 days old is not
                // old enough to refresh, so /Lost stays out.
                w.Census.Scalar("UPDATE tblChoiceValues SET dtImported = @p0", DateTime.Now.AddDays(-23).ToString("yyyy-MM-dd HH:mm:ss"));
                w.Client.SyncOUs(w.Rule);
                Assert.Equal(3, w.Count("tblChoiceValues WHERE nFieldID = 212"));
                // At 24 days the list is refreshed, and all four OUs, /Lost included, now carry an
                // import time later than yesterday.
                w.Census.Scalar("UPDATE tblChoiceValues SET dtImported = @p0", DateTime.Now.AddDays(-24).ToString("yyyy-MM-dd HH:mm:ss"));
                w.Client.SyncOUs(w.Rule);
                Assert.Equal(4, w.Count("tblChoiceValues WHERE nFieldID = 212 AND dtImported > @p0", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")));
            }
        }

        [Fact]
        public void UpdateOUMovesTheDeviceButNotToAnUnknownOU()
        {
            using (var w = new Workspace())
            {
                // A known OU moves dev0. An unknown one returns false and leaves the device where
                // the first call put it.
                Assert.True(w.Client.UpdateOU("dev0", "/Students/Grade 5", w.Rule));
                Assert.False(w.Client.UpdateOU("dev0", "/Nowhere", w.Rule));
                Assert.Equal("/Students/Grade 5", w.Device("dev0").OrgUnitPath);
            }
        }

        [Fact]
        public void UpdateDevicesInGooglePushesTheCensusOU()
        {
            using (var w = new Workspace())
            {
                w.Client.SyncDevices(w.Rule);
                // Changes dev0's OU in the census only; UpdateDevicesInGoogle then carries it to
                // the tenant, while dev1 keeps /Students.
                w.Census.Scalar("UPDATE tblFieldValues SET sValue = '/Students/Grade 5' WHERE nFieldID = 212 AND nRecordID = @p0", w.AssetOf("dev0"));
                w.Client.UpdateDevicesInGoogle(w.Rule);
                Assert.Equal("/Students/Grade 5", w.Device("dev0").OrgUnitPath);
                Assert.Equal("/Students", w.Device("dev1").OrgUnitPath);
            }
        }

        [Fact]
        public void UpdateDeviceSendsTheEditsOfAnAssetFromGoogleOnly()
        {
            // No users; record 900 is an asset with field 210 set to 60.
            using (var w = new Workspace(0, "INSERT INTO tblRecords (nID, nProjectID) VALUES (900, 2)", "INSERT INTO tblFieldValues VALUES (900, 210, '60')"))
            {
                w.Client.SyncDevices(w.Rule);
                // An asset imported from Google sends its asset tag and notes to the device, and
                // the call returns true.
                Assert.True(w.Client.UpdateDevice(new AssetRequest { ID = w.AssetOf("dev0"), ExternalID = "dev0", AssetTag = "T-7", Notes = "cracked" }));
                Assert.Equal(new[] { "T-7", "cracked" }, new[] { w.Device("dev0").AnnotatedAssetId, w.Device("dev0").Notes });
                Assert.False(w.Client.UpdateDevice(new AssetRequest { ID = 900, ExternalID = "dev1", Notes = "x" })); // not from an outside source
                Assert.False(w.Client.UpdateDevice(new AssetRequest { ID = 5000, ExternalID = "dev1", Notes = "x" })); // no such asset
                Assert.Null(w.Device("dev1").Notes);
            }
        }

        [Fact]
        public void SyncUsersWritesAccountsUnlessTheRuleSaysNo()
        {
            // u1 is a member of Teachers and sits in /Staff, so both group maps apply and field
            // 309 gets Faculty;Staff.
            using (var w = new Workspace(3, "INSERT INTO tblGroupMap_ImpRule VALUES (60, 'Teachers', 'Faculty'), (60, '/Staff', 'Staff')"))
            {
                w.Client.SyncUsers(w.Rule);
                Assert.Equal(3, w.Accounts);
                int u1 = Convert.ToInt32(w.Census.Scalar("SELECT nRecordID FROM tblFieldValues WHERE nFieldID = 306 AND sValue = 'u1'"));
                Assert.Equal(new[] { "user1@sample.example", "Faculty;Staff", "300" }, new[] { w.Value(u1, 301), w.Value(u1, 309), w.Value(u1, 307) });
            }
            // Setting rule 60's field 624 to 0 stops user sync from writing any account.
            using (var w = new Workspace(3, "UPDATE tblFieldValues SET sValue = '0' WHERE nRecordID = 60 AND nFieldID = 624"))
            {
                w.Client.SyncUsers(w.Rule);
                Assert.Equal(0, w.Accounts);
            }
        }

        [Fact]
        public void SyncUsersStopsAtMaximumItemsAfterThePage()
        {
            // 250 users with rule field 625 at 50: the limit is only checked once the current page
            // is written, which here leaves 100 accounts.
            using (var w = new Workspace(250, "UPDATE tblFieldValues SET sValue = '50' WHERE nRecordID = 60 AND nFieldID = 625"))
            {
                w.Client.SyncUsers(w.Rule);
                Assert.Equal(100, w.Accounts);
            }
        }

        [Fact]
        public void ExecuteForIntegrationsRunsTheMethodWithEachIntegration()
        {
            // Adds integration 61, on another tenant id and with no stored token.
            using (var w = new Workspace(3, "INSERT INTO tblRecords (nID, nProjectID) VALUES (61, 5)",
                "INSERT INTO tblFieldValues VALUES (61, 561, 'C0other'), (61, 620, '3'), (61, 621, '7'), (61, 624, '1')"))
            {
                Assert.Equal(new[] { 60, 61 }, GSuiteClient.GetIntegrationIDs(w.Session));
                // The action runs once per integration id, and only integration 60's run writes
                // accounts.
                GSuiteClient.ExecuteForIntegrations(w.Session, c => c.SyncUsers(null));
                Assert.Equal(3, w.Accounts); // 61 holds no Google credentials
            }
        }

        [Fact]
        public void ConfigureAuthenticationSetsTheClientIDAndABadTokenSignsNobodyIn()
        {
            using (var w = new Workspace(0, "INSERT INTO tblSettings VALUES ('EnableSingleSignOnViaGoogle', 'Y')"))
            {
                // With Google sign-on enabled in tblSettings, the client ID is put into
                // GlobalVariables.
                w.Client.ConfigureAuthentication();
                Assert.Equal("sample-client.apps.googleusercontent.com", GlobalVariables.Get(GSuiteClient.GLOBAL_GOOGLE_CLIENTID));
                // A request whose credential parameter is not a valid Google token yields logon
                // info with no user name.
                Assert.Null(GSuiteClient.GetLogonInfo(new HttpRequestWrapper(new HttpRequest("", "https://census.example/", "credential=abc"))).UserName);
            }
        }

        [Fact]
        public void OpenSessionNeedsStoredCredentialsElseStartsGoogleSignIn()
        {
            using (var w = new Workspace())
            {
                // The sync runs first so that dev0 has an asset to open.
                w.Client.SyncDevices(w.Rule);
                Controller controller = Workspace.Controller("https://census.example/assets/1");
                Assert.True(w.Client.OpenSession(w.AssetOf("dev0"), out ImportRule rule, out Asset asset, controller).Result);
                Assert.Equal(60, rule.ID);
                // After Reset(60), a fresh client's OpenSession fails and returns a Google
                // authorization URL. Its redirect_uri is the request's host plus
                // /connect/GSuite/AuthCallback.
                w.Client.Reset(60);
                var response = new GSuiteClient(w.Session).OpenSession(w.AssetOf("dev0"), out rule, out asset, controller);
                Assert.False(response.Result);
                Assert.StartsWith("https://accounts.google.com/o/oauth2/v2/auth?", response.Redirect);
                Assert.Contains("redirect_uri=https%3A%2F%2Fcensus.example%2Fconnect%2FGSuite%2FAuthCallback", response.Redirect);
                // Asset 999 leads to the NotEnabled page instead.
                Assert.Equal("/connect/GSuite/NotEnabled.htm", w.Client.OpenSession(999, out rule, out asset, controller).Redirect);
            }
        }

        /// <summary>Integration 60's tenant refuses it; integration 80 (all OUs) moves the devices of
        /// query 95 whose census OU changed, but not to a blank OU, which Google's client refuses.</summary>
        [Fact]
        public void ExecutePendingActionsMovesEachIntegrationsDevicesOfQuery95()
        {
            // Rule 60's tenant id becomes C0gone; integration 80 works on C0sample, and query 95
            // selects assets whose field 206 is 42.
            using (var w = new Workspace(0, "INSERT INTO tblRecords (nID, nProjectID) VALUES (80, 5)", "UPDATE tblFieldValues SET sValue = 'C0gone' WHERE nRecordID = 60 AND nFieldID = 561",
                "INSERT INTO tblFieldValues VALUES (80, 561, 'C0sample'), (80, 566, '42'), (80, 620, '3'), (80, 621, '7')", "INSERT INTO tblQueryConditions VALUES (95, 206, '42', 2)"))
            {
                // Integration 80 gets its own token, and its sync imports all three devices.
                new GSuiteDataStore(80).StoreAsync(GoogleSessionDispatcher.USER_KEY, new TokenResponse { AccessToken = "b", RefreshToken = "s", ExpiresInSeconds = 3600, IssuedUtc = DateTime.UtcNow }).Wait();
                w.Client.SyncDevices(ImportRuleCollection.Get(80, w.Session));
                // Census OUs are set as follows: dev0 to Grade 5, dev1 to blank and dev2 to
                // /Staff.
                w.Census.Scalar("UPDATE tblFieldValues SET sValue = CASE nRecordID WHEN @p0 THEN '/Students/Grade 5' WHEN @p1 THEN '' ELSE '/Staff' END WHERE nFieldID = 212", w.AssetOf("dev0"), w.AssetOf("dev1"));
                // Setting field 206 takes dev2 out of query 95, so its OU change is not pushed.
                w.Census.Scalar("UPDATE tblFieldValues SET sValue = 'manual' WHERE nFieldID = 206 AND nRecordID = @p0", w.AssetOf("dev2"));
                // The run reports false, yet dev0 is moved; dev1 stays in /Students because its OU
                // is blank, and dev2 stays in /Library.
                Assert.False(w.Client.ExecutePendingActions(Workspace.Controller("https://census.example/assets")));
                Assert.Equal(new[] { "/Students/Grade 5", "/Students", "/Library" }, new[] { w.Device("dev0").OrgUnitPath, w.Device("dev1").OrgUnitPath, w.Device("dev2").OrgUnitPath });
            }
        }

        /// <summary>The tenant's organization when its directory service is built: by tenant id,
        /// else by the domain's mail (and stamped with the tenant), else created from Google's customer.</summary>
        [Theory]
        [InlineData("INSERT INTO tblRecords (nID, nProjectID) VALUES (310, 3); INSERT INTO tblFieldValues VALUES (310, 306, 'C0sample'), (310, 308, '5')", 310)]
        [InlineData("SELECT 1", 300)] // the seed's organization 300 is info@sample.example
        [InlineData("UPDATE tblFieldValues SET sValue = 'info@other.example' WHERE nRecordID = 300 AND nFieldID = 302", 0)]
        public void TheOrganizationIsFoundByTenantByDomainMailOrCreated(string sql, int expected)
        {
            // Record 320 is a location named United States, which a newly created organization is
            // linked to through field 310.
            using (var w = new Workspace(0, sql, "INSERT INTO tblRecords (nID, nProjectID) VALUES (320, 4); INSERT INTO tblFieldValues VALUES (320, 401, 'United States')"))
            {
                // Building the dispatcher's service for the rule is what resolves the
                // organization, so the organization is read afterwards.
                Assert.NotNull(w.Client.SessionDispatcher.Get(w.Rule));
                int org = w.Rule.Organization.ID;
                if (expected > 0) Assert.Equal(expected, org);
                else Assert.Equal(new[] { "Sample Schools", "info@sample.example", "320" }, new[] { w.Value(org, 305), w.Value(org, 302), w.Value(org, 310) });
                // However it was found, the organization carries the tenant id in field 306.
                Assert.Equal("C0sample", w.Value(org, 306));
            }
        }

        /// <summary>The Drive is the folder that GOOGLE_DRIVE_FOLDER names: a file uploaded to its top and
        /// one into its folder "reports" are stored under new ids and listed; one into an unknown folder
        /// is logged and not stored.</summary>
        [Fact]
        public void UploadFileStoresTheBytesUnderANewIdAndDownloadFilesListsThem()
        {
            using (var w = new Workspace(0))
            {
                string drive = Path.Combine(w.Census.Folder, "drive"), a = Path.Combine(w.Census.Folder, "a.txt"), b = Path.Combine(w.Census.Folder, "b.csv");
                Environment.SetEnvironmentVariable("GOOGLE_DRIVE_FOLDER", drive);
                File.WriteAllText(a, "first");
                File.WriteAllText(b, "second");
                var log = new StringWriter();
                // UploadFile writes from other threads, so Console.Error is swapped for a
                // synchronized writer; the old writer is kept so it can be restored.
                TextWriter sync = TextWriter.Synchronized(log), stderr = Console.Error;
                Console.SetError(sync);
                try
                {
                    // Called before any upload, so the log gets the empty-listing line.
                    w.Client.DownloadFiles(w.Rule);
                    // The reports folder exists and nope does not, so the third upload fails.
                    Directory.CreateDirectory(Path.Combine(drive, "reports"));
                    w.Client.UploadFile(w.Rule, a, "");
                    w.Client.UploadFile(w.Rule, b, "reports");
                    w.Client.UploadFile(w.Rule, b, "nope");
                    // UploadFile is async void: each call ends with its "Uploaded file.Id" line.
                    Assert.True(SpinWait.SpinUntil(() => { lock (sync) return log.ToString().Split(new[] { "Uploaded file.Id" }, StringSplitOptions.None).Length == 4; }, 15000));
                    w.Client.DownloadFiles(w.Rule);
                }
                finally { Console.SetError(stderr); }
                // Only two files are stored; the upload to nope left nothing behind.
                Assert.Equal(2, Directory.GetFiles(drive, "*", SearchOption.AllDirectories).Length);
                string top = Directory.GetFiles(drive).Single(), inFolder = Directory.GetFiles(Path.Combine(drive, "reports")).Single();
                // The new id is the part of a stored file's name before its first hyphen.
                string idA = Path.GetFileName(top).Split('-')[0], idB = Path.GetFileName(inFolder).Split('-')[0];
                Assert.Equal(new[] { "first", "second" }, new[] { File.ReadAllText(top), File.ReadAllText(inFolder) });
                Assert.Contains("Files:No files found.", log.ToString());
                Assert.Contains("Uploaded file.Id" + idB, log.ToString());
                Assert.Contains("[Error] Uploading file " + b + " to Google folder: nope\nFile not found: nope.", log.ToString());
                // The second listing names each file together with its id.
                Assert.Contains("a.txt " + idA, log.ToString());
                Assert.Contains("b.csv " + idB, log.ToString());
            }
        }
    }
}
