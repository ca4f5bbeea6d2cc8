// Stand-in for the Chilkat mail component's e-mail object (CHILKATMAILLib): a message read from its
// MIME text (headers, then the body after the first blank line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace CHILKATMAILLib
{
    public class ChilkatEmail2
    {
        readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Body { get; }

        public ChilkatEmail2(string mime)
        {
            int end = mime.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            string header = end < 0 ? mime : mime.Substring(0, end);
            Body = end < 0 ? "" : mime.Substring(end + 4);
            foreach (string line in Regex.Replace(header, "\r\n[ \t]+", " ").Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                int colon = line.IndexOf(':');
                if (colon > 0 && !_headers.ContainsKey(line.Substring(0, colon).Trim()))
                    _headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
        }

        public string From => GetHeaderField("From");
        public string Subject => GetHeaderField("Subject");

        /// <summary>The Date header (RFC 5322) in UTC; DateTime.MinValue when absent or unreadable.</summary>
        public DateTime EmailDate
        {
            get
            {
                string date = Regex.Replace(GetHeaderField("Date"), @"^\w+,\s*|\s*\(.*\)$", "");
                date = Regex.Replace(date, @"([+-]\d\d)(\d\d)$", "$1:$2");
                return DateTimeOffset.TryParseExact(date, new[] { "d MMM yyyy HH:mm:ss zzz", "d MMM yyyy HH:mm zzz" },
                    CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out DateTimeOffset d) ? d.UtcDateTime : DateTime.MinValue;
            }
        }

        public string GetHeaderField(string name) { return _headers.TryGetValue(name, out string value) ? value : ""; }
    }
}
