// Stand-in for the Google Admin SDK Directory API client (DirectoryService and its resources):
// requests read and write the tenant JSON file instead of calling Google.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using Google.Apis.Services;

namespace Google.Apis.Admin.Directory.directory_v1
{
    public partial class DirectoryService : BaseClientService
    {
        /// <summary>The tenant file; by default the setting GOOGLE_TENANT_FILE.</summary>
        public string TenantFile { get; set; } = Environment.GetEnvironmentVariable("GOOGLE_TENANT_FILE");

        public DirectoryService() : this(new Initializer()) { }

        public DirectoryService(Initializer initializer) : base(initializer)
        {
            Chromeosdevices = new ChromeosdevicesResource(this);
            Groups = new GroupsResource(this);
        }

        public override string Name => "admin";
        public override string BaseUri => "https://admin.googleapis.com/";
        public override string BasePath => "";
        public override IList<string> Features => new string[0];

        public virtual ChromeosdevicesResource Chromeosdevices { get; }
        public virtual GroupsResource Groups { get; }

        internal Tenant LoadTenant() { return Tenant.Load(TenantFile); }
    }

    public partial class ChromeosdevicesResource
    {
        readonly DirectoryService _service;

        public ChromeosdevicesResource(DirectoryService service) { _service = service; }

        public virtual ListRequest List(string customerId) { return new ListRequest(_service, customerId); }

        public partial class ListRequest
        {
            public enum OrderByEnum { AnnotatedLocation, AnnotatedUser, LastSync, Notes, SerialNumber, Status }
            public enum ProjectionEnum { BASIC, FULL }
            public enum SortOrderEnum { ASCENDING, DESCENDING }

            readonly DirectoryService _service;

            public ListRequest(DirectoryService service, string customerId) { _service = service; CustomerId = customerId; }

            public virtual string CustomerId { get; }
            public virtual int? MaxResults { get; set; }
            public virtual string OrgUnitPath { get; set; }
            public virtual bool? IncludeChildOrgunits { get; set; }
            public virtual OrderByEnum? OrderBy { get; set; }
            public virtual ProjectionEnum? Projection { get; set; }
            public virtual SortOrderEnum? SortOrder { get; set; }
            public virtual string Query { get; set; }
            public virtual string PageToken { get; set; }

            /// <summary>One page of the tenant's devices that pass OrgUnitPath and Query, in the
            /// order asked; the next page token is the offset of the next page.</summary>
            public virtual ChromeOsDevices Execute()
            {
                Tenant tenant = _service.LoadTenant();
                tenant.CheckCustomer(CustomerId);
                IEnumerable<ChromeOsDevice> devices = tenant.Chromeosdevices.Where(d => InOrgUnit(d) && DeviceQuery.Matches(Query, d));
                if (OrderBy != null)
                {
                    Func<ChromeOsDevice, object> key = SortKey(OrderBy.Value);
                    devices = SortOrder == SortOrderEnum.DESCENDING ? devices.OrderByDescending(key) : devices.OrderBy(key);
                }
                List<ChromeOsDevice> all = devices.ToList();
                // The page token is read as a plain offset, so a token that is not a number throws
                // FormatException here. The client library instead reports a failed request as
                // GoogleApiException.
                int start = string.IsNullOrEmpty(PageToken) ? 0 : int.Parse(PageToken, CultureInfo.InvariantCulture);
                int size = Math.Min(Math.Max(MaxResults ?? 100, 1), 300);
                List<ChromeOsDevice> page = all.Skip(start).Take(size).Select(Project).ToList();
                return new ChromeOsDevices
                {
                    // Google leaves the list out of an empty answer.
                    Chromeosdevices = page.Count > 0 ? page : null,
                    NextPageToken = start + size < all.Count ? (start + size).ToString(CultureInfo.InvariantCulture) : null,
                };
            }

            bool InOrgUnit(ChromeOsDevice d)
            {
                if (string.IsNullOrEmpty(OrgUnitPath)) return true;
                string wanted = "/" + OrgUnitPath.Trim('/'), path = d.OrgUnitPath ?? "/";
                return string.Equals(path, wanted, StringComparison.OrdinalIgnoreCase)
                    || (IncludeChildOrgunits == true && path.StartsWith(wanted.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase));
            }

            static Func<ChromeOsDevice, object> SortKey(OrderByEnum by)
            {
                switch (by)
                {
                    case OrderByEnum.AnnotatedLocation: return d => d.AnnotatedLocation ?? "";
                    case OrderByEnum.AnnotatedUser: return d => d.AnnotatedUser ?? "";
                    case OrderByEnum.LastSync: return d => d.LastSync ?? DateTime.MinValue;
                    case OrderByEnum.Notes: return d => d.Notes ?? "";
                    case OrderByEnum.Status: return d => d.Status ?? "";
                    default: return d => d.SerialNumber ?? "";
                }
            }

            ChromeOsDevice Project(ChromeOsDevice d)
            {
                if (Projection != ProjectionEnum.BASIC) return d;
                return new ChromeOsDevice { DeviceId = d.DeviceId, SerialNumber = d.SerialNumber, Status = d.Status, AnnotatedUser = d.AnnotatedUser, OrgUnitPath = d.OrgUnitPath };
            }
        }
    }

    public partial class GroupsResource
    {
        readonly DirectoryService _service;

        public GroupsResource(DirectoryService service) { _service = service; }

        public virtual ListRequest List() { return new ListRequest(_service); }

        public partial class ListRequest
        {
            readonly DirectoryService _service;

            public ListRequest(DirectoryService service) { _service = service; }

            public virtual string Domain { get; set; }
            public virtual string UserKey { get; set; }

            /// <summary>The groups of the domain (by their email), of which UserKey is a member when set.</summary>
            public virtual Groups Execute()
            {
                // Every match comes back in one answer with no NextPageToken, and this stub has no
                // MaxResults or PageToken. The API's groups list pages its results.
                List<Group> groups = _service.LoadTenant().Groups
                    .Where(g => string.IsNullOrEmpty(Domain) || (g.Email ?? "").EndsWith("@" + Domain, StringComparison.OrdinalIgnoreCase))
                    .Where(g => string.IsNullOrEmpty(UserKey) || (g.Members != null && g.Members.Contains(UserKey, StringComparer.OrdinalIgnoreCase)))
                    .ToList();
                return new Groups { GroupsValue = groups.Count > 0 ? groups : null };
            }
        }
    }
}
