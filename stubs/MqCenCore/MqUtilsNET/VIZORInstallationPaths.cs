// Stand-in for the maker's installation paths: the folder of outside import files is the
// setting MQ_EXTERNAL_IMPORTS (environment), else ExternalImports beside the logon info file.
using System;
using System.IO;

namespace MqUtilsNET
{
    public static partial class VIZORInstallationPaths
    {
        public static string ExternalImportsFolder()
        {
            string folder = Environment.GetEnvironmentVariable("MQ_EXTERNAL_IMPORTS");
            if (!string.IsNullOrEmpty(folder)) return folder;
            string logon = MqCenCore.VNLogonInfoFile.GetServiceLogonInfoFile();
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(logon ?? ".")), "ExternalImports");
        }
    }
}
