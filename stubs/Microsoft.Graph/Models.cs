// Stand-in for the Microsoft.Graph v4 models, collection pages and ServiceException that the
// Entra/Intune import uses. Property names are Graph's, so the tenant file's JSON (camelCase, as
// Graph sends it) binds to them and mapped fields can read them by name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;

namespace Microsoft.Graph
{
    /// <summary>
    /// Graph's Entity also carries ODataType and AdditionalData; here there is only Id, so a JSON
    /// member that no property names is dropped when the tenant file is bound, not kept as
    /// additional data.
    /// </summary>
    public class Entity { public string Id { get; set; } }

    public class DirectoryObject : Entity { public DateTimeOffset? DeletedDateTime { get; set; } }

    public class User : DirectoryObject { public string DisplayName { get; set; } public string UserPrincipalName { get; set; } }

    public class Group : DirectoryObject
    {
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Mail { get; set; }
    }

    /// <summary>An Entra (Azure AD) device registration.</summary>
    public class Device : DirectoryObject
    {
        public bool? AccountEnabled { get; set; }
        public DateTimeOffset? ApproximateLastSignInDateTime { get; set; }
        public string DeviceId { get; set; }
        public string DisplayName { get; set; }
        public bool? IsCompliant { get; set; }
        public bool? IsManaged { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string OperatingSystem { get; set; }
        public string OperatingSystemVersion { get; set; }
        public DateTimeOffset? RegistrationDateTime { get; set; }
        public string TrustType { get; set; }
    }

    /// <summary>A device enrolled in Intune.</summary>
    public class ManagedDevice : Entity
    {
        public string AzureADDeviceId { get; set; }
        public string DeviceName { get; set; }
        public string EmailAddress { get; set; }
        public DateTimeOffset? EnrolledDateTime { get; set; }
        public string Imei { get; set; }
        public DateTimeOffset? LastSyncDateTime { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string OperatingSystem { get; set; }
        public string OsVersion { get; set; }
        public string SerialNumber { get; set; }
        public long? TotalStorageSpaceInBytes { get; set; }
        public string UserDisplayName { get; set; }
        public string UserPrincipalName { get; set; }
        public string WiFiMacAddress { get; set; }
    }

    /// <summary>
    /// Graph's ICollectionPage also has CurrentPage and AdditionalData; here a page is only its
    /// list of items.
    /// </summary>
    public interface ICollectionPage<T> : IList<T> { }

    public class CollectionPage<T> : Collection<T>, ICollectionPage<T>
    {
        public CollectionPage(IList<T> items) : base(items) { }
    }

    public interface IGraphServiceDevicesCollectionPage : ICollectionPage<Device>
    {
        /// <summary>Null on the last page.</summary>
        IGraphServiceDevicesCollectionRequest NextPageRequest { get; }
    }

    public interface IGraphServiceGroupsCollectionPage : ICollectionPage<Group> { }

    public interface IDeviceManagementManagedDevicesCollectionPage : ICollectionPage<ManagedDevice>
    {
        /// <summary>Null on the last page.</summary>
        IDeviceManagementManagedDevicesCollectionRequest NextPageRequest { get; }
    }

    public class GraphServiceDevicesCollectionPage : CollectionPage<Device>, IGraphServiceDevicesCollectionPage
    {
        public GraphServiceDevicesCollectionPage(IList<Device> items) : base(items) { }
        public IGraphServiceDevicesCollectionRequest NextPageRequest { get; internal set; }
    }

    public class GraphServiceGroupsCollectionPage : CollectionPage<Group>, IGraphServiceGroupsCollectionPage
    {
        public GraphServiceGroupsCollectionPage(IList<Group> items) : base(items) { }
    }

    public class DeviceManagementManagedDevicesCollectionPage : CollectionPage<ManagedDevice>, IDeviceManagementManagedDevicesCollectionPage
    {
        public DeviceManagementManagedDevicesCollectionPage(IList<ManagedDevice> items) : base(items) { }
        public IDeviceManagementManagedDevicesCollectionRequest NextPageRequest { get; internal set; }
    }

    /// <summary>The error body of a failed Graph call.</summary>
    public class Error
    {
        public string Code { get; set; }
        public string Message { get; set; }

        public override string ToString() { return "Code: " + Code + Environment.NewLine + "Message: " + Message + Environment.NewLine; }
    }

    /// <summary>What a failed Graph call throws; its message is the error's code and message.</summary>
    public class ServiceException : Exception
    {
        public ServiceException(Error error, HttpStatusCode statusCode) : base(error?.ToString())
        {
            Error = error;
            StatusCode = statusCode;
        }

        public Error Error { get; }
        public HttpStatusCode StatusCode { get; }
    }
}
