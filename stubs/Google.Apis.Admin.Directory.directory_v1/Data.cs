// Stand-in for the data classes of the Google Admin SDK Directory API client: the members the
// parts read, named as in the JSON of the API.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Google.Apis.Admin.Directory.directory_v1.Data
{
    public partial class ChromeOsDevice
    {
        [JsonProperty("deviceId")] public string DeviceId { get; set; }
        [JsonProperty("serialNumber")] public string SerialNumber { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
        [JsonProperty("annotatedUser")] public string AnnotatedUser { get; set; }
        [JsonProperty("annotatedAssetId")] public string AnnotatedAssetId { get; set; }
        [JsonProperty("annotatedLocation")] public string AnnotatedLocation { get; set; }
        [JsonProperty("notes")] public string Notes { get; set; }
        [JsonProperty("orgUnitPath")] public string OrgUnitPath { get; set; }
        [JsonProperty("model")] public string Model { get; set; }
        [JsonProperty("osVersion")] public string OsVersion { get; set; }
        [JsonProperty("macAddress")] public string MacAddress { get; set; }
        [JsonProperty("lastSync")] public DateTime? LastSync { get; set; }
        [JsonProperty("lastEnrollmentTime")] public DateTime? LastEnrollmentTime { get; set; }
    }

    public partial class ChromeOsDevices
    {
        [JsonProperty("chromeosdevices")] public IList<ChromeOsDevice> Chromeosdevices { get; set; }
        [JsonProperty("nextPageToken")] public string NextPageToken { get; set; }
    }

    public partial class Group
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("email")] public string Email { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        /// <summary>Tenant file only: the primary emails or ids of the group's members.</summary>
        [JsonProperty("members")] public IList<string> Members { get; set; }
    }

    public partial class Groups
    {
        [JsonProperty("groups")] public IList<Group> GroupsValue { get; set; }
        [JsonProperty("nextPageToken")] public string NextPageToken { get; set; }
    }

    public partial class UserLocation
    {
        [JsonProperty("area")] public string Area { get; set; }
        [JsonProperty("buildingId")] public string BuildingId { get; set; }
        [JsonProperty("deskCode")] public string DeskCode { get; set; }
        [JsonProperty("floorName")] public string FloorName { get; set; }
        [JsonProperty("floorSection")] public string FloorSection { get; set; }
        [JsonProperty("type")] public string Type { get; set; }
    }

    public partial class Customer
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("customerDomain")] public string CustomerDomain { get; set; }
    }
}
