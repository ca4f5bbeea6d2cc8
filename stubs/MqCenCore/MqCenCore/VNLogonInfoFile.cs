// Stand-in for the maker's logon info file: "Name=Value" lines; its path is MQ_LOGON_INFO.
using System;
using System.IO;

namespace MqCenCore
{
    public class VNLogonInfoFile
    {
        public string User { get; }
        public string CenSessionFile { get; }

        public VNLogonInfoFile(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq < 0) continue;
                string name = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                if (name == "User") User = value;
                else if (name == "CenSessionFile") CenSessionFile = value;
            }
        }

        public static string GetServiceLogonInfoFile() { return Environment.GetEnvironmentVariable("MQ_LOGON_INFO"); }
    }
}
