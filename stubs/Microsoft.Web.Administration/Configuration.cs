// Stand-in for Microsoft.Web.Administration (IIS's configuration API): only the members the parts
// call. Like the real library it reads and writes IIS's configuration files: a server's
// applicationHost.config in $IIS_CONFIG_ROOT/<server>/ (the local server is "localhost"), and an
// application's web.config in the physical folder of its root virtual directory, where
// %SystemDrive% stands for that server's folder unless SystemDrive is set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class ServerManager : IDisposable
    {
        readonly string folder;
        readonly XDocument appHost;
        readonly Dictionary<string, XDocument> webConfigs = new Dictionary<string, XDocument>(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<string> changed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public ServerManager() : this("localhost") { }

        ServerManager(string server)
        {
            folder = Path.Combine(Environment.GetEnvironmentVariable("IIS_CONFIG_ROOT") ?? "iis", server);
            appHost = XDocument.Load(Path.Combine(folder, "applicationHost.config"));
            appHost.AddAnnotation(this);
        }

        public static ServerManager OpenRemote(string serverName) { return new ServerManager(serverName); }

        // The real one releases its native configuration objects; this one holds only files read in.
        public void Dispose() { }

        XElement Pools => ConfigurationElement.Child(ConfigurationElement.Child(appHost.Root, "system.applicationHost"), "applicationPools");

        public SiteCollection Sites => new SiteCollection(ConfigurationElement.Child(ConfigurationElement.Child(appHost.Root, "system.applicationHost"), "sites"));

        public ApplicationPoolCollection ApplicationPools => new ApplicationPoolCollection(Pools);

        public ApplicationPoolDefaults ApplicationPoolDefaults => new ApplicationPoolDefaults(ConfigurationElement.Child(Pools, "applicationPoolDefaults"));

        public Configuration GetApplicationHostConfiguration() { return new Configuration(appHost.Root, null, null); }

        public void CommitChanges()
        {
            appHost.Save(Path.Combine(folder, "applicationHost.config"));
            foreach (string file in changed)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                webConfigs[file].Save(file);
            }
            changed.Clear();
        }

        // The web.config of a folder, read once and kept until CommitChanges writes it.
        internal XDocument WebConfig(string physicalPath)
        {
            string dir = Environment.GetEnvironmentVariable("SystemDrive") == null
                ? physicalPath.Replace("%SystemDrive%", folder) : physicalPath;
            string file = Path.Combine(Environment.ExpandEnvironmentVariables(dir).Replace('\\', '/'), "web.config");
            if (!webConfigs.TryGetValue(file, out XDocument doc))
            {
                doc = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("configuration"));
                doc.Changed += (s, e) => changed.Add(file);
                webConfigs[file] = doc;
            }
            return doc;
        }
    }

    public enum OverrideMode { Inherit, Allow, Deny }

    // applicationHost.config (web == null), or the view of one application: the sections of
    // applicationHost.config and its <location> tags that apply to it, then its web.config.
    public sealed class Configuration
    {
        readonly XElement host;
        readonly string location;
        readonly XDocument web;

        internal Configuration(XElement host, string location, XDocument web) { this.host = host; this.location = location; this.web = web; }

        public ConfigurationSection GetSection(string sectionPath) { return GetSection(sectionPath, null); }

        /// <summary>
        /// Any section path is accepted and made on demand; IIS checks the path against its schema
        /// and throws for a section that is not declared.
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            if (web == null)
            {
                string at = locationPath ?? "";
                XElement el = Containers(at, false).Select(c => Walk(c, sectionPath, false)).LastOrDefault(e => e != null)
                    ?? Walk(locationPath == null ? host : Location(host, at, null), sectionPath, true);
                return new ConfigurationSection(new List<XElement> { el }, () => el, sectionPath, at);
            }
            var layers = Containers(location, true).Select(c => Walk(c, sectionPath, false)).Where(e => e != null).ToList();
            XElement own = Walk(web.Root, sectionPath, false);
            if (own != null) layers.Add(own);
            return new ConfigurationSection(layers, () => own ?? (own = Walk(web.Root, sectionPath, true)), sectionPath, location);
        }

        // The root and the <location> tags for a path; with inherited, also those of its parents.
        IEnumerable<XElement> Containers(string at, bool inherited)
        {
            if (at == "" || inherited) yield return host;
            foreach (XElement loc in host.Elements("location").OrderBy(l => ((string)l.Attribute("path") ?? "").Length))
            {
                string p = (string)loc.Attribute("path") ?? "";
                if (string.Equals(p, at, StringComparison.OrdinalIgnoreCase)
                    || inherited && (p == "" || at.StartsWith(p + "/", StringComparison.OrdinalIgnoreCase)))
                    yield return loc;
            }
        }

        internal static XElement Location(XElement host, string path, string overrideMode)
        {
            XElement loc = host.Elements("location").FirstOrDefault(l => string.Equals((string)l.Attribute("path"), path, StringComparison.OrdinalIgnoreCase)
                && (string)l.Attribute("overrideMode") == overrideMode);
            if (loc == null)
                host.Add(loc = new XElement("location", new XAttribute("path", path), overrideMode == null ? null : new XAttribute("overrideMode", overrideMode)));
            return loc;
        }

        internal static XElement Walk(XElement from, string sectionPath, bool create)
        {
            foreach (string name in sectionPath.Split('/'))
            {
                if (from == null) return null;
                from = create ? ConfigurationElement.Child(from, name) : from.Element(name);
            }
            return from;
        }
    }

    public class ConfigurationElement
    {
        readonly List<XElement> layers; // most general first; a read takes the last that has the attribute
        readonly Func<XElement> target;
        XElement element;

        internal ConfigurationElement(XElement element) : this(new List<XElement> { element }, () => element) { }

        internal ConfigurationElement(List<XElement> layers, Func<XElement> target) { this.layers = layers; this.target = target; }

        // Where writes go; made in the file on the first write.
        internal XElement Element => element ?? (element = target());

        internal static XElement Child(XElement parent, string name)
        {
            XElement child = parent.Element(name);
            if (child == null) parent.Add(child = new XElement(name));
            return child;
        }

        public object this[string attributeName]
        {
            get { return GetAttributeValue(attributeName); }
            set { SetAttributeValue(attributeName, value); }
        }

        // An attribute that no layer sets reads as its schema's default, as IIS gives it; only the
        // attributes that the parts read are known here (anonymousAuthentication's and processModel's).
        static readonly Dictionary<string, object> Defaults = new Dictionary<string, object> { { "userName", "" }, { "password", "" } };

        public object GetAttributeValue(string attributeName)
        {
            // Values come back as the raw strings of the XML, and an unset attribute with no
            // default listed here reads as null; IIS returns the schema's type (a bool, a number,
            // a TimeSpan) and throws for an attribute its schema lacks.
            object value = layers.Select(l => (string)l.Attribute(attributeName)).LastOrDefault(v => v != null);
            return value ?? (Defaults.TryGetValue(attributeName, out object schemaDefault) ? schemaDefault : null);
        }

        public void SetAttributeValue(string attributeName, object value)
        {
            Element.SetAttributeValue(attributeName, value is bool b ? (b ? "true" : "false") : value.ToString());
        }

        public ConfigurationAttribute GetAttribute(string attributeName) { return new ConfigurationAttribute(GetAttributeValue(attributeName)); }

        public ConfigurationElementCollection GetCollection(string collectionName)
        {
            // The item tag is fixed here: binding for bindings and add for every other collection,
            // and only files puts nearer entries first; IIS takes both the tag and the merge order
            // from the section's schema.
            return new ConfigurationElementCollection(layers.Select(l => l.Element(collectionName)).Where(e => e != null).ToList(),
                () => Child(Element, collectionName), collectionName == "bindings" ? "binding" : "add", collectionName == "files");
        }
    }

    public sealed class ConfigurationAttribute
    {
        internal ConfigurationAttribute(object value) { Value = value; }
        public object Value { get; }
    }

    public sealed class ConfigurationSection : ConfigurationElement
    {
        readonly string sectionPath, location;

        internal ConfigurationSection(List<XElement> layers, Func<XElement> target, string sectionPath, string location) : base(layers, target)
        {
            this.sectionPath = sectionPath;
            this.location = location;
        }

        // As IIS does, the section moves into a <location path="…" overrideMode="…"> tag.
        public OverrideMode OverrideMode
        {
            // There is only a setter here; IIS's OverrideMode can also be read.
            set
            {
                XElement el = Element, host = el.Document.Root;
                XElement to = Configuration.Walk(Configuration.Location(host, location, value.ToString()), sectionPath, true);
                if (to == el) return;
                XElement parent = el.Parent;
                el.Remove();
                to.ReplaceWith(el);
                while (parent != host && !parent.HasElements && (parent.Name == "location" || !parent.HasAttributes))
                {
                    XElement up = parent.Parent;
                    parent.Remove();
                    parent = up;
                }
            }
        }
    }

    // A collection's items are the child elements of one tag; in an application's view the
    // layers add up, <clear/> and <remove …/> taking away what the layers above added. A layer's
    // own entries follow the inherited ones, or, where the schema merges nearer entries first
    // (defaultDocument's files), come before them.
    public class ConfigurationElementCollectionBase<T> : ConfigurationElement, IEnumerable<T> where T : ConfigurationElement
    {
        static readonly string[] Keys = { "name", "path", "value", "bindingInformation" };
        readonly List<XElement> parents;
        readonly string itemName;
        readonly Func<XElement, T> wrap;
        readonly bool nearerFirst;

        internal ConfigurationElementCollectionBase(List<XElement> parents, Func<XElement> target, string itemName, Func<XElement, T> wrap, bool nearerFirst = false)
            : base(parents, target)
        {
            this.parents = parents;
            this.itemName = itemName;
            this.wrap = wrap;
            this.nearerFirst = nearerFirst;
        }

        List<XElement> Items()
        {
            var items = new List<XElement>();
            foreach (XElement parent in parents)
            {
                var own = new List<XElement>();
                foreach (XElement e in parent.Elements())
                {
                    if (e.Name == "clear") { items.Clear(); own.Clear(); }
                    else if (e.Name == "remove") { items.RemoveAll(i => Matches(i, e)); own.RemoveAll(i => Matches(i, e)); }
                    else if (e.Name == itemName) own.Add(e);
                }
                items.InsertRange(nearerFirst ? 0 : items.Count, own);
            }
            return items;
        }

        static bool Matches(XElement item, XElement key)
        {
            return key.Attributes().All(a => string.Equals((string)item.Attribute(a.Name), a.Value, StringComparison.OrdinalIgnoreCase));
        }

        public T this[int index] => wrap(Items()[index]);

        public T CreateElement() { return wrap(new XElement(itemName)); }

        public T Add(T element)
        {
            XAttribute key = Keys.Select(k => element.Element.Attribute(k)).FirstOrDefault(a => a != null);
            if (key != null && Items().Any(i => Matches(i, new XElement(itemName, new XAttribute(key)))))
                throw new COMException("Cannot add duplicate collection entry of type '" + itemName + "' with unique key attribute '"
                    + key.Name + "' set to '" + key.Value + "'", unchecked((int)0x800700B7));
            Element.Add(element.Element);
            return element;
        }

        /// <summary>
        /// The item's tag is taken out of whatever file holds it; when IIS removes an item
        /// inherited from a higher level, it writes a remove entry at this level instead.
        /// </summary>
        public void Remove(T element) { element.Element.Remove(); }

        public IEnumerator<T> GetEnumerator() { return Items().Select(wrap).GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public sealed class ConfigurationElementCollection : ConfigurationElementCollectionBase<ConfigurationElement>
    {
        internal ConfigurationElementCollection(List<XElement> parents, Func<XElement> target, string itemName, bool nearerFirst)
            : base(parents, target, itemName, e => new ConfigurationElement(e), nearerFirst) { }
    }
}
