/*
 * Holds the IIS set-up as plain property classes that XmlSerializer can read and write: a server
 * name and lists of application pools, virtual directories, applications, override strings and
 * applications to remove. XMLHelper turns a string of XML into any of these types and back, making
 * a new XmlSerializer for the type on each call. The serializer creates each object through its
 * parameterless constructor before it fills in the elements it finds, so any element the XML
 * leaves out keeps the default from the property initializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

namespace MqIISUtil
{
    /// <summary>
    /// The declarative set-up that ReadConfig reads from XML and Commit applies.
    /// </summary>
    public class MqIISConfig
    {
        public string ServerName { get; set; } = "";
        public List<MqApplicationPool> MqApplicationPools { get; set; } = new List<MqApplicationPool>();
        public List<MqVirtualDirectory> MqVirtualDirectories { get; set; } = new List<MqVirtualDirectory>();
        public List<MqApplication> MqApplications { get; set; } = new List<MqApplication>();
        public List<string> MqOverrides { get; set; } = new List<string>();
        /// <summary>
        /// Same type as MqApplications, but kept in a separate list and serialized under a separate
        /// element named after this property.
        /// </summary>
        public List<MqApplication> MqApplicationsRemove { get; set; } = new List<MqApplication>();
    }

    /// <summary>
    /// An application pool; the defaults are IIS's own for a new pool.
    /// </summary>
    public class MqApplicationPool : ICloneable
    {
        public string Name { get; set; } = "";
        public int Instances { get; set; }
        public int AppPoolQueueLength { get; set; } = 1000;
        public int CPULimit { get; set; }
        /// <summary>
        /// 1200 seconds is 20 minutes of idle time.
        /// </summary>
        public int IdleTimeoutSeconds { get; set; } = 1200;
        public int PeriodicRestartMemory { get; set; }
        public int PeriodicRestartRequests { get; set; }
        /// <summary>
        /// 1740 minutes times 60 gives 104,400 seconds, which is 29 hours.
        /// </summary>
        public int PeriodicRestartTimeSeconds { get; set; } = 1740 * 60;
        public bool PingingEnabled { get; set; } = true;
        public bool RapidFailProtection { get; set; } = true;
        public int ProcessesLimit { get; set; } = 1;
        public string Runtime { get; set; } = "v4.0";
        public bool Enable32bit { get; set; }
        /// <summary>A ProcessModelIdentityType name; empty keeps the server's default.</summary>
        public string Identity { get; set; } = "";
        public bool IsClassic { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, and every member here is a value type or an
        /// immutable string, so changing the clone leaves the original as it was.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
    }

    public class MqApplication : ICloneable
    {
        public int? SiteID { get; set; }
        public string SiteName { get; set; } = "";
        public string Name { get; set; } = "";
        public string PhysicalLocation { get; set; } = "";
        public string AppPoolName { get; set; } = "";
        /// <summary>Null leaves Windows authentication as it is.</summary>
        public bool? WindowsAuthentication { get; set; }
        public string AnonymousUsername { get; set; } = "";
        public string AnonymousPassword { get; set; } = "";
        public bool AnonymousPasswordEncrypted { get; set; }
        public string DefaultDoc { get; set; } = "";
        public int Instances { get; set; }
        public bool CreateAppPoolInstances { get; set; }

        /// <summary>
        /// Nullable ints and bools are value types too, so this shallow copy is just as independent
        /// as the pool's.
        /// </summary>
        public object Clone() { return MemberwiseClone(); }
    }

    public class MqVirtualDirectory
    {
        public int? SiteID { get; set; }
        public string SiteName { get; set; } = "";
        public string ApplicationName { get; set; } = "";
        public string Name { get; set; } = "";
        public string PhysicalLocation { get; set; } = "";
        public int Instances { get; set; }
    }

    public static class XMLHelper
    {
        /// <summary>
        /// Deserialize throws InvalidOperationException when the XML does not match T, and a null
        /// string already fails in the StringReader constructor.
        /// </summary>
        public static T DeserializeObject<T>(string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public static string SerializeObject<T>(T value)
        {
            using (var writer = new Utf8StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                // ToString runs before the using block disposes the writer and returns the whole
                // text, including the declaration that names UTF-8.
                return writer.ToString();
            }
        }

        // The XML declaration names the writer's encoding; the text is written out as UTF-8.
        class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
