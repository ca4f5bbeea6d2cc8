// Stand-in for the resources of the Google Admin SDK Directory API client that the Google Workspace
// integration (GSuiteAPI) calls: users, org units, customer, domains, and moving and updating Chrome
// devices. Reads, and for changes writes, the tenant JSON file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Google.Apis.Admin.Directory.directory_v1.Data;

namespace Google.Apis.Admin.Directory.directory_v1
{
    public partial class DirectoryService
    {
        /// <summary>
        /// Each access builds a new resource object. The client library creates its resources once
        /// in the constructor and always returns the same ones.
        /// </summary>
        public virtual UsersResource Users => new UsersResource(this);
        public virtual OrgunitsResource Orgunits => new OrgunitsResource(this);
        public virtual CustomersResource Customers => new CustomersResource(this);
        public virtual DomainsResource Domains => new DomainsResource(this);

        internal void SaveTenant(Tenant tenant) { tenant.Save(TenantFile); }

        internal static GoogleApiException Error(HttpStatusCode status, string message)
        {
            return new GoogleApiException("admin", message) { HttpStatusCode = status };
        }
    }

    public partial class Tenant
    {
        [Newtonsoft.Json.JsonProperty("users")] public List<User> Users { get; set; } = new List<User>();
        [Newtonsoft.Json.JsonProperty("orgunits")] public List<OrgUnit> Orgunits { get; set; } = new List<OrgUnit>();
        [Newtonsoft.Json.JsonProperty("domains")] public List<Domains> Domains { get; set; } = new List<Domains>();
    }

    public partial class ChromeosdevicesResource
    {
        public virtual MoveDevicesToOuRequest MoveDevicesToOu(ChromeOsMoveDevicesToOu body, string customerId, string orgUnitPath)
        {
            return new MoveDevicesToOuRequest(_service, body, customerId, orgUnitPath);
        }

        public virtual UpdateRequest Update(ChromeOsDevice body, string customerId, string deviceId)
        {
            return new UpdateRequest(_service, body, customerId, deviceId);
        }

        public class MoveDevicesToOuRequest
        {
            readonly DirectoryService _service;
            readonly ChromeOsMoveDevicesToOu _body;
            readonly string _customerId, _orgUnitPath;

            public MoveDevicesToOuRequest(DirectoryService service, ChromeOsMoveDevicesToOu body, string customerId, string orgUnitPath)
            {
                _service = service; _body = body; _customerId = customerId; _orgUnitPath = orgUnitPath;
            }

            /// <summary>Moves the devices to the org unit, which must exist; the answer has an empty body.
            /// orgUnitPath is required: the client library refuses an empty one before calling Google.</summary>
            public virtual string Execute()
            {
                var orgUnitPath = new Google.Apis.Discovery.Parameter { Name = "orgUnitPath", IsRequired = true, ParameterType = "query" };
                if (!Google.Apis.Requests.Parameters.ParameterValidator.ValidateParameter(orgUnitPath, _orgUnitPath, out string error))
                    throw new GoogleApiException(_service.Name, "Parameter validation failed for \"" + orgUnitPath.Name + "\" : " + error);
                Tenant tenant = _service.LoadTenant();
                tenant.CheckCustomer(_customerId);
                string path = "/" + _orgUnitPath.Trim('/');
                if (path != "/" && !tenant.Orgunits.Any(o => string.Equals(o.OrgUnitPath, path, StringComparison.OrdinalIgnoreCase)))
                    throw DirectoryService.Error(HttpStatusCode.BadRequest, "Invalid Input: Invalid Org Unit " + _orgUnitPath);
                foreach (string id in _body?.DeviceIds ?? new string[0])
                {
                    ChromeOsDevice device = tenant.Chromeosdevices.FirstOrDefault(d => d.DeviceId == id)
                        ?? throw DirectoryService.Error(HttpStatusCode.BadRequest, "Invalid Input: no device " + id);
                    device.OrgUnitPath = path;
                }
                _service.SaveTenant(tenant);
                return "";
            }
        }

        public class UpdateRequest
        {
            readonly DirectoryService _service;
            readonly ChromeOsDevice _body;
            readonly string _customerId, _deviceId;

            public UpdateRequest(DirectoryService service, ChromeOsDevice body, string customerId, string deviceId)
            {
                _service = service; _body = body; _customerId = customerId; _deviceId = deviceId;
            }

            /// <summary>Sets the device's updatable properties that the body carries (annotated
            /// asset id, user, location, notes); answers the device.</summary>
            public virtual ChromeOsDevice Execute()
            {
                Tenant tenant = _service.LoadTenant();
                tenant.CheckCustomer(_customerId);
                ChromeOsDevice device = tenant.Chromeosdevices.FirstOrDefault(d => d.DeviceId == _deviceId)
                    ?? throw DirectoryService.Error(HttpStatusCode.NotFound, "Resource Not Found: " + _deviceId);
                device.AnnotatedAssetId = _body.AnnotatedAssetId ?? device.AnnotatedAssetId;
                device.AnnotatedUser = _body.AnnotatedUser ?? device.AnnotatedUser;
                device.AnnotatedLocation = _body.AnnotatedLocation ?? device.AnnotatedLocation;
                device.Notes = _body.Notes ?? device.Notes;
                _service.SaveTenant(tenant);
                return device;
            }
        }
    }

    public partial class UsersResource
    {
        readonly DirectoryService _service;

        public UsersResource(DirectoryService service) { _service = service; }

        public virtual ListRequest List() { return new ListRequest(_service); }

        public class ListRequest
        {
            public enum OrderByEnum { Email, FamilyName, GivenName }
            public enum ProjectionEnum { Basic, Custom, Full }

            readonly DirectoryService _service;

            public ListRequest(DirectoryService service) { _service = service; }

            public virtual string Customer { get; set; }
            public virtual int? MaxResults { get; set; }
            public virtual OrderByEnum? OrderBy { get; set; }
            /// <summary>
            /// Projection is stored but never read, so users come back with every field the tenant
            /// file holds. The API's Basic projection leaves out custom schema fields.
            /// </summary>
            public virtual ProjectionEnum? Projection { get; set; }
            public virtual string PageToken { get; set; }

            /// <summary>One page (at most 500) of the tenant's users in the order asked; the next
            /// page token is the offset of the next page.</summary>
            public virtual Users Execute()
            {
                Tenant tenant = _service.LoadTenant();
                tenant.CheckCustomer(Customer);
                IEnumerable<User> users = tenant.Users;
                if (OrderBy == OrderByEnum.GivenName) users = users.OrderBy(u => u.Name?.GivenName ?? "", StringComparer.OrdinalIgnoreCase);
                else if (OrderBy == OrderByEnum.FamilyName) users = users.OrderBy(u => u.Name?.FamilyName ?? "", StringComparer.OrdinalIgnoreCase);
                else if (OrderBy == OrderByEnum.Email) users = users.OrderBy(u => u.PrimaryEmail ?? "", StringComparer.OrdinalIgnoreCase);
                List<User> all = users.ToList();
                int start = string.IsNullOrEmpty(PageToken) ? 0 : int.Parse(PageToken, CultureInfo.InvariantCulture);
                int size = Math.Min(Math.Max(MaxResults ?? 100, 1), 500);
                List<User> page = all.Skip(start).Take(size).ToList();
                return new Users
                {
                    UsersValue = page.Count > 0 ? page : null,
                    NextPageToken = start + size < all.Count ? (start + size).ToString(CultureInfo.InvariantCulture) : null,
                };
            }
        }
    }

    public partial class OrgunitsResource
    {
        readonly DirectoryService _service;

        public OrgunitsResource(DirectoryService service) { _service = service; }

        public virtual ListRequest List(string customerId) { return new ListRequest(_service, customerId); }

        public class ListRequest
        {
            public enum TypeEnum { All, Children, AllIncludingParent }

            readonly DirectoryService _service;
            readonly string _customerId;

            public ListRequest(DirectoryService service, string customerId) { _service = service; _customerId = customerId; }

            /// <summary>Children (the default): the units right under the root; All: every unit.</summary>
            public virtual TypeEnum? Type { get; set; }

            public virtual OrgUnits Execute()
            {
                Tenant tenant = _service.LoadTenant();
                tenant.CheckCustomer(_customerId);
                IEnumerable<OrgUnit> units = tenant.Orgunits;
                if (Type == null || Type == TypeEnum.Children) units = units.Where(o => (o.ParentOrgUnitPath ?? "/") == "/");
                return new OrgUnits { OrganizationUnits = units.ToList() };
            }
        }
    }

    public partial class CustomersResource
    {
        readonly DirectoryService _service;

        public CustomersResource(DirectoryService service) { _service = service; }

        public virtual GetRequest Get(string customerKey) { return new GetRequest(_service, customerKey); }

        public class GetRequest
        {
            readonly DirectoryService _service;
            readonly string _customerKey;

            public GetRequest(DirectoryService service, string customerKey) { _service = service; _customerKey = customerKey; }

            public virtual Customer Execute()
            {
                Tenant tenant = _service.LoadTenant();
                tenant.CheckCustomer(_customerKey);
                return tenant.Customer;
            }
        }
    }

    public partial class DomainsResource
    {
        readonly DirectoryService _service;

        public DomainsResource(DirectoryService service) { _service = service; }

        public virtual ListRequest List(string customer) { return new ListRequest(_service, customer); }

        public class ListRequest
        {
            readonly DirectoryService _service;
            readonly string _customer;

            public ListRequest(DirectoryService service, string customer) { _service = service; _customer = customer; }

            public virtual Domains2 Execute()
            {
                Tenant tenant = _service.LoadTenant();
                tenant.CheckCustomer(_customer);
                return new Domains2 { Domains = tenant.Domains.ToList() };
            }
        }
    }
}
