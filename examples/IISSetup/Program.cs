// Plays an installer's part with IISManager: applies an XML set-up, asks what IIS now holds, makes
// a pool, site and application directly, writes the set-up back out and runs a configuration script.
// Usage: IISSetup <set-up.xml> [script]
using System;
using Microsoft.Win32;
using MqIISUtil;

static class Program
{
    static void Main(string[] args)
    {
        // IIS's own setup writes this key on every machine with IIS; the stand-in IIS has no setup.
        using (RegistryKey inetStp = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\InetStp"))
            if (inetStp.GetValue("MajorVersion") == null) { inetStp.SetValue("MajorVersion", 10); inetStp.SetValue("MinorVersion", 0); }

        var iis = new IISManager();
        iis.Init();
        iis.ReadConfig(args[0]);
        Console.WriteLine("Commit: " + iis.Commit());

        const string site = "Default Web Site";
        Console.WriteLine("GetSites: " + string.Join(", ", iis.GetSites()));
        Console.WriteLine("GetSitesByID: " + string.Join(", ", iis.GetSitesByID()));
        int id = iis.GetSiteID(site);
        Console.WriteLine("GetSiteID: " + id);
        Console.WriteLine("ApplicationExists MqWeb: " + iis.ApplicationExists(site, "MqWeb"));
        Console.WriteLine("ApplicationExists MqTemp: " + iis.ApplicationExists(site, "MqTemp"));
        Console.WriteLine("VirtualDirectoryExists MqDocs: " + iis.VirtualDirectoryExists(site, "MqDocs"));
        Console.WriteLine("GetPhysicalPath: " + iis.GetPhysicalPath(id, "MqWeb"));
        Console.WriteLine("GetDefaultDocs: " + string.Join(", ", iis.GetDefaultDocs(id, "MqWeb")));
        Console.WriteLine("GetAnonymousUsername: " + iis.GetAnonymousUsername(id, "MqWeb"));
        Console.WriteLine("GetURL: " + iis.GetURL(id, "MqWeb", true));
        Console.WriteLine("GetIISMajorVersion: " + iis.GetIISMajorVersion());
        // Mono has no list of services to ask (ServiceController.GetServices throws there).
        try { Console.WriteLine("IsW3SVCInstalled: " + iis.IsW3SVCInstalled()); }
        catch (NotImplementedException ex) { Console.WriteLine("IsW3SVCInstalled: " + ex.Message); }
        iis.WriteConfig(args[0] + ".out");

        iis.ClearMqIISConfig();
        iis.CreateApplicationPool("MqDirectPool", "v4.0", true);
        iis.CreateSite("MqSite", @"%SystemDrive%\inetpub\mqsite", 8080);
        iis.CreateApplication("MqSite", "Direct", @"%SystemDrive%\inetpub\direct");
        iis.CreateVirtualDirectory(new MqVirtualDirectory { SiteName = "MqSite", ApplicationName = "Direct", Name = "Files", PhysicalLocation = @"%SystemDrive%\inetpub\files" });
        iis.CreateApplication("MqSite", "Gone", @"%SystemDrive%\inetpub\gone");
        iis.DeleteApplication("MqSite", "Gone");
        Console.WriteLine("Commit: " + iis.Commit());
        Console.WriteLine("ApplicationExists Direct: " + iis.ApplicationExists("MqSite", "Direct") + ", Gone: " + iis.ApplicationExists("MqSite", "Gone"));
        Console.WriteLine("GetURL MqSite/Direct: " + iis.GetURL(iis.GetSiteID("MqSite"), "Direct", false));
        Console.WriteLine("GetAnonymousPassword MqSite/Direct: \"" + iis.GetAnonymousPassword(iis.GetSiteID("MqSite"), "Direct") + "\"");

        if (args.Length > 1) Console.WriteLine("ExecuteConfigIISBat: " + iis.ExecuteConfigIISBat(args[1]));
    }
}
