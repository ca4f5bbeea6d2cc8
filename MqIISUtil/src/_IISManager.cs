/*
 * Declares the members that COM clients can call on the IIS manager. It is a dual interface with a
 * fixed GUID, so script hosts that bind late through IDispatch and clients compiled against the
 * vtable can both use it. For a dual interface the order of members sets the vtable slots: adding
 * members at the end keeps compiled clients working, while reordering or removing members breaks
 * them.
 */
using System.Runtime.InteropServices;

namespace MqIISUtil
{
    /// <summary>
    /// The COM interface of IISManager, for installers and scripts.
    /// </summary>
    [ComVisible(true)]
    [Guid("5B0F2C7E-3A41-4E8D-9C6B-2D7A8E1F4B30")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface _IISManager
    {
        /// <summary>
        /// As a property on a dual interface, it appears to COM as a pair of get and put accessors.
        /// </summary>
        bool IgnoreDefaultDocsOnCommit { get; set; }
        /// <summary>
        /// COM has no overloading, so when a type library is exported, the second Init and the
        /// other repeated names get a numeric suffix, such as Init_2.
        /// </summary>
        void Init();
        void Init(string ServerName);
        bool ExecuteConfigIISBat(string BatchFile);
        void EnableLoggingToEventLog();
        void EnableLoggingToFile(string LogFilePathFileName);
        void DisableLogging();
        void AssignSiteAppPool(string SiteName, string ApplicationPoolName);
        void CreateApplicationPool(MqApplicationPool mqAppPool);
        bool ApplicationPoolExists(string ApplicationPoolName);
        void CreateApplicationPool(string ApplicationPoolName, string RuntimeVerion, bool IsClassic);
        Microsoft.Web.Administration.Application GetApplication(string SiteName, string ApplicationName);
        bool ApplicationExists(string SiteName, string ApplicationName);
        void CreateApplication(string SiteName, string ApplicationName, string PhysicalPath);
        void DeleteApplication(string SiteName, string ApplicationName);
        void DeleteApplication(MqApplication mqApplication);
        Microsoft.Web.Administration.Application CreateApplication(MqApplication mqApplication);
        void CreateVirtualDirectory(MqVirtualDirectory mqVirtualDirectory);
        void CreateVirtualDirectory(string SiteName, string VirtualDirectoryName, string VirtualDirectoryPhysicalLocation);
        bool VirtualDirectoryExists(string SiteName, string VirtualDirectoryName);
        void CreateSite(string SiteName, string PhysicalLocation, int Port);
        /// <summary>
        /// Arrays of object reach COM as SAFEARRAYs of VARIANT, which script hosts can walk.
        /// </summary>
        object[] GetSites();
        object[] GetSitesByID();
        string GetSiteName(int SiteID);
        int GetSiteID(string SiteName);
        bool AddDefaultDocumentToApplication(string SiteName, string ApplicationName, string DocumentName);
        bool ApplicationOrVirtualDirectoryExists(string SiteName, string Name);
        void DisableAnonymousUser(string Location);
        void EnableWindowsAuthentication(string Location);
        void DisableWindowsAuthentication(string Location);
        void SetAnonymousUser(string Location, string Username, string Password, bool PasswordEncrytped);
        void EnableAnonymousUser(string Location);
        string GetAnonymousUsername(int SiteID, string ApplicationName);
        string GetAnonymousPassword(int SiteID, string ApplicationName);
        string GetPhysicalPath(int SiteID, string ApplicationName);
        object[] GetDefaultDocs(int SiteID, string ApplicationName);
        string GetDefaultDoc(int SiteID, string ApplicationName);
        string GetURL(int SiteID, string ApplicationName, bool ReturnDefaultDoc);
        string GetDefaultWAMUserName();
        bool IsW3SVCInstalled();
        int GetIISMajorVersion();
        void EnableOverride(string Configuartion, string SiteName);
        void EnableOverride(string Configuartion);
        void ClearMqIISConfig();
        /// <summary>
        /// The two ReadConfig overloads take the set-up either as a path to an XML file or as an
        /// MqIISConfig already built in memory, the type that
        /// XMLHelper.DeserializeObject&lt;MqIISConfig&gt; returns.
        /// </summary>
        void ReadConfig(string ConfigPathFileName);
        void ReadConfig(MqIISConfig mqIISConfig);
        void ReadConfigAndCommit(string ConfigPathFileName);
        void WriteConfig(string ConfigPathFileName);
        /// <summary>
        /// The optional CreateAppPool parameter is exported with its default of false, so a COM
        /// caller may leave it out.
        /// </summary>
        void ReadVDInfo(object mqVDInfo, bool CreateAppPool = false);
        bool Commit();
    }
}
