// Stand-in for the maker's process-wide list of the Google sign-in flows in use, one per
// Google Workspace integration.
using System.Collections.Generic;
using Google.Apis.Auth.OAuth2.Flows;

namespace ServiceCensusCore.GSuiteSettings
{
    public partial class GoogleAppFlowMetadata
    {
        public int IntegrationID { get; }
        public IAuthorizationCodeFlow Flow { get; }

        public GoogleAppFlowMetadata(int integrationID, IAuthorizationCodeFlow flow) { IntegrationID = integrationID; Flow = flow; }
    }

    public static partial class AuthResources
    {
        public static List<GoogleAppFlowMetadata> GoogleAppFlowMetadataList { get; } = new List<GoogleAppFlowMetadata>();

        /// <summary>The integration's flow, or null.</summary>
        public static GoogleAppFlowMetadata GetFlowData(int integrationID)
        {
            lock (GoogleAppFlowMetadataList) return GoogleAppFlowMetadataList.Find(f => f.IntegrationID == integrationID);
        }

        public static void ClearFlowData(int integrationID)
        {
            lock (GoogleAppFlowMetadataList) GoogleAppFlowMetadataList.RemoveAll(f => f.IntegrationID == integrationID);
        }
    }
}
