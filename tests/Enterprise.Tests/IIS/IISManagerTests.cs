/*
 * Exercises IISManager against a temporary folder that holds one applicationHost.config copy per
 * server name, with IIS_CONFIG_ROOT pointing at that folder. The constructor creates the localhost
 * copy and sets the variable before calling Init, and each test starts from that state. Tests
 * queue changes through the Create methods, ReadConfig or ReadVDInfo, and write them with Commit.
 * They check the result either by loading the XML with Host and Pool or through the manager's own
 * query methods. Dispose deletes the whole folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using MqIISUtil;
using Xunit;

namespace Enterprise.Tests.IIS
{
    // One class, so that no two tests set IIS_CONFIG_ROOT at once; each gets a fresh stand-in IIS.
    public class IISManagerTests : IDisposable
    {
        const string Dws = "Default Web Site";
        /// <summary>
        /// A new GUID in "N" format (32 hex digits, no dashes) gives every test instance its own
        /// folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "iis-" + Guid.NewGuid().ToString("N"));
        readonly IISManager iis = new IISManager();

        public IISManagerTests()
        {
            Server("localhost");
            Environment.SetEnvironmentVariable("IIS_CONFIG_ROOT", root);
            iis.Init();
        }

        public void Dispose() { Directory.Delete(root, true); }

        void Server(string name)
        {
            Directory.CreateDirectory(Path.Combine(root, name));
            // Copies the applicationHost.config found in the current directory; the target folder
            // is new, so File.Copy never meets an existing file here.
            File.Copy("applicationHost.config", Path.Combine(root, name, "applicationHost.config"));
        }

        XDocument Host(string server = "localhost") { return XDocument.Load(Path.Combine(root, server, "applicationHost.config")); }

        /// <summary>
        /// Searches every "add" element in the file, whatever its section; Single throws when none
        /// or more than one carries the name.
        /// </summary>
        XElement Pool(string name) { return Host().Descendants("add").Single(a => (string)a.Attribute("name") == name); }

        [Fact]
        public void ReadConfigAndCommitAppliesWhatWriteConfigWrote()
        {
            var cfg = new MqIISConfig();
            cfg.MqApplicationPools.Add(new MqApplicationPool { Name = "P", Instances = 1 });
            cfg.MqVirtualDirectories.Add(new MqVirtualDirectory { Name = "Docs", PhysicalLocation = root + "/docs" });
            cfg.MqApplications.Add(new MqApplication { Name = "A", PhysicalLocation = root + "/a", AppPoolName = "P", Instances = 1, CreateAppPoolInstances = true });
            // Tmp is both added and listed for removal, and NeverMade is removed without ever
            // existing; the assertions below expect neither of them and no failure.
            cfg.MqApplications.Add(new MqApplication { Name = "Tmp", PhysicalLocation = root + "/t" });
            cfg.MqApplicationsRemove.Add(new MqApplication { Name = "Tmp" });
            cfg.MqApplicationsRemove.Add(new MqApplication { Name = "NeverMade" });
            iis.ReadConfig(cfg);
            iis.WriteConfig(root + "/set-up.xml");
            // WriteConfig must declare utf-8 in the XML declaration.
            Assert.Equal("utf-8", XDocument.Load(root + "/set-up.xml").Declaration.Encoding);
            // Empties the in-memory configuration, so the commit below can only apply what it
            // reads back from set-up.xml.
            iis.ClearMqIISConfig();
            iis.ReadConfigAndCommit(root + "/set-up.xml");
            var apps = Host().Descendants("site").First().Elements("application").ToDictionary(a => (string)a.Attribute("path"), a => (string)a.Attribute("applicationPool"));
            // A has Instances = 1 and CreateAppPoolInstances, so one copy, A00, appears beside A,
            // and it runs in the pool copy P00.
            Assert.Equal(new[] { "/", "/A", "/A00" }, apps.Keys);
            Assert.Equal(("P", "P00"), (apps["/A"], apps["/A00"]));
            Assert.True(iis.ApplicationPoolExists("P00") && iis.VirtualDirectoryExists(Dws, "Docs"));
        }

        [Fact]
        public void InitWithAServerNameWorksOnThatServersConfiguration()
        {
            Server("web2");
            // Re-initialising on web2 sends the new site to web2's copy only, so web2 ends with
            // two sites and localhost keeps one.
            iis.Init("web2");
            iis.CreateSite("S2", root + "/s2", 81);
            iis.Commit();
            Assert.Equal(2, Host("web2").Descendants("site").Count());
            Assert.Single(Host().Descendants("site"));
        }

        [Fact]
        public void CreateApplicationPoolWritesItsSettingsAndSkipsAnExistingPool()
        {
            iis.CreateApplicationPool(new MqApplicationPool { Name = "P", IdleTimeoutSeconds = 90, Identity = "NetworkService", IsClassic = true });
            // "p" differs from "P" only by case and is expected to be skipped as existing, so the
            // second pool's 30 s timeout is never written.
            iis.CreateApplicationPool(new MqApplicationPool { Name = "p", IdleTimeoutSeconds = 30 });
            iis.Commit();
            XElement pool = Pool("P"), model = pool.Element("processModel");
            // 90 seconds is written as the time span "00:01:30", and IsClassic becomes
            // managedPipelineMode "Classic".
            Assert.Equal(("00:01:30", "NetworkService", "Classic"), ((string)model.Attribute("idleTimeout"), (string)model.Attribute("identityType"), (string)pool.Attribute("managedPipelineMode")));
            // The count of 2 is the pool already in the copied file plus P.
            Assert.Equal(2, Host().Descendants("applicationPools").Elements("add").Count());
        }

        [Fact]
        public void ABadIdentityNameIsLoggedAndTheDefaultKept()
        {
            var err = new StringWriter();
            TextWriter old = Console.Error;
            Console.SetError(err);
            // The lower-case "networkservice" is expected to be refused, so no identityType is
            // written, and an "[Error]" line naming it goes to Console.Error, restored in finally.
            try { iis.CreateApplicationPool(new MqApplicationPool { Name = "P", Identity = "networkservice" }); }
            finally { Console.SetError(old); }
            iis.Commit();
            Assert.Null(Pool("P").Element("processModel").Attribute("identityType"));
            Assert.Contains(err.ToString().Split('\n'), l => l.StartsWith("[Error]") && l.Contains("networkservice"));
        }

        [Fact]
        public void SitesAreListedAndFoundByIdAndExactName()
        {
            iis.CreateSite("S2", root + "/s2", 8080);
            Assert.Equal(new object[] { Dws, "S2" }, iis.GetSites());
            // Site IDs come back as strings, in the same order as the names.
            Assert.Equal(new object[] { "1", "2" }, iis.GetSitesByID());
            // Lookup by name is case-sensitive: "s2" gives ID 0, meaning not found.
            Assert.Equal((2, "S2", 0), (iis.GetSiteID("S2"), iis.GetSiteName(2), iis.GetSiteID("s2")));
        }

        [Fact]
        public void ApplicationsGoToTheSiteByIdElseTheFirstSiteForAnEmptyNameElseByName()
        {
            iis.CreateSite("S2", root + "/s2", 8080);
            // SiteID 2 wins over SiteName, so ById lands in S2 and not in the default site; with
            // no ID and no name, an application goes to the first site.
            iis.CreateApplication(new MqApplication { SiteID = 2, SiteName = Dws, Name = "ById", PhysicalLocation = root });
            iis.CreateApplication(new MqApplication { Name = "First", PhysicalLocation = root });
            iis.CreateApplication(new MqApplication { SiteName = "S2", Name = "ByName", PhysicalLocation = root });
            Assert.True(iis.ApplicationExists("S2", "ById") && iis.ApplicationExists(Dws, "First") && iis.ApplicationExists("S2", "ByName"));
            Assert.False(iis.ApplicationExists(Dws, "ById"));
        }

        [Fact]
        public void ApplicationsAreCreatedFoundAndDeleted()
        {
            iis.CreateApplication(Dws, "App", root + "/app");
            // ApplicationExists matches "app" against "App", so application lookup ignores case,
            // unlike GetSiteID.
            Assert.True(iis.ApplicationExists(Dws, "app"));
            Assert.Equal(root + "/app", iis.GetPhysicalPath(1, "App"));
            // The deletion shows only after Commit.
            iis.DeleteApplication(Dws, "App");
            iis.Commit();
            Assert.False(iis.ApplicationExists(Dws, "App"));
        }

        [Fact]
        public void VirtualDirectoriesGoUnderTheSiteRootOrTheNamedApplication()
        {
            iis.CreateApplication(Dws, "App", root + "/app");
            iis.CreateVirtualDirectory(Dws, "Docs", root + "/docs");
            // Naming an application puts Files under App instead of the site root, so a site-level
            // lookup of Files fails below.
            iis.CreateVirtualDirectory(new MqVirtualDirectory { SiteID = 1, ApplicationName = "App", Name = "Files", PhysicalLocation = root + "/f" });
            Assert.True(iis.VirtualDirectoryExists(Dws, "docs") && iis.ApplicationOrVirtualDirectoryExists(Dws, "App"));
            Assert.False(iis.VirtualDirectoryExists(Dws, "Files"));
            // Files is at index 1, after the application's own first directory at index 0.
            Assert.Equal("/Files", iis.GetApplication(Dws, "App").VirtualDirectories[1].Path);
        }

        [Fact]
        public void AnApplicationGetsWindowsAuthenticationAndItsAnonymousUser()
        {
            iis.CreateApplication(new MqApplication { Name = "App", PhysicalLocation = root + "/app", WindowsAuthentication = true, AnonymousUsername = "anon", AnonymousPassword = "pw" });
            Assert.Equal(("anon", "pw"), (iis.GetAnonymousUsername(1, "App"), iis.GetAnonymousPassword(1, "App")));
            iis.CreateApplication(Dws, "NoPw", root + "/nopw");
            // An application made without a password reports an empty string, and this
            // configuration has no default WAM user name.
            Assert.Equal(("", ""), (iis.GetAnonymousPassword(1, "NoPw"), iis.GetDefaultWAMUserName()));
            // The path is site name plus "/App"; after Commit, the single location element must
            // turn Windows authentication on and anonymous authentication off.
            iis.DisableAnonymousUser(Dws + "/App");
            iis.Commit();
            var auth = Host().Root.Elements("location").Single().Descendants("authentication").Single();
            Assert.Equal(("true", "false"), ((string)auth.Element("windowsAuthentication").Attribute("enabled"), (string)auth.Element("anonymousAuthentication").Attribute("enabled")));
        }

        [Fact]
        public void ReadVDInfoAddsCopiesWithTheirPoolsAndTheAnonymousPasswordDecrypted()
        {
            // One auxiliary directory with AuxAppPoolsOn yields the copy Vd00 in the pool copy
            // VdPool00, and the copy keeps the anonymous password, which reads back as "pw".
            iis.ReadVDInfo(new MqWVD.CMqVDInfo { WebSite = 1, VDName = "Vd", VDPath = root + "/vd", AppPoolID = "VdPool", AnonymousUser = "anon", AnonymousPwd = "pw", AuxVDsOn = true, AuxiliaryVDs = 1, AuxAppPoolsOn = true }, true);
            Assert.True(iis.Commit());
            Assert.True(iis.ApplicationExists(Dws, "Vd00") && iis.ApplicationPoolExists("VdPool00"));
            Assert.Equal("pw", iis.GetAnonymousPassword(1, "Vd00"));
        }

        [Fact]
        public void CommitAddsDefaultDocumentsAfterTheFirstSaveUnlessIgnored()
        {
            var cfg = new MqIISConfig();
            cfg.MqApplications.Add(new MqApplication { Name = "A", PhysicalLocation = root + "/a", DefaultDoc = "a.aspx" });
            cfg.MqApplications.Add(new MqApplication { Name = "B", PhysicalLocation = root + "/b", DefaultDoc = "default.aspx" });
            iis.ReadConfig(cfg);
            Assert.True(iis.Commit());
            // A's own document comes first, then Default.htm, index.html and default.aspx; B's
            // default.aspx is already among them, so B has three entries and no duplicate.
            Assert.Equal(new object[] { "a.aspx", "Default.htm", "index.html", "default.aspx" }, iis.GetDefaultDocs(1, "A"));
            Assert.Equal(3, iis.GetDefaultDocs(1, "B").Length);
            // Renames the same objects ReadConfig took; ReadConfig is not called again, and the
            // second Commit still creates A2.
            cfg.MqApplications.ForEach(a => { a.Name += "2"; a.PhysicalLocation += "2"; });
            iis.IgnoreDefaultDocsOnCommit = true;
            Assert.True(iis.Commit());
            // With IgnoreDefaultDocsOnCommit set, A2 ends with three entries instead of the four A
            // received.
            Assert.Equal(3, iis.GetDefaultDocs(1, "A2").Length);
        }

        [Fact]
        public void GetURLTakesTheHttpPortOfTheSiteAndTheApplicationsOwnFirstDocument()
        {
            iis.CreateSite("S2", root + "/s2", 8080);
            iis.CreateApplication("S2", "App", root + "/app");
            iis.AddDefaultDocumentToApplication("S2", "App", "shop.aspx");
            // The URL is the machine name, the HTTP port of S2's binding, the application path and
            // its first document; for the default site with false, the assertion expects no port
            // and no document.
            Assert.Equal("http://" + Environment.MachineName + ":8080/App/shop.aspx", iis.GetURL(2, "App", true));
            Assert.Equal("http://" + Environment.MachineName + "/", iis.GetURL(1, "", false));
        }

        [Fact]
        public void EnableOverrideUnlocksASectionEverywhereOrForOneSite()
        {
            iis.EnableOverride("system.webServer/defaultDocument");
            iis.EnableOverride("system.webServer/security/authentication/windowsAuthentication", Dws);
            iis.Commit();
            var modes = Host().Root.Elements("location").ToDictionary(l => (string)l.Attribute("path"), l => (string)l.Attribute("overrideMode"));
            // Without a site, the location path is ""; with one, it is the site name; both get
            // "Allow", and there are exactly two location elements.
            Assert.Equal(("Allow", "Allow", 2), (modes[""], modes[Dws], modes.Count));
        }

        [Fact]
        public void ExecuteConfigIISBatIsTrueOnlyWhenTheScriptExitsWithZero()
        {
            // ok.sh writes 200000 bytes to standard error, more than a Linux pipe buffer of 64 KiB
            // holds at once.
            File.WriteAllText(root + "/ok.sh", "#!/bin/sh\nhead -c 200000 /dev/zero >&2\necho done\n");
            File.WriteAllText(root + "/bad.sh", "#!/bin/sh\nexit 3\n");
            // chmod makes both scripts runnable by path.
            Process.Start("chmod", "+x " + root + "/ok.sh " + root + "/bad.sh").WaitForExit();
            Task<bool> ok = Task.Run(() => iis.ExecuteConfigIISBat(root + "/ok.sh"));
            // Running on a task with a 30 s wait turns a hang into a failing assertion instead of
            // a blocked test run.
            Assert.True(ok.Wait(30000), "hangs on a script that writes much to standard error");
            // The script exiting with 3 must give false.
            Assert.Equal((true, false), (ok.Result, iis.ExecuteConfigIISBat(root + "/bad.sh")));
        }
    }
}
