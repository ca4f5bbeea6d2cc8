// Stand-in for Microsoft.Graph v4's GraphServiceClient and the request builders and requests that
// the Entra/Intune import calls. The Entra tenant is a JSON file whose path is the setting
// ENTRA_TENANT_FILE (environment):
//   { "permissions": ["Device.Read.All", "DeviceManagementManagedDevices.Read.All", ...],
//     "devices": [ {Device} ], "managedDevices": [ {ManagedDevice} ], "groups": [ {Group} ] }
// The application permissions granted in the file decide access: a request without one fails, as
// Graph does, with a ServiceException (403 Forbidden). No token is fetched with the credential.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Azure.Core;
using Newtonsoft.Json.Linq;

namespace Microsoft.Graph
{
    public class GraphServiceClient
    {
        private readonly TokenCredential _credential;

        /// <summary>
        /// The scopes are ignored here; Graph's client passes them to the credential when it asks
        /// for a token.
        /// </summary>
        public GraphServiceClient(TokenCredential tokenCredential, IEnumerable<string> scopes = null)
        {
            _credential = tokenCredential ?? throw new ArgumentNullException(nameof(tokenCredential));
        }

        public GraphServiceDevicesCollectionRequestBuilder Devices { get; } = new GraphServiceDevicesCollectionRequestBuilder();
        public GraphServiceGroupsCollectionRequestBuilder Groups { get; } = new GraphServiceGroupsCollectionRequestBuilder();
        public DeviceManagementRequestBuilder DeviceManagement { get; } = new DeviceManagementRequestBuilder();
    }

    public class GraphServiceDevicesCollectionRequestBuilder
    {
        public IGraphServiceDevicesCollectionRequest Request()
        {
            return new GraphServiceDevicesCollectionRequest(new TenantQuery<Device>("devices", "Authorization_RequestDenied", "Device.Read.All", "Directory.Read.All"));
        }
    }

    public class GraphServiceGroupsCollectionRequestBuilder
    {
        public IGraphServiceGroupsCollectionRequest Request()
        {
            return new GraphServiceGroupsCollectionRequest(new TenantQuery<Group>("groups", "Authorization_RequestDenied", "Group.Read.All", "Directory.Read.All"));
        }
    }

    public class DeviceManagementRequestBuilder
    {
        public DeviceManagementManagedDevicesCollectionRequestBuilder ManagedDevices { get; } = new DeviceManagementManagedDevicesCollectionRequestBuilder();
    }

    public class DeviceManagementManagedDevicesCollectionRequestBuilder
    {
        public IDeviceManagementManagedDevicesCollectionRequest Request()
        {
            return new DeviceManagementManagedDevicesCollectionRequest(new TenantQuery<ManagedDevice>("managedDevices", "Forbidden",
                "DeviceManagementManagedDevices.Read.All", "DeviceManagementManagedDevices.ReadWrite.All"));
        }
    }

    public interface IGraphServiceDevicesCollectionRequest { Task<IGraphServiceDevicesCollectionPage> GetAsync(); }

    /// <summary>
    /// Only Filter and GetAsync are offered here; Graph's groups request also has Top, Select and
    /// Expand.
    /// </summary>
    public interface IGraphServiceGroupsCollectionRequest
    {
        IGraphServiceGroupsCollectionRequest Filter(string value);
        Task<IGraphServiceGroupsCollectionPage> GetAsync();
    }

    public interface IDeviceManagementManagedDevicesCollectionRequest
    {
        IDeviceManagementManagedDevicesCollectionRequest Top(int value);
        Task<IDeviceManagementManagedDevicesCollectionPage> GetAsync();
    }

    public class GraphServiceDevicesCollectionRequest : IGraphServiceDevicesCollectionRequest
    {
        private readonly TenantQuery<Device> _query;
        internal GraphServiceDevicesCollectionRequest(TenantQuery<Device> query) { _query = query; }

        public Task<IGraphServiceDevicesCollectionPage> GetAsync()
        {
            return _query.GetAsync<IGraphServiceDevicesCollectionPage>((items, next) => new GraphServiceDevicesCollectionPage(items)
            { NextPageRequest = next == null ? null : new GraphServiceDevicesCollectionRequest(next) });
        }
    }

    public class GraphServiceGroupsCollectionRequest : IGraphServiceGroupsCollectionRequest
    {
        private readonly TenantQuery<Group> _query;
        internal GraphServiceGroupsCollectionRequest(TenantQuery<Group> query) { _query = query; }

        public IGraphServiceGroupsCollectionRequest Filter(string value) { _query.Filter = value; return this; }

        public Task<IGraphServiceGroupsCollectionPage> GetAsync()
        {
            // The page is built with no next-page request, so at most the first 100 matching
            // groups (Top's default) come back; Graph's groups page has a NextPageRequest that
            // reaches the rest.
            return _query.GetAsync<IGraphServiceGroupsCollectionPage>((items, next) => new GraphServiceGroupsCollectionPage(items));
        }
    }

    public class DeviceManagementManagedDevicesCollectionRequest : IDeviceManagementManagedDevicesCollectionRequest
    {
        private readonly TenantQuery<ManagedDevice> _query;
        internal DeviceManagementManagedDevicesCollectionRequest(TenantQuery<ManagedDevice> query) { _query = query; }

        public IDeviceManagementManagedDevicesCollectionRequest Top(int value) { _query.Top = value; return this; }

        public Task<IDeviceManagementManagedDevicesCollectionPage> GetAsync()
        {
            return _query.GetAsync<IDeviceManagementManagedDevicesCollectionPage>((items, next) => new DeviceManagementManagedDevicesCollectionPage(items)
            { NextPageRequest = next == null ? null : new DeviceManagementManagedDevicesCollectionRequest(next) });
        }
    }

    /// <summary>
    /// One collection request against the tenant file: checks the granted permissions, applies
    /// $filter (property eq 'literal'), and serves one page of $top items (100 by default); the
    /// next page, if any, is the same query skipped past this one, as Graph's next link is.
    /// </summary>
    internal class TenantQuery<T>
    {
        private readonly string _set, _deniedCode;
        private readonly string[] _permissions;
        internal string Filter;
        internal int Top = 100;
        private int _skip;

        internal TenantQuery(string set, string deniedCode, params string[] permissions)
        {
            _set = set;
            _deniedCode = deniedCode;
            _permissions = permissions;
        }

        internal Task<R> GetAsync<R>(Func<IList<T>, TenantQuery<T>, R> makePage)
        {
            return Task.Run(() =>
            {
                string path = Environment.GetEnvironmentVariable("ENTRA_TENANT_FILE");
                if (string.IsNullOrEmpty(path))
                    throw new InvalidOperationException("ENTRA_TENANT_FILE names no tenant file");
                JObject tenant = JObject.Parse(File.ReadAllText(path));
                var granted = (tenant["permissions"] as JArray ?? new JArray()).Select(p => (string)p);
                if (!granted.Intersect(_permissions).Any())
                    throw new ServiceException(new Error
                    {
                        Code = _deniedCode,
                        Message = "Insufficient privileges to complete the operation. The application needs one of: " + string.Join(", ", _permissions)
                    }, HttpStatusCode.Forbidden);

                IEnumerable<JObject> items = (tenant[_set] as JArray ?? new JArray()).OfType<JObject>();
                if (!string.IsNullOrEmpty(Filter))
                {
                    // Only a single property eq 'literal' test is understood, and anything else
                    // fails with 400; Graph accepts a fuller OData $filter grammar, with and, or,
                    // startswith and more.
                    Match m = Regex.Match(Filter, @"^\s*(\w+)\s+eq\s+'((?:[^']|'')*)'\s*$");
                    if (!m.Success)
                        throw new ServiceException(new Error { Code = "Request_UnsupportedQuery", Message = "Unsupported query: " + Filter }, HttpStatusCode.BadRequest);
                    string property = m.Groups[1].Value, literal = m.Groups[2].Value.Replace("''", "'");
                    items = items.Where(o => string.Equals((string)o.GetValue(property, StringComparison.OrdinalIgnoreCase), literal, StringComparison.OrdinalIgnoreCase));
                }
                List<JObject> all = items.ToList();
                IList<T> page = all.Skip(_skip).Take(Top).Select(o => o.ToObject<T>()).ToList();
                TenantQuery<T> next = _skip + Top < all.Count
                    ? new TenantQuery<T>(_set, _deniedCode, _permissions) { Filter = Filter, Top = Top, _skip = _skip + Top }
                    : null;
                return makePage(page, next);
            });
        }
    }
}
