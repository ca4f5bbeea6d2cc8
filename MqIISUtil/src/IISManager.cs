/*
 * Sets up IIS through a Microsoft.Web.Administration ServerManager, on this machine or on a named
 * remote server, and exposes the operations to COM. Callers first open a ServerManager with one of
 * the Init overloads. They then either call the create and query methods directly, or build a
 * pending MqIISConfig (read from an XML file, passed in, or built up by ReadVDInfo) and call
 * Commit. Commit applies that config to the shared ServerManager in a fixed order: pools, virtual
 * directories, applications, overrides, then removals. It writes everything with CommitChanges and
 * then adds each application's default document with its own commit. Most changes are only staged
 * on srvMgr until Commit runs. Sites given by ID are mapped to names through GetSiteName, and an
 * empty site name falls back to the first site in the collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using Microsoft.Web.Administration;
using Microsoft.Win32;

namespace MqIISUtil
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients reach the members only through the _IISManager
    /// interface under this ProgId and Guid, not through a generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("MqIISUtil.IISManager")]
    [Guid("32FEE124-CCCA-4855-93D6-4AEC0BC2316C")]
    [ComVisible(true)]

    public class IISManager : _IISManager
    {
        /// <summary>
        /// Shared ServerManager that every method reads from and stages changes on. It is null
        /// until an Init overload runs, so any IIS call made before Init throws
        /// NullReferenceException.
        /// </summary>
        ServerManager srvMgr;
        /// <summary>
        /// Pending work for Commit. ReadConfig sets it, ReadVDInfo adds to it and ClearMqIISConfig
        /// drops it. Commit leaves it in place, so a second Commit applies it again.
        /// </summary>
        private MqIISConfig _mqIISConfig;
        /// <summary>
        /// Empty means the local server. GetURL uses this as the host name and falls back to the
        /// machine name when it is empty.
        /// </summary>
        private string _ServerName;
        /// <summary>
        /// When true, Commit skips the pass after CommitChanges that adds each application's
        /// DefaultDoc.
        /// </summary>
        private bool _IgnoreDefaultDocsOnCommit = false;

        // Constructors
        public IISManager()
        {
            MqUtilsNET.MqEventLog.LogInformation("Started", MqUtilsNET.MqEventLog.EventLogLevel.Information);
            MqUtilsNET.MqEventLog.LogInformation("Set mqIISConfig to null", MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // No config is pending at first. When a config is set, Commit calls Init itself.
            // Direct calls still need Init first.
            _mqIISConfig = null;
        }

        // Destructor
        ~IISManager()
        {
        }

        /// <summary>
        /// Opens the local server's configuration. Any earlier ServerManager is disposed and
        /// replaced, so later calls work on the new instance.
        /// </summary>
        public void Init()
        {
            MqUtilsNET.MqEventLog.LogInformation("Using default IIS server", MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // The empty name makes GetURL use Environment.MachineName as the host.
            _ServerName = "";
            if (srvMgr != null) srvMgr.Dispose();
            MqUtilsNET.MqEventLog.LogInformation("Create instance of Microsoft.Web.Administration.ServerManager with default server", MqUtilsNET.MqEventLog.EventLogLevel.Information);
            srvMgr = new ServerManager();
        }

        /// <summary>
        /// Opens the named server's configuration with ServerManager.OpenRemote. The name is kept
        /// for GetURL's host part.
        /// </summary>
        public void Init(string ServerName)
        {
            MqUtilsNET.MqEventLog.LogInformation("Using IIS server, " + ServerName,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            _ServerName = ServerName;
            if (srvMgr != null) srvMgr.Dispose();
            MqUtilsNET.MqEventLog.LogInformation("Create instance of Microsoft.Web.Administration.ServerManager with server, " + ServerName,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            srvMgr = ServerManager.OpenRemote(ServerName);
        }

        /// <summary>
        /// Read by Commit once CommitChanges has run; it can be set at any time before Commit.
        /// </summary>
        public bool IgnoreDefaultDocsOnCommit
        {
            get { return _IgnoreDefaultDocsOnCommit; }
            set { _IgnoreDefaultDocsOnCommit = value; }
        }

        /// <summary>
        /// Runs the file as a hidden child process without the shell and waits for it. The result
        /// is true only for exit code 0. Exceptions from Start, for example for a missing file, go
        /// to the caller.
        /// </summary>
        public bool ExecuteConfigIISBat(string BatchFile)
        {
            MqUtilsNET.MqEventLog.LogInformation("Config IIS batch file location, " + BatchFile,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            using (Process process = new Process())
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(BatchFile);
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                startInfo.RedirectStandardOutput = true;
                startInfo.RedirectStandardError = true;
                // Stream redirection is only allowed when UseShellExecute is false.
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                process.StartInfo = startInfo;
                process.Start();
                // Standard error is drained in the background while standard output is read, so
                // neither pipe can fill and block the script.
                process.BeginErrorReadLine();
                // The output text is read and discarded; only the exit code decides the result.
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // A nonzero exit returns false without writing the completion log entry below.
                if (process.ExitCode != 0)
                {
                    return false;
                }
            }
            MqUtilsNET.MqEventLog.LogInformation(BatchFile + ", completed without known error",MqUtilsNET.MqEventLog.EventLogLevel.Information);
            return true;
        }

        /// <summary>
        /// Only writes an informational entry through MqEventLog. ReadConfigAndCommit calls it
        /// before reading the file.
        /// </summary>
        public void EnableLoggingToEventLog()
        {
            MqUtilsNET.MqEventLog.LogInformation("Logging started, logging to event log",MqUtilsNET.MqEventLog.EventLogLevel.Information);
        }

        public void EnableLoggingToFile(string LogFilePathFileName)
        {
            MqUtilsNET.MqEventLog.LogInformation("Logging started, loging to text file",MqUtilsNET.MqEventLog.EventLogLevel.Information);           
        }

        public void DisableLogging()
        {
            MqUtilsNET.MqEventLog.LogInformation("Logging stopped",MqUtilsNET.MqEventLog.EventLogLevel.Information);
        }

        //Assign sites application pool
        public void AssignSiteAppPool(string SiteName, string ApplicationPoolName)
        {
            // Only staged on the site's applicationDefaults. Nothing is written until Commit calls
            // CommitChanges.
            srvMgr.Sites[SiteName].ApplicationDefaults.ApplicationPoolName = ApplicationPoolName;
        }        

        //Create ApplicationPool
        public void CreateApplicationPool(MqApplicationPool mqAppPool)
        {
            //Check if AppPool exists
            if (ApplicationPoolExists(mqAppPool.Name))
            {
                // The existing pool is left as it is: none of the settings below are applied to
                // it, so a rerun does not change pools it finds.
                MqUtilsNET.MqEventLog.LogInformation("Skipped creation of Application Pool, " + mqAppPool.Name + ", as application pool of that name already exists", MqUtilsNET.MqEventLog.EventLogLevel.Information);
                return;
            }

            //Create new AppPool object
            MqUtilsNET.MqEventLog.LogInformation("Creating application pool object for application pool named " + mqAppPool.Name, MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // Add stages the new pool on srvMgr. It and every setting below are written only when
            // Commit calls CommitChanges.
            ApplicationPool iisAppPool = srvMgr.ApplicationPools.Add(mqAppPool.Name);

            //Parse Settings into ApplicationPool object
            iisAppPool.QueueLength = mqAppPool.AppPoolQueueLength;
            iisAppPool.Cpu.Limit = mqAppPool.CPULimit;
            // TimeSpan(0, 0, s) takes whole seconds, so IdleTimeoutSeconds 1200 gives 20 minutes
            // and 0 gives a zero timeout.
            iisAppPool.ProcessModel.IdleTimeout = new TimeSpan(0, 0, mqAppPool.IdleTimeoutSeconds);
            iisAppPool.Recycling.PeriodicRestart.Memory = mqAppPool.PeriodicRestartMemory;
            // Both the memory and private-memory recycle limits take the same
            // PeriodicRestartMemory value.
            iisAppPool.Recycling.PeriodicRestart.PrivateMemory = mqAppPool.PeriodicRestartMemory;
            iisAppPool.Recycling.PeriodicRestart.Requests = mqAppPool.PeriodicRestartRequests;
            // For example, PeriodicRestartTimeSeconds 3600 gives a one-hour periodic restart.
            iisAppPool.Recycling.PeriodicRestart.Time = new TimeSpan(0, 0, mqAppPool.PeriodicRestartTimeSeconds);
            iisAppPool.ProcessModel.PingingEnabled = mqAppPool.PingingEnabled;
            iisAppPool.Failure.RapidFailProtection = mqAppPool.RapidFailProtection;
            iisAppPool.ProcessModel.MaxProcesses = mqAppPool.ProcessesLimit;
            iisAppPool.ManagedRuntimeVersion = mqAppPool.Runtime;
            iisAppPool.Enable32BitAppOnWin64 = mqAppPool.Enable32bit;

            // Identity
            if (string.IsNullOrEmpty(mqAppPool.Identity))
                MqUtilsNET.MqEventLog.LogInformation("Application pool Identity not set, use default", MqUtilsNET.MqEventLog.EventLogLevel.Information);
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("Application pool Identity is " + mqAppPool.Identity, MqUtilsNET.MqEventLog.EventLogLevel.Information);
                try
                {
                    // The text has to match a ProcessModelIdentityType member name with the same
                    // casing, such as NetworkService, because this Enum.Parse overload is
                    // case-sensitive. A numeric string also parses.
                    iisAppPool.ProcessModel.IdentityType = (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), mqAppPool.Identity);
                }
                catch (Exception ex)
                {
                    // A bad identity is only logged. The pool keeps its default identity and the
                    // remaining settings are still applied.
                    MqUtilsNET.MqEventLog.LogError(ex);
                }
            }

            //Set Classic / integrated
            if (mqAppPool.IsClassic)
            {
                iisAppPool.ManagedPipelineMode = Microsoft.Web.Administration.ManagedPipelineMode.Classic;
            }
            else
            {
                iisAppPool.ManagedPipelineMode = Microsoft.Web.Administration.ManagedPipelineMode.Integrated;
            }
        }

        //ApplicationPool exists
        public bool ApplicationPoolExists(string ApplicationPoolName)
        {
            // Names are compared case-insensitively by upper-casing both sides. The loop visits
            // every pool without stopping early. A null name throws as soon as one pool is
            // compared.
            bool bReturn = false;
            foreach (ApplicationPool iisAppPool in srvMgr.ApplicationPools)
            {
                if (iisAppPool.Name.ToUpper() == ApplicationPoolName.ToUpper()) bReturn = true;
            }
            return bReturn;
        }

        //Create ApplicationPool
        public void CreateApplicationPool(string ApplicationPoolName, string RuntimeVerion, bool IsClassic)
        {
            // This overload does not check for an existing pool and calls Add directly;
            // ProcesssMqIISConfig uses the MqApplicationPool overload instead.
            ApplicationPool iisAppPool = srvMgr.ApplicationPools.Add(ApplicationPoolName);
            iisAppPool.ManagedRuntimeVersion = RuntimeVerion;
            if (IsClassic)
            {
                iisAppPool.ManagedPipelineMode = Microsoft.Web.Administration.ManagedPipelineMode.Classic;
            }
            else
            {
                iisAppPool.ManagedPipelineMode = Microsoft.Web.Administration.ManagedPipelineMode.Integrated;
            }
        }

        //Get Application
        public Microsoft.Web.Administration.Application GetApplication(string SiteName, string ApplicationName)
        {
            // Application paths are site-relative and start with '/'. An empty ApplicationName
            // therefore gives '/', the site's root application, which VirtualDirectoryExists
            // relies on.
            return srvMgr.Sites[SiteName].Applications["/" + ApplicationName ];
        }

        //Get Application exists
        public bool ApplicationExists(string SiteName, string ApplicationName)
        {
            bool bReturn = false;
            foreach (Microsoft.Web.Administration.Application iisApp in srvMgr.Sites[SiteName].Applications)
            {
                // Matching is case-insensitive, for example Name 'MyApp' matches path '/myapp'.
                if (iisApp.Path.ToUpper() == "/" + ApplicationName.ToUpper()) bReturn = true;
            }
            return bReturn;
        }

        //Create Application
        public  void CreateApplication(string SiteName, string ApplicationName, string PhysicalPath)
        {
            // PhysicalPath goes through ParsePhysicalLocation, so a $PROGFILES$ token is expanded.
            // No check for an existing application is made here.
            srvMgr.Sites[SiteName].Applications.Add("/" + ApplicationName, ParsePhysicalLocation(PhysicalPath));
        }
        /// <summary>
        /// Builds an MqApplication that carries only the site and application names, so the
        /// overload below resolves the site.
        /// </summary>
        public void DeleteApplication(string SiteName, string ApplicationName)
        {
            MqApplication mqApplication = new MqApplication();
            mqApplication.SiteName = SiteName;
            mqApplication.Name = ApplicationName;
            DeleteApplication(mqApplication);
        }

        public void DeleteApplication(MqApplication mqApplication)
        {
            Site TheSite;

            // Site resolution, the same as in CreateApplication, CreateVirtualDirectory and
            // Commit. A SiteID wins and is mapped to a name by GetSiteName. An empty SiteName
            // picks Sites[0]. Otherwise the site is looked up by name.
            if (mqApplication.SiteID != null)
            {
                string SiteName = GetSiteName(mqApplication.SiteID.Value);
                TheSite = srvMgr.Sites[SiteName];
            }
            else if (mqApplication.SiteName == string.Empty)
            {
                // Sites[0] is the first site in collection order, which is not necessarily the
                // site with ID 1.
                TheSite = srvMgr.Sites[0];
            }
            else
            {
                TheSite = srvMgr.Sites[mqApplication.SiteName];
            }

            // The key is '/' plus the name, the same path CreateApplication uses when it adds the
            // application.
            Microsoft.Web.Administration.Application app = TheSite.Applications["/" + mqApplication.Name];
            // An application that is already gone, for example on a second run, is left alone.
            if (app != null) TheSite.Applications.Remove(app);
        }

        //Create Application
        public Microsoft.Web.Administration.Application CreateApplication(MqApplication mqApplication)
        {
            Site TheSite;
            Microsoft.Web.Administration.Application TheApp;
            string ApplicationFullPath;

            // Reruns are tolerated: an existing application is reused, and authentication, pool
            // and anonymous user settings are applied to it again.
            if (mqApplication.SiteID != null)
            {
                string SiteName = GetSiteName(mqApplication.SiteID.Value);
                TheSite = srvMgr.Sites[SiteName];
            }
            else if (mqApplication.SiteName == string.Empty)
            {
                TheSite = srvMgr.Sites[0];
            }
            else
            {
                TheSite = srvMgr.Sites[mqApplication.SiteName];
            }

            MqUtilsNET.MqEventLog.LogInformation("Create application called " + mqApplication.Name + " in site " + TheSite.Name, MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // ApplicationExists compares case-insensitively, so an existing '/Shop' counts as
            // present for Name 'shop'.
            if (ApplicationExists(TheSite.Name, mqApplication.Name) == true)
            {
                MqUtilsNET.MqEventLog.LogInformation("Application already exists",MqUtilsNET.MqEventLog.EventLogLevel.Information);
                TheApp = GetApplication(TheSite.Name, mqApplication.Name);
            }
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("Application doesn't exists",MqUtilsNET.MqEventLog.EventLogLevel.Information);
                string ppath = ParsePhysicalLocation(mqApplication.PhysicalLocation);
                // Only new applications get the physical path, after $PROGFILES$ expansion. A
                // reused application keeps its current path.
                TheApp = TheSite.Applications.Add("/" + mqApplication.Name, ppath);
            }

            // Location path in the 'SiteName/appPath' form; for example, site 'Default Web Site'
            // and app '/Shop' give 'Default Web Site/Shop'. The authentication helpers pass it to
            // GetSection as the location.
            ApplicationFullPath = TheSite.Name + TheApp.Path;

            //WindowsAuthentication
            if (mqApplication.WindowsAuthentication == true)
            {
                // Both branches write the windowsAuthentication section into
                // applicationHost.config for this location, staged until CommitChanges.
                EnableWindowsAuthentication(ApplicationFullPath);
            }
            if (mqApplication.WindowsAuthentication == false)
            {
                DisableWindowsAuthentication(ApplicationFullPath);
            }

            //AppPoolName
            if (mqApplication.AppPoolName != string.Empty)
            {
                // An empty AppPoolName leaves the application on its current pool.
                TheApp.ApplicationPoolName = mqApplication.AppPoolName;
            }

            if (mqApplication.AnonymousUsername != string.Empty)
            { 
                // Anonymous settings apply only when a user name is given. Anonymous access is
                // enabled before the user and password are set.
                EnableAnonymousUser(ApplicationFullPath);
                if (mqApplication.AnonymousPasswordEncrypted == false)
                {
                    SetAnonymousUser(ApplicationFullPath, mqApplication.AnonymousUsername, mqApplication.AnonymousPassword, mqApplication.AnonymousPasswordEncrypted);
                }
                else
                {
                    // Passwords flagged as encrypted are run through MqCenUtils.Decrypt first.
                    // This pairs with ReadVDInfo, which stores the password from
                    // MqCenUtils.Encrypt and sets that flag.
                    string sDecr = MqUtilsNET.MqCenUtils.Decrypt(mqApplication.AnonymousPassword);
                    SetAnonymousUser(ApplicationFullPath, mqApplication.AnonymousUsername, sDecr, mqApplication.AnonymousPasswordEncrypted);
                }
            }
            return TheApp;
        }

        //Parse physical location
        private string ParsePhysicalLocation(string physicalLocation)
        {
            // The token is matched and replaced in any case, for example "$progfiles$".
            if (physicalLocation.ToUpper().Contains("$PROGFILES$"))
            {
                // ProgramFiles is replaced by ProgramFiles(x86) when the process is 64-bit (8-byte
                // IntPtr) or is a 32-bit process on a 64-bit OS, where PROCESSOR_ARCHITEW6432 is
                // set. For example, '$progfiles$\App' becomes the x86 program folder followed by
                // '\App'.
                string ProgramFolder = System.Environment.GetEnvironmentVariable("ProgramFiles");
                if ((8 == IntPtr.Size) ||
                    (!String.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
                {
                    // Running on 64-bit OS
                    ProgramFolder = System.Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                }
                // The match evaluator inserts the folder as literal text, so a '$' in it is not
                // read as a substitution pattern. Every occurrence is replaced, ignoring case.
                return Regex.Replace(physicalLocation, Regex.Escape("$PROGFILES$"), delegate(Match m) { return ProgramFolder; }, RegexOptions.IgnoreCase);
            }
            // Paths without the token come back unchanged. A null path throws at ToUpper.
            return physicalLocation;
        }

        //Create VD at site level (can also use application default below)
        public void CreateVirtualDirectory(MqVirtualDirectory mqVirtualDirectory)
        {
            Site TheSite;
            Microsoft.Web.Administration.Application TheApp;
            Microsoft.Web.Administration.VirtualDirectory TheVd;

            if (mqVirtualDirectory.SiteID != null)
            {
                string SiteName = GetSiteName(mqVirtualDirectory.SiteID.Value);
                TheSite = srvMgr.Sites[SiteName];
            }
            else if (mqVirtualDirectory.SiteName == string.Empty)
            {
                TheSite = srvMgr.Sites[0];
            }
            else
            {
                TheSite = srvMgr.Sites[mqVirtualDirectory.SiteName];
            }

            // An empty ApplicationName puts the directory under the first application of the site;
            // otherwise the application is looked up by its path, "/" plus the name.
            if (mqVirtualDirectory.ApplicationName == string.Empty)
            {
                TheApp = TheSite.Applications[0];
            }
            else
            {
                TheApp = TheSite.Applications["/" + mqVirtualDirectory.ApplicationName];
            }

            // No existence check is made: the element is always added. PhysicalLocation is used as
            // given, with no $PROGFILES$ expansion.
            TheVd = TheApp.VirtualDirectories.CreateElement();
            TheVd.PhysicalPath = mqVirtualDirectory.PhysicalLocation;
            // The path is relative to the application, for example Name 'docs' gives '/docs' under
            // it.
            TheVd.Path = "/" + mqVirtualDirectory.Name;
            TheApp.VirtualDirectories.Add(TheVd);
        }

        public void CreateVirtualDirectory(string SiteName, string VirtualDirectoryName, string VirtualDirectoryPhysicalLocation)
        {
            // Always targets Applications[0] of the site, found by name twice, once to create the
            // element and once to add it.
            Microsoft.Web.Administration.VirtualDirectory iisVD =
                srvMgr.Sites[SiteName].Applications[0].VirtualDirectories.CreateElement();
            iisVD.PhysicalPath = VirtualDirectoryPhysicalLocation;
            iisVD.Path = "/" + VirtualDirectoryName;
            srvMgr.Sites[SiteName].Applications[0].VirtualDirectories.Add(iisVD);         
        }

        //VD exists at site level
        public bool VirtualDirectoryExists(string SiteName, string VirtualDirectoryName)
        {
            Microsoft.Web.Administration.Application TheApp;

            // The empty name makes GetApplication look up '/', so only directories of the site's
            // root application are searched.
            TheApp = GetApplication(SiteName, "");

            bool bReturn = false;
            foreach (Microsoft.Web.Administration.VirtualDirectory iisVD in TheApp.VirtualDirectories)
            {
                // Case-insensitive comparison of the relative path, for example 'Docs' matches
                // '/docs'.
                if (iisVD.Path.ToUpper() == "/" + VirtualDirectoryName.ToUpper()) bReturn = true;
            }
            return bReturn;
        }

        //Create Site
        public void CreateSite(string SiteName, string PhysicalLocation, int Port)
        {
            // Sites.Add with a port stages a new site with an HTTP binding on that port; it is
            // written at CommitChanges.
            srvMgr.Sites.Add(SiteName, PhysicalLocation, Port);
        }

        //Get Sites
        public object[] GetSites()
        {
            // Returns object[] rather than string[], which COM callers receive as an array of
            // variants. GetSitesByID returns the IDs as strings in the same collection order.
            List<object> oList = new List<object>();

            foreach (Site iisSite in srvMgr.Sites)
            {
                oList.Add(iisSite.Name);
            }
            return oList.ToArray();

        }

        public object[] GetSitesByID()
        {
            List<object> oList = new List<object>();

            foreach (Site iisSite in srvMgr.Sites)
            {
                oList.Add(iisSite.Id.ToString());
            }
            return oList.ToArray();
        }

        public string GetSiteName(int SiteID)
        {
            // Returns an empty string when no site has the ID. Because there is no early exit, the
            // last matching site wins.
            string sReturn = "";
            foreach (Site iisSite in srvMgr.Sites)
            {
                if (iisSite.Id == SiteID) sReturn = iisSite.Name;
            }
            return sReturn;
        }

        public int GetSiteID(string SiteName)
        {
            // Names are compared with ==, so the case must match, unlike ApplicationExists. An
            // unknown name leaves 0.
            long li_SiteID = 0;
            foreach (Site iisSite in srvMgr.Sites)
            {
                if (iisSite.Name == SiteName) li_SiteID = iisSite.Id;
            }
            // The long ID is converted to int through its text, so an ID above int.MaxValue makes
            // int.Parse throw OverflowException.
            return int.Parse(li_SiteID.ToString());
        }


        //Add Default Document
        public bool AddDefaultDocumentToApplication(string SiteName, string ApplicationName, string DocumentName)
        {
            try
            {
                // Edits the application's own web.config view through GetWebConfiguration, not
                // applicationHost.config, and appends to the files list.
                ConfigurationElement defaultDocument = srvMgr.Sites[SiteName].Applications["/" + ApplicationName]
                    .GetWebConfiguration()
                    .GetSection("system.webServer/defaultDocument");
                ConfigurationElementCollection filesCollection = defaultDocument.GetCollection("files");

                ConfigurationElement newDocument = filesCollection.CreateElement();
                newDocument["value"] = DocumentName;
                filesCollection.Add(newDocument);
            }
            catch (Exception ex)
            {
                // Every exception, a duplicate entry included, is logged here and turned into
                // false, so callers such as Commit keep going.
                MqUtilsNET.MqEventLog.LogInformation("AddDefaultDocumentToApplication failed as already exists - " + ex.Message, MqUtilsNET.MqEventLog.EventLogLevel.Information);
                return false;
            }
            return true;
        }

        //ApplicationOrVirtualDirectoryExists
        public bool ApplicationOrVirtualDirectoryExists(string SiteName, string Name)
        {
            MqUtilsNET.MqEventLog.LogInformation("ApplicationOrVirtualDirectoryExists started", MqUtilsNET.MqEventLog.EventLogLevel.Information);
            bool bReturn = false;
            try
            {
                // Applications are checked first. The virtual directory check only looks under the
                // site's root application. Exceptions, for example for an unknown site, are logged
                // and give false.
                if (ApplicationExists(SiteName, Name))
                {
                    bReturn = true;
                }
                else
                {
                    if (VirtualDirectoryExists(SiteName, Name)) bReturn = true;
                }
            }
            catch (Exception ex)
            {
                MqUtilsNET.MqEventLog.LogError(ex);
            }
            MqUtilsNET.MqEventLog.LogInformation("ApplicationOrVirtualDirectoryExists finished, result " + bReturn.ToString(), MqUtilsNET.MqEventLog.EventLogLevel.Information);
            return bReturn;
        }

        //Disable Anonymous User
        public void DisableAnonymousUser(string Location)
        {
            MqUtilsNET.MqEventLog.LogInformation("Disable anonymous user for location, " + Location,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // Authentication sections are written into applicationHost.config under a location
            // path such as 'Site/App', rather than into the application's web.config.
            Microsoft.Web.Administration.Configuration config = srvMgr.GetApplicationHostConfiguration();
            Microsoft.Web.Administration.ConfigurationSection authSection = config.GetSection("system.webServer/security/authentication/anonymousAuthentication", Location);
            authSection.SetAttributeValue("enabled", false);
        }

        ////Enable Windows Authentication
        public void EnableWindowsAuthentication(string Location)
        {
            MqUtilsNET.MqEventLog.LogInformation("Enable Windows Authentication for location, " + Location,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // Same location form as the other authentication helpers; only the enabled attribute
            // of windowsAuthentication changes.
            Microsoft.Web.Administration.Configuration config = srvMgr.GetApplicationHostConfiguration();
            Microsoft.Web.Administration.ConfigurationSection authSection = config.GetSection("system.webServer/security/authentication/windowsAuthentication", Location);
            authSection.SetAttributeValue("enabled", true);
        }

        ////Disable Windows Authentication
        public void DisableWindowsAuthentication(string Location)
        {
            MqUtilsNET.MqEventLog.LogInformation("Disable Windows Authentication for location, " + Location,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // Sets enabled to false at this location; CreateApplication calls it whenever
            // WindowsAuthentication is false.
            Microsoft.Web.Administration.Configuration config = srvMgr.GetApplicationHostConfiguration();
            Microsoft.Web.Administration.ConfigurationSection authSection = config.GetSection("system.webServer/security/authentication/windowsAuthentication", Location);
            authSection.SetAttributeValue("enabled", false);
        }

        ////Set anonymous user
        public void SetAnonymousUser(string Location, string Username, string Password, bool PasswordEncrytped)
        {
            MqUtilsNET.MqEventLog.LogInformation("Set Anonymous User for location, " + Location,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // Sets only userName and password. EnableAnonymousUser turns anonymous access on, and
            // CreateApplication calls it before this method.
            Microsoft.Web.Administration.Configuration config = srvMgr.GetApplicationHostConfiguration();
            Microsoft.Web.Administration.ConfigurationSection authSection = config.GetSection("system.webServer/security/authentication/anonymousAuthentication", Location);
            authSection.SetAttributeValue("userName", Username);
            authSection.SetAttributeValue("password", Password);
        }

        ////Enable anonymous user
        public void EnableAnonymousUser(string Location)
        {
            MqUtilsNET.MqEventLog.LogInformation("Enable Anonymous User for location, " + Location,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // Staged in applicationHost.config for the location until CommitChanges.
            Microsoft.Web.Administration.Configuration config = srvMgr.GetApplicationHostConfiguration();
            Microsoft.Web.Administration.ConfigurationSection authSection = config.GetSection("system.webServer/security/authentication/anonymousAuthentication", Location);
            authSection.SetAttributeValue("enabled", true);
        }

        public string GetAnonymousUsername(int SiteID, string ApplicationName)
        {
            //Get site name
            string SiteName = GetSiteName(SiteID);
            // Reads the merged configuration seen by the application through GetWebConfiguration.
            // The site comes from the ID via GetSiteName.
            ConfigurationElement authenticationElement = GetApplication(SiteName, ApplicationName).GetWebConfiguration().GetSection("system.webServer/security/authentication/anonymousAuthentication");
            return authenticationElement.GetAttributeValue("userName").ToString();
        }
        public string GetAnonymousPassword(int SiteID, string ApplicationName)
        {
            //Get site name
            string SiteName = GetSiteName(SiteID);
            ConfigurationElement authenticationElement = GetApplication(SiteName, ApplicationName).GetWebConfiguration().GetSection("system.webServer/security/authentication/anonymousAuthentication");
            return authenticationElement.GetAttributeValue("password").ToString();
        }

        public string GetPhysicalPath(int SiteID, string ApplicationName)
        {
            //Get site name
            string SiteName = GetSiteName(SiteID);
            // Takes the application's first virtual directory. For an application created through
            // Applications.Add, that is its root '/' directory.
            Microsoft.Web.Administration.VirtualDirectory VD = GetApplication(SiteName, ApplicationName).VirtualDirectories[0];
            return VD.PhysicalPath;
        }

        public object[] GetDefaultDocs(int SiteID, string ApplicationName)
        {
            List<object> oList = new List<object>();
            //Get site name
            string SiteName = GetSiteName(SiteID);
            ConfigurationElement defaultDocumentSection = GetApplication(SiteName, ApplicationName)
                .GetWebConfiguration()
                .GetSection("system.webServer/defaultDocument");
            ConfigurationElementCollection defaultDocumentCollection = defaultDocumentSection.GetCollection("files");
            // Collects the files entries in configured order as plain values for COM callers.
            foreach (ConfigurationElement element in defaultDocumentCollection)
            {
                oList.Add(element.GetAttribute("value").Value);
            }
            return oList.ToArray();
        }

        public string GetDefaultDoc(int SiteID, string ApplicationName)
        {
            // Takes the first default document. An empty list throws IndexOutOfRangeException.
            return GetDefaultDocs(SiteID, ApplicationName)[0].ToString();
        }

        public string GetURL(int SiteID, string ApplicationName, bool ReturnDefaultDoc)
        {
            //Get site name
            string SiteName = GetSiteName(SiteID);
            Microsoft.Web.Administration.Site TheSite = srvMgr.Sites[SiteName];
            Microsoft.Web.Administration.Application TheApp = GetApplication(SiteName, ApplicationName);

            string Port = "";
            string Scheme = "";
            string HostName = "";
            string URL;

            //Get Site bindings
            foreach (ConfigurationElement element in TheSite.GetCollection("bindings"))
            {
                // Binding information has the form 'address:port:host'. Only three-part values
                // from protocols starting with 'http' count, and the last such binding in the list
                // wins. For example, '*:8080:' gives Port '8080' and Scheme 'http'.
                string protocol = (string)element["protocol"];
                string bindingInformation = (string)element["bindingInformation"];
                if (protocol.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    string[] tokens = bindingInformation.Split(new char[] { ':' });
                    if (tokens.Length == 3)
                    {
                        Port = tokens[1];
                        Scheme = protocol;
                    }
                }
            }

            //Get hostname
            if (_ServerName == "")
            {
                // With Init() and no server name, the local machine name becomes the host.
                HostName = System.Environment.MachineName;
            }
            else
            {
                HostName = _ServerName;
            }

            //Tidy up URL if default port
            if (Port == "80") Port = "";
            else Port = ":" + Port;

            //Create url
            URL = Scheme + "://" + HostName +Port + TheApp.Path;

            //Add DefaultDoc if required
            if (ReturnDefaultDoc == true)
            {
                return URL + "/" + GetDefaultDoc(SiteID, ApplicationName);
            }
            else
            {
                return URL;
            }
        }

        public string GetDefaultWAMUserName()
        {
            // Reads the user name from the server-wide application pool defaults, not from any
            // particular pool.
            return srvMgr.ApplicationPoolDefaults.ProcessModel.UserName;
        }

        //IS IIS Installed?
        public bool IsW3SVCInstalled()
        {
            // Looks for the IIS service by its service name W3SVC among this machine's services,
            // whatever server Init opened.
            foreach (ServiceController sc in ServiceController.GetServices())
            {
                if (sc.ServiceName == "W3SVC")
                {
                    return true;
                }
            }

            return false;
        }

        private Version GetIISVersion()
        {
            // Reads the local registry's InetStp key, so the result describes this machine even
            // after Init with a remote server. A missing key or value gives 0.0.
            using (RegistryKey componentsKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\InetStp", false))
            {
                if (componentsKey != null)
                {
                    // GetValue returns -1 when the value is absent. For example, MajorVersion 10
                    // and MinorVersion 0 give version 10.0.
                    int majorVersion = (int)componentsKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)componentsKey.GetValue("MinorVersion", -1);

                    if (majorVersion != -1 && minorVersion != -1)
                    {
                        return new Version(majorVersion, minorVersion);
                    }
                }

                return new Version(0, 0);
            }
        }

        public int GetIISMajorVersion()
        {
            // Gives 0 when the IIS registry data is absent.
            return GetIISVersion().Major;
        }

        public void EnableOverride(string Configuartion, string SiteName)
        {
            // Setting overrideMode to Allow for the section at that site's location lets
            // web.config files below it set the section, for example
            // 'system.webServer/security/authentication/windowsAuthentication'.
            srvMgr.GetApplicationHostConfiguration().GetSection(Configuartion, SiteName).OverrideMode = Microsoft.Web.Administration.OverrideMode.Allow;

        }

        public void EnableOverride(string Configuartion)
        {
            // Without a location the change applies to the section's global definition. Commit
            // uses this overload for each MqOverrides entry.
            srvMgr.GetApplicationHostConfiguration().GetSection(Configuartion).OverrideMode = Microsoft.Web.Administration.OverrideMode.Allow;
        }

        public void ClearMqIISConfig()
        {
            // Drops pending work. A later Commit then writes only what was staged directly,
            // without calling Init again.
            _mqIISConfig = null;
        }

        public void ReadConfig(string ConfigPathFileName)
        {
            MqUtilsNET.MqEventLog.LogInformation("Read config file, " + ConfigPathFileName,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // The previous pending config is replaced, not merged.
            _mqIISConfig = XMLHelper.DeserializeObject<MqIISConfig>(File.ReadAllText(ConfigPathFileName));
        }

        public void ReadConfig(MqIISConfig mqIISConfig)
        {
            // Keeps the caller's object itself. ProcesssMqIISConfig renames virtual directory
            // entries in it while it runs and restores the names after each loop.
            _mqIISConfig = mqIISConfig;
        }

        public void ReadConfigAndCommit(string ConfigPathFileName)
        {
            // Order matters: the file must be read before Commit, which applies whatever
            // _mqIISConfig holds.
            EnableLoggingToEventLog();
            ReadConfig(ConfigPathFileName);
            Commit();
        }

        public void WriteConfig(string ConfigPathFileName)
        {
            MqUtilsNET.MqEventLog.LogInformation("Write config file, " + ConfigPathFileName,MqUtilsNET.MqEventLog.EventLogLevel.Information);
            // Writes the pending config as XML, including any entries added through ReadVDInfo.
            File.WriteAllText(ConfigPathFileName, XMLHelper.SerializeObject<MqIISConfig>(_mqIISConfig));
        }

        private void ProcesssMqIISConfig()
        {
            //Init
            if (!string.IsNullOrEmpty(_mqIISConfig.ServerName))
                Init(_mqIISConfig.ServerName);
            else
                Init();

            //AppPools
            foreach (var appPool in _mqIISConfig.MqApplicationPools)
            {
                // The server is reopened through Init and then items are created in order: pools,
                // virtual directories, applications, overrides, then removals. Instances N creates
                // the base item plus N copies suffixed 00 to N-1. For example, pool 'Shop' with 3
                // gives Shop, Shop00, Shop01 and Shop02.
                var NoOfInstances = appPool.Instances;
                if (appPool.Instances == 0)
                {
                    CreateApplicationPool(appPool);
                }
                else
                {
                    string name = appPool.Name;
                    CreateApplicationPool(appPool); // create the original app pool instance for the webserver itself
                    for (int i = 0; i < NoOfInstances; i++)
                    {
                        // The clone is renamed rather than appPool, using the name saved before
                        // the loop. i.ToString("00") pads to two digits, so 9 gives '09'. Each
                        // copy goes through the existence check, so a rerun skips pools already
                        // present.
                        var tempAppPool = (MqApplicationPool)appPool.Clone();
                        tempAppPool.Name = name + i.ToString("00");
                        CreateApplicationPool(tempAppPool);
                    }
                }
            }

            //Virtual Directories
            foreach (var Vd in _mqIISConfig.MqVirtualDirectories)
            {
                var NoOfInstances = Vd.Instances;
                if (Vd.Instances == 0)
                {
                    CreateVirtualDirectory(Vd);
                }
                else
                {
                    string name = Vd.Name;
                    CreateVirtualDirectory(Vd); // create the original virtual directory instance for the webserver itself
                    for (int i = 0; i < NoOfInstances; i++)
                    {
                        // Unlike pools and applications, the configured directory itself is
                        // renamed for each copy; its configured name is put back after the loop.
                        Vd.Name = name + i.ToString("00");
                        // Every copy points at the same PhysicalLocation as the base directory.
                        CreateVirtualDirectory(Vd);
                    }
                    Vd.Name = name;
                }
            }

            //Applications
            foreach (var app in _mqIISConfig.MqApplications)
            {
                var NoOfInstances = app.Instances;
                if (app.Instances == 0)
                {
                    CreateApplication(app);
                }
                else
                {
                    string name = app.Name;
                    var appPoolName = app.AppPoolName;
                    if (!string.IsNullOrEmpty(appPoolName))
                    {
                        app.AppPoolName = appPoolName;
                    }
                    CreateApplication(app); // create the original application instance for the webserver itself
                    for (int i = 0; i < NoOfInstances; i++)
                    {
                        var tempApp = (MqApplication)app.Clone();
                        tempApp.Name = name + i.ToString("00");
                        // With CreateAppPoolInstances, copy i uses the pool with the same suffix.
                        // For example, app 'Shop' on pool 'ShopPool' gives Shop00 on ShopPool00,
                        // matching the pool copies ReadVDInfo asks for with the same count.
                        // Otherwise every copy shares the base pool.
                        if (!string.IsNullOrEmpty(appPoolName))
                        {
                            if (tempApp.CreateAppPoolInstances)
                                tempApp.AppPoolName = appPoolName + i.ToString("00");
                            else tempApp.AppPoolName = appPoolName;
                        }
                        CreateApplication(tempApp);
                    }
                }
            }

            //Overrides
            foreach (string sectionPath in _mqIISConfig.MqOverrides)
            {
                // Each entry is a section path whose global overrideMode becomes Allow.
                EnableOverride(sectionPath);
            }

            // Remove items, applications
            foreach (var app in _mqIISConfig.MqApplicationsRemove)
                DeleteApplication(app);
        }

        /// <summary>
        /// Expects a COM object that is a MqWVD.CMqVDInfo; the cast throws InvalidCastException
        /// otherwise. It turns that object into one MqApplication and, when CreateAppPool is true,
        /// one MqApplicationPool, and appends both to the pending config, creating the config if
        /// needed. Nothing touches IIS until Commit. Repeated calls add more entries, and the last
        /// non-empty WebServer becomes the server name.
        /// </summary>
        public void ReadVDInfo(object mqVDInfo, bool CreateAppPool = false)
        {
            MqWVD.CMqVDInfo mqWVDInfo;

            MqUtilsNET.MqEventLog.LogInformation("Started ReadVDInfo");

            mqWVDInfo = (MqWVD.CMqVDInfo)mqVDInfo;

            MqUtilsNET.MqEventLog.LogInformation("Check if mqIISConfig is null");
            if (_mqIISConfig == null)
            {
                MqUtilsNET.MqEventLog.LogInformation("Initalise mqIISConfig");
                _mqIISConfig = new MqIISConfig();
            }
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("mqIISConfig already exists, not null");
            }

            MqUtilsNET.MqEventLog.LogInformation("Create new mqApplication object");
            MqApplication app = new MqApplication();

            MqUtilsNET.MqEventLog.LogInformation("Check WebServer property is not null or empty");
            if (!string.IsNullOrEmpty(mqWVDInfo.WebServer))
            {
                MqUtilsNET.MqEventLog.LogInformation("Set ServerName of mqApplication - " + mqWVDInfo.WebServer.Trim());
                _mqIISConfig.ServerName = mqWVDInfo.WebServer.Trim();
            }
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("WebServer property is null or empty");
            }

            MqUtilsNET.MqEventLog.LogInformation("Set WebSite ID - " + mqWVDInfo.WebSite);
            // The site ID later takes precedence over WebSiteName when the site is resolved.
            app.SiteID = mqWVDInfo.WebSite;

            MqUtilsNET.MqEventLog.LogInformation("Set WebSite name - " + mqWVDInfo.WebSiteName);
            app.SiteName = mqWVDInfo.WebSiteName;

            MqUtilsNET.MqEventLog.LogInformation("Set VD Name - " + mqWVDInfo.VDName);
            app.Name = mqWVDInfo.VDName;

            MqUtilsNET.MqEventLog.LogInformation("Set physical path - " + mqWVDInfo.VDPath);
            app.PhysicalLocation = mqWVDInfo.VDPath;

            MqUtilsNET.MqEventLog.LogInformation("Check AnonymousUser is not null or empty");
            if (!string.IsNullOrEmpty(mqWVDInfo.AnonymousUser))
            {
                MqUtilsNET.MqEventLog.LogInformation("Set AnonymousUser - " + mqWVDInfo.AnonymousUser.Trim());
                app.AnonymousUsername = mqWVDInfo.AnonymousUser.Trim();
            }
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("AnonymousUser is null or empty, not set");
            }

            MqUtilsNET.MqEventLog.LogInformation("Check AnonymousPwd is not null or empty");
            if (!string.IsNullOrEmpty(mqWVDInfo.AnonymousPwd))
            {
                MqUtilsNET.MqEventLog.LogInformation("Set AnonymousPwd");
                app.AnonymousPassword = mqWVDInfo.AnonymousPwd.Trim();
                // Only the MqCenUtils.Encrypt output of the trimmed password is kept, with the
                // flag set, so CreateApplication decrypts it before use.
                app.AnonymousPassword = MqUtilsNET.MqCenUtils.Encrypt(app.AnonymousPassword);
                MqUtilsNET.MqEventLog.LogInformation("Set AnonymousPasswordEncrypted to true");
                app.AnonymousPasswordEncrypted = true;
            }
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("AnonymousPwd is null or empty, not set");
            }

            MqUtilsNET.MqEventLog.LogInformation("Check AppPoolID is not null or empty");
            if (!string.IsNullOrEmpty(mqWVDInfo.AppPoolID))
            {
                MqUtilsNET.MqEventLog.LogInformation("Set AppPoolID - " + mqWVDInfo.AppPoolID.Trim());
                app.AppPoolName = mqWVDInfo.AppPoolID.Trim();
            }
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("AppPoolID is null or empty, not set");
            }

            try
            {
                // The try only covers reading DefaultDocument. If it fails, the application simply
                // gets no default document.
                MqUtilsNET.MqEventLog.LogInformation("Check if default doc is set");
                if (!string.IsNullOrEmpty(mqWVDInfo.DefaultDocument))
                {
                    MqUtilsNET.MqEventLog.LogInformation("Set default document - " + mqWVDInfo.DefaultDocument.Trim());
                    app.DefaultDoc = mqWVDInfo.DefaultDocument.Trim();
                }
                else
                {
                    MqUtilsNET.MqEventLog.LogInformation("Default doc is null or empty, not set");
                }
            }
            catch
            {
                MqUtilsNET.MqEventLog.LogInformation("Default doc is null reference exception catch");
            }

            try
            {
                MqUtilsNET.MqEventLog.LogInformation("Read VD Info instance (Aux) details");
                if (mqWVDInfo.AuxVDsOn)
                {
                    MqUtilsNET.MqEventLog.LogInformation("AuxVDsOn = True, Read VD Info AuxiliaryVDs count");
                    // AuxiliaryVDs becomes the copy count; for example, 2 gives the base
                    // application plus copies suffixed 00 and 01 at Commit.
                    app.Instances = mqWVDInfo.AuxiliaryVDs;
                }
                else
                {
                    MqUtilsNET.MqEventLog.LogInformation("AuxVDsOn = False");
                }
            }
            catch (Exception ex)
            {
                MqUtilsNET.MqEventLog.LogError("VD Info instance (Aux) details failure - " + ex.Message);
            }

            // Copied whether or not AuxVDsOn is set; it only has an effect when Instances is above
            // zero.
            app.CreateAppPoolInstances = mqWVDInfo.AuxAppPoolsOn;

            MqUtilsNET.MqEventLog.LogInformation("Add Application / VD to mqIISConfig");
            _mqIISConfig.MqApplications.Add(app);

            //Create App Pool from VD Info
            try
            {
                if (CreateAppPool == true)
                {
                    MqUtilsNET.MqEventLog.LogInformation("Create application from VD Info enabled");
                    MqApplicationPool appPool = new MqApplicationPool();

                    appPool.Name = mqWVDInfo.AppPoolID;

                    MqUtilsNET.MqEventLog.LogInformation("Read AppPool instance (Aux) details");
                    if (mqWVDInfo.AuxAppPoolsOn)
                    {
                        MqUtilsNET.MqEventLog.LogInformation("AuxAppPoolsOn = True, Read VD Info AuxiliaryVDs count");
                        // The pool gets the same copy count as the application, so suffixed
                        // applications find pools with matching suffixes.
                        appPool.Instances = mqWVDInfo.AuxiliaryVDs;
                    }
                    else
                    {
                        MqUtilsNET.MqEventLog.LogInformation("AuxAppPoolsOn = False");
                    }
                    // Without an AppPoolID there is no pool to create; the application keeps
                    // the site's default pool.
                    if (!string.IsNullOrEmpty(appPool.Name)) _mqIISConfig.MqApplicationPools.Add(appPool);
                }
                else
                {
                    MqUtilsNET.MqEventLog.LogInformation("Create application from VD Info not enabled");
                }
            }
            catch
            {
                // Failures here are logged and swallowed. The application entry was already added
                // above.
                MqUtilsNET.MqEventLog.LogInformation("Create application from VD Info failure");

            }
            MqUtilsNET.MqEventLog.LogInformation("End ReadVDInfo");
        }

        /// <summary>
        /// Returns false only when CommitChanges or the steps after it throw. Exceptions from
        /// ProcesssMqIISConfig, for example for an unknown site name, are not caught here and reach
        /// the caller. With no pending config, srvMgr must already have been set up through Init.
        /// </summary>
        public bool Commit()
        {
            if (_mqIISConfig != null)
            {
                MqUtilsNET.MqEventLog.LogInformation("Process mqIISConfig object");
                ProcesssMqIISConfig();                
            }
            else
            {
                MqUtilsNET.MqEventLog.LogInformation("No data to process in mqIISConfig object");               
            }

            try
            {
                MqUtilsNET.MqEventLog.LogInformation("Start commit process");
                // Writes everything staged on srvMgr in one step. Default documents are handled
                // afterwards.
                srvMgr.CommitChanges();

                //Post commit actions
                if (_IgnoreDefaultDocsOnCommit == false && _mqIISConfig != null)
                {
                    // Each application's default document is added and committed on its own, so a
                    // failure for one application is logged and the loop moves on.
                    foreach (var app in _mqIISConfig.MqApplications)
                    {
                        try
                        {
                            MqUtilsNET.MqEventLog.LogInformation("Post processing, Set Default Doc for " + app.Name);
                            //Set default doc
                            if (!string.IsNullOrEmpty(app.DefaultDoc))
                            {
                                Site TheSite;

                                // Same site resolution as CreateApplication: SiteID first, then
                                // Sites[0] for an empty name, then lookup by name.
                                if (app.SiteID != null)
                                {
                                    string SiteName = GetSiteName(app.SiteID.Value);
                                    TheSite = srvMgr.Sites[SiteName];
                                }
                                else if (app.SiteName == string.Empty)
                                {
                                    TheSite = srvMgr.Sites[0];
                                }
                                else
                                {
                                    TheSite = srvMgr.Sites[app.SiteName];
                                }

                                // This returns false rather than throwing on a duplicate entry.
                                // The commit below still runs and writes any other staged changes.
                                AddDefaultDocumentToApplication(TheSite.Name, app.Name, app.DefaultDoc);
                                srvMgr.CommitChanges();
                            }
                        }
                        catch (Exception ex)
                        {
                            MqUtilsNET.MqEventLog.LogError("Failed to process DefaultDoc for " + app.Name + " as doc already exists " + ex.Message);
                        }
                    }
                }

                MqUtilsNET.MqEventLog.LogInformation("Commit process complete");
                return true;
            }
            catch (Exception ex)
            {
                MqUtilsNET.MqEventLog.LogInformation("Error occurred during Commit");
                MqUtilsNET.MqEventLog.LogError(ex);
                return false;
            }
        }
    }
}
