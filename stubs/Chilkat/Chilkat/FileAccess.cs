// Stand-in for the Chilkat library's FileAccess object: writing a text file in a charset.
using System;
using System.IO;
using System.Text;

namespace Chilkat
{
    public class FileAccess
    {
        public bool WriteEntireTextFile(string path, string text, string charset, bool includePreamble)
        {
            return Write(path, text, charset, includePreamble);
        }

        internal static bool Write(string path, string text, string charset, bool bom)
        {
            try
            {
                // Here the preamble flag only counts for utf-8, while Chilkat applies
                // includePreamble to its Unicode charsets.
                Encoding encoding = string.Equals(charset, "utf-8", StringComparison.OrdinalIgnoreCase)
                    ? new UTF8Encoding(bom) : Encoding.GetEncoding(charset);
                File.WriteAllText(path, text, encoding);
                return true;
            }
            catch (Exception) { return false; }
        }
    }
}
