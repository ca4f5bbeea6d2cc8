// Stand-in for Microsoft.Web.Administration: sites, applications, virtual directories and
// application pools, as elements of applicationHost.config (see Configuration.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ManagedPipelineMode { Integrated, Classic }

    public enum ProcessModelIdentityType { LocalSystem, LocalService, NetworkService, SpecificUser, ApplicationPoolIdentity }

    public sealed class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(XElement sites) : base(new List<XElement> { sites }, () => sites, "site", e => new Site(e)) { }

        public Site this[string name] => this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public Site Add(string name, string physicalPath, int port)
        {
            Site site = CreateElement();
            site.Element.Add(new XAttribute("name", name), new XAttribute("id", this.Select(s => s.Id).DefaultIfEmpty(0).Max() + 1));
            site.Applications.Add("/", physicalPath);
            site.Element.Add(new XElement("bindings", new XElement("binding", new XAttribute("protocol", "http"), new XAttribute("bindingInformation", "*:" + port + ":"))));
            return Add(site);
        }
    }

    public sealed class Site : ConfigurationElement
    {
        internal Site(XElement e) : base(e) { }
        /// <summary>
        /// Name is read-only in this stub, while the library lets a site's name be set too.
        /// </summary>
        public string Name => (string)this["name"];
        public long Id => long.Parse((string)this["id"]);
        public ApplicationCollection Applications => new ApplicationCollection(Element);
        public ApplicationDefaults ApplicationDefaults => new ApplicationDefaults(Child(Element, "applicationDefaults"));
    }

    public sealed class ApplicationDefaults : ConfigurationElement
    {
        internal ApplicationDefaults(XElement e) : base(e) { }
        /// <summary>
        /// ApplicationPoolName has only a setter in this stub, while the library's
        /// ApplicationDefaults.ApplicationPoolName can also be read.
        /// </summary>
        public string ApplicationPoolName { set { this["applicationPool"] = value; } }
    }

    public sealed class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        internal ApplicationCollection(XElement site) : base(new List<XElement> { site }, () => site, "application", e => new Application(e)) { }

        public Application this[string path] => this.FirstOrDefault(a => string.Equals(a.Path, path, StringComparison.OrdinalIgnoreCase));

        public Application Add(string path, string physicalPath)
        {
            Application app = CreateElement();
            app.Path = path;
            VirtualDirectory root = app.VirtualDirectories.CreateElement();
            root.Path = "/";
            root.PhysicalPath = physicalPath;
            app.VirtualDirectories.Add(root);
            return Add(app);
        }
    }

    public sealed class Application : ConfigurationElement
    {
        internal Application(XElement e) : base(e) { }
        public string Path { get { return (string)this["path"]; } set { this["path"] = value; } }
        /// <summary>
        /// ApplicationPoolName has only a setter here, while the library's
        /// Application.ApplicationPoolName can be read as well as set.
        /// </summary>
        public string ApplicationPoolName { set { this["applicationPool"] = value; } }
        public VirtualDirectoryCollection VirtualDirectories => new VirtualDirectoryCollection(Element);

        // The application's view: applicationHost.config's sections for "<site><path>", then the
        // web.config in the folder of its root virtual directory.
        public Configuration GetWebConfiguration()
        {
            string location = ((string)Element.Parent.Attribute("name") + Path).TrimEnd('/');
            ServerManager manager = Element.Document.Annotation<ServerManager>();
            return new Configuration(Element.Document.Root, location, manager.WebConfig(VirtualDirectories.First(v => v.Path == "/").PhysicalPath));
        }
    }

    public sealed class VirtualDirectoryCollection : ConfigurationElementCollectionBase<VirtualDirectory>
    {
        internal VirtualDirectoryCollection(XElement app) : base(new List<XElement> { app }, () => app, "virtualDirectory", e => new VirtualDirectory(e)) { }
    }

    public sealed class VirtualDirectory : ConfigurationElement
    {
        internal VirtualDirectory(XElement e) : base(e) { }
        public string Path { get { return (string)this["path"]; } set { this["path"] = value; } }
        public string PhysicalPath { get { return (string)this["physicalPath"]; } set { this["physicalPath"] = value; } }
    }

    public sealed class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(XElement pools) : base(new List<XElement> { pools }, () => pools, "add", e => new ApplicationPool(e)) { }

        public ApplicationPool Add(string name)
        {
            ApplicationPool pool = CreateElement();
            pool["name"] = name;
            return Add(pool);
        }
    }

    public sealed class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XElement e) : base(e) { }
        /// <summary>
        /// Name is read-only in this stub, while the library's ApplicationPool.Name can also be
        /// set.
        /// </summary>
        public string Name => (string)this["name"];
        /// <summary>
        /// QueueLength and the three settings after it are write-only in this stub, as are the
        /// settings of the cpu, processModel, periodicRestart and failure elements below, while the
        /// library's properties of these names can be read as well as set.
        /// </summary>
        public long QueueLength { set { this["queueLength"] = value; } }
        public string ManagedRuntimeVersion { set { this["managedRuntimeVersion"] = value; } }
        public bool Enable32BitAppOnWin64 { set { this["enable32BitAppOnWin64"] = value; } }
        public ManagedPipelineMode ManagedPipelineMode { set { this["managedPipelineMode"] = value; } }
        public ApplicationPoolCpu Cpu => new ApplicationPoolCpu(Child(Element, "cpu"));
        public ApplicationPoolProcessModel ProcessModel => new ApplicationPoolProcessModel(Child(Element, "processModel"));
        public ApplicationPoolRecycling Recycling => new ApplicationPoolRecycling(Child(Element, "recycling"));
        public ApplicationPoolFailure Failure => new ApplicationPoolFailure(Child(Element, "failure"));
    }

    public sealed class ApplicationPoolDefaults : ConfigurationElement
    {
        internal ApplicationPoolDefaults(XElement e) : base(e) { }
        public ApplicationPoolProcessModel ProcessModel => new ApplicationPoolProcessModel(Child(Element, "processModel"));
    }

    public sealed class ApplicationPoolCpu : ConfigurationElement
    {
        internal ApplicationPoolCpu(XElement e) : base(e) { }
        public long Limit { set { this["limit"] = value; } }
    }

    public sealed class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XElement e) : base(e) { }
        public TimeSpan IdleTimeout { set { this["idleTimeout"] = value; } }
        public bool PingingEnabled { set { this["pingingEnabled"] = value; } }
        public long MaxProcesses { set { this["maxProcesses"] = value; } }
        public ProcessModelIdentityType IdentityType { set { this["identityType"] = value; } }
        /// <summary>
        /// UserName is read-only in this stub, while the library's process model lets it be set
        /// too.
        /// </summary>
        public string UserName => (string)this["userName"];
    }

    public sealed class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(XElement e) : base(e) { }
        public ApplicationPoolPeriodicRestart PeriodicRestart => new ApplicationPoolPeriodicRestart(Child(Element, "periodicRestart"));
    }

    public sealed class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(XElement e) : base(e) { }
        public long Memory { set { this["memory"] = value; } }
        public long PrivateMemory { set { this["privateMemory"] = value; } }
        public long Requests { set { this["requests"] = value; } }
        public TimeSpan Time { set { this["time"] = value; } }
    }

    public sealed class ApplicationPoolFailure : ConfigurationElement
    {
        internal ApplicationPoolFailure(XElement e) : base(e) { }
        public bool RapidFailProtection { set { this["rapidFailProtection"] = value; } }
    }
}
