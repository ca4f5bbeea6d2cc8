// Stand-in for the Google Workspace tenant behind the Directory API: a JSON file whose path is
// the setting GOOGLE_TENANT_FILE (environment), or DirectoryService.TenantFile.
using System.Collections.Generic;
using System.IO;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Newtonsoft.Json;

namespace Google.Apis.Admin.Directory.directory_v1
{
    public partial class Tenant
    {
        [JsonProperty("customer")] public Customer Customer { get; set; }
        [JsonProperty("chromeosdevices")] public List<ChromeOsDevice> Chromeosdevices { get; set; } = new List<ChromeOsDevice>();
        [JsonProperty("groups")] public List<Group> Groups { get; set; } = new List<Group>();

        public static Tenant Load(string path) { return JsonConvert.DeserializeObject<Tenant>(File.ReadAllText(path)); }

        public void Save(string path) { File.WriteAllText(path, JsonConvert.SerializeObject(this, Formatting.Indented)); }

        /// <summary>The customer id of a request: the tenant's own id or the alias my_customer.</summary>
        public void CheckCustomer(string customerId)
        {
            if (customerId != "my_customer" && (Customer == null || customerId != Customer.Id))
                throw new Google.GoogleApiException("admin", "Bad Request: no customer " + customerId) { HttpStatusCode = System.Net.HttpStatusCode.BadRequest };
        }
    }
}
