// Stand-in for the data classes of the Google Admin SDK Directory API client that the Google
// Workspace integration (GSuiteAPI) reads: users, org units, domains, the customer's address and
// the device move, named as in the JSON of the API.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Google.Apis.Admin.Directory.directory_v1.Data
{
    public partial class User
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("primaryEmail")] public string PrimaryEmail { get; set; }
        [JsonProperty("name")] public UserName Name { get; set; }
        [JsonProperty("orgUnitPath")] public string OrgUnitPath { get; set; }
        [JsonProperty("suspended")] public bool? Suspended { get; set; }
        /// <summary>As in the API: plain JSON, a list of UserLocation.</summary>
        [JsonProperty("locations")] public object Locations { get; set; }
    }

    public partial class UserName
    {
        [JsonProperty("givenName")] public string GivenName { get; set; }
        [JsonProperty("familyName")] public string FamilyName { get; set; }
        [JsonProperty("fullName")] public string FullName { get; set; }
    }

    public partial class Users
    {
        [JsonProperty("users")] public IList<User> UsersValue { get; set; }
        [JsonProperty("nextPageToken")] public string NextPageToken { get; set; }
    }

    public partial class OrgUnit
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("orgUnitPath")] public string OrgUnitPath { get; set; }
        [JsonProperty("parentOrgUnitPath")] public string ParentOrgUnitPath { get; set; }
    }

    public partial class OrgUnits
    {
        [JsonProperty("organizationUnits")] public IList<OrgUnit> OrganizationUnits { get; set; }
    }

    public partial class Domains
    {
        [JsonProperty("domainName")] public string DomainName { get; set; }
        [JsonProperty("isPrimary")] public bool? IsPrimary { get; set; }
    }

    public partial class Domains2
    {
        [JsonProperty("domains")] public IList<Domains> Domains { get; set; }
    }

    public partial class Customer
    {
        [JsonProperty("postalAddress")] public CustomerPostalAddress PostalAddress { get; set; }
    }

    public partial class CustomerPostalAddress
    {
        [JsonProperty("organizationName")] public string OrganizationName { get; set; }
        [JsonProperty("countryCode")] public string CountryCode { get; set; }
    }

    /// <summary>The other members of a device that GSuiteAPI sets (its sample devices).</summary>
    public partial class ChromeOsDevice
    {
        [JsonProperty("bootMode")] public string BootMode { get; set; }
        [JsonProperty("etag")] public string ETag { get; set; }
        [JsonProperty("ethernetMacAddress")] public string EthernetMacAddress { get; set; }
        [JsonProperty("firmwareVersion")] public string FirmwareVersion { get; set; }
        [JsonProperty("kind")] public string Kind { get; set; }
        /// <summary>
        /// Unlike the Google client, where these raw strings carry lastEnrollmentTime and lastSync,
        /// here JSON ignores them, so the tenant file neither fills nor keeps them.
        /// </summary>
        [JsonIgnore] public string LastEnrollmentTimeRaw { get; set; }
        [JsonIgnore] public string LastSyncRaw { get; set; }
        [JsonProperty("meid")] public string Meid { get; set; }
        [JsonProperty("orderNumber")] public string OrderNumber { get; set; }
        [JsonProperty("platformVersion")] public string PlatformVersion { get; set; }
        /// <summary>
        /// This is the reverse of the Google client, where SupportEndDateRaw carries supportEndDate
        /// and SupportEndDate converts it; here SupportEndDate is read directly and the raw string
        /// is not linked to it.
        /// </summary>
        [JsonIgnore] public string SupportEndDateRaw { get; set; }
        [JsonProperty("supportEndDate")] public System.DateTime? SupportEndDate { get; set; }
        [JsonProperty("willAutoRenew")] public bool? WillAutoRenew { get; set; }
    }

    public partial class ChromeOsMoveDevicesToOu
    {
        [JsonProperty("deviceIds")] public IList<string> DeviceIds { get; set; }
    }

    /// <summary>Named by GSuiteAPI only; nothing reads its members.</summary>
    public partial class MobileDevice { }
}
