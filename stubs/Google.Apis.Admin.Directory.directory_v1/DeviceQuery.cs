// Stand-in for the Chrome device search of the Directory API: space-separated terms, all of which
// must match; "key:value" terms for id (serial), asset_id, user, location, note, status,
// ethernet_mac / wifi_mac, else the word is looked for in those fields.
using System;
using Google.Apis.Admin.Directory.directory_v1.Data;

namespace Google.Apis.Admin.Directory.directory_v1
{
    internal static class DeviceQuery
    {
        public static bool Matches(string query, ChromeOsDevice d)
        {
            if (string.IsNullOrWhiteSpace(query)) return true;
            foreach (string term in query.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = term.IndexOf(':');
                string key = colon < 0 ? "" : term.Substring(0, colon).ToLowerInvariant(), value = colon < 0 ? term : term.Substring(colon + 1);
                bool ok;
                switch (key)
                {
                    case "id": ok = Starts(d.SerialNumber, value); break;
                    case "asset_id": ok = Starts(d.AnnotatedAssetId, value); break;
                    case "user": ok = Starts(d.AnnotatedUser, value); break;
                    case "location": ok = Starts(d.AnnotatedLocation, value); break;
                    case "note": ok = Starts(d.Notes, value); break;
                    case "status": ok = string.Equals(d.Status, value, StringComparison.OrdinalIgnoreCase); break;
                    case "ethernet_mac": case "wifi_mac": ok = Starts(d.MacAddress, value); break;
                    default:
                        ok = Starts(d.SerialNumber, value) || Starts(d.AnnotatedAssetId, value) || Starts(d.AnnotatedUser, value)
                            || Starts(d.AnnotatedLocation, value) || Starts(d.Notes, value);
                        break;
                }
                if (!ok) return false;
            }
            return true;
        }

        static bool Starts(string field, string value) { return field != null && field.StartsWith(value, StringComparison.OrdinalIgnoreCase); }
    }
}
