using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Requests;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Services;
using MqCenCore;
using MqCenCore.APIResponses;
using MqUtilsNET;
using ServiceCensusCore.GSuiteSettings;

namespace GSuiteAPI
{
    /// <summary>
    /// Opens the Google sessions of the Google Workspace integrations: each integration's sign-in
    /// flow (its client ID and secret, its token store) and the directory service built on the
    /// credentials stored for it, kept for the next call.
    /// </summary>
    public class GoogleSessionDispatcher
    {
        /// <summary>The key under which an integration's token is stored: one admin per integration.</summary>
        public const string USER_KEY = "admin";
        public const string APPLICATION_NAME = "Census Google Workspace integration";
        /// <summary>The path of the web app that takes the code back from Google's sign-in.</summary>
        public const string CALLBACK_PATH = "/connect/GSuite/AuthCallback";

        static readonly string[] SCOPES =
        {
            "https://www.googleapis.com/auth/admin.directory.device.chromeos",
            "https://www.googleapis.com/auth/admin.directory.orgunit",
            "https://www.googleapis.com/auth/admin.directory.user.readonly",
            "https://www.googleapis.com/auth/admin.directory.group.readonly",
            "https://www.googleapis.com/auth/admin.directory.customer.readonly",
            "https://www.googleapis.com/auth/admin.directory.domain.readonly",
            "https://www.googleapis.com/auth/drive.file",
        };

        private MqCensusSessionCore _session;
        private Dictionary<int, DirectoryService> _services = new Dictionary<int, DirectoryService>();

        public GoogleSessionDispatcher(MqCensusSessionCore session)
        {
            _session = session;
        }

        /// <summary>The integration's directory service, or null when the integration holds no
        /// credentials yet. The tenant's organization is linked on the rule given, which the job
        /// goes on with.</summary>
        public DirectoryService Get(ImportRule importRule)
        {
            DirectoryService service = null;
            try
            {
                // A Reset drops the integration's flow: the service kept from before it is not used.
                if (_services.ContainsKey(importRule.ID) && AuthResources.GetFlowData(importRule.ID) != null)
                {
                    service = _services[importRule.ID];
                }
                else
                {
                    service = Build(importRule, new GSuiteClient(_session));
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return service;
        }

        /// <summary>Result true when the integration holds credentials; else Redirect is Google's
        /// sign-in page for the rule's client, which comes back to this web app's callback.</summary>
        public async Task<StandardResponse> OpenSession(ImportRule importRule, System.Web.Mvc.Controller controller, GSuiteClient client)
        {
            StandardResponse response = new StandardResponse();
            try
            {
                IAuthorizationCodeFlow flow = GetFlow(importRule);
                if (await flow.LoadTokenAsync(USER_KEY, CancellationToken.None) != null)
                {
                    if (_services.ContainsKey(importRule.ID))
                    {
                        response.Result = true;
                    }
                    else
                    {
                        response.Result = Build(importRule, client) != null;
                    }
                }
                else
                {
                    string redirectUri = controller.Request.Url.GetLeftPart(UriPartial.Authority) + CALLBACK_PATH;
                    AuthorizationCodeRequestUrl request = flow.CreateAuthorizationCodeRequest(redirectUri);
                    request.State = importRule.ID.ToString();
                    response.Redirect = request.Build().AbsoluteUri;
                    MqEventLog.LogInformation("No Google credentials for integration " + importRule.ID + ": sign-in at " + response.Redirect);
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return response;
        }

        /// <summary>Builds the directory service on the stored token and links the tenant to its
        /// organization (GSuiteClient.LoadOrganization).</summary>
        private DirectoryService Build(ImportRule importRule, GSuiteClient client)
        {
            DirectoryService service = null;
            IAuthorizationCodeFlow flow = GetFlow(importRule);
            TokenResponse token = flow.LoadTokenAsync(USER_KEY, CancellationToken.None).Result;
            if (token == null)
            {
                MqEventLog.LogError("The Google Workspace integration " + importRule.ID + " holds no credentials: sign in to Google first.");
            }
            else
            {
                service = new DirectoryService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = new UserCredential(flow, USER_KEY, token),
                    ApplicationName = APPLICATION_NAME,
                });
                _services[importRule.ID] = service;
                client.LoadOrganization(service, importRule);
                // The link is also kept on the integration's record, from which later rules read
                // the organization.
                if (importRule.Organization != null && importRule.DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.Organization) != importRule.Organization.ID)
                {
                    FieldValueCollection values = importRule.DtsRecord.FieldValuesToSave();
                    values.Add(ConfigurationItem.DtsFields.Organization, importRule.Organization.ID);
                    importRule.DtsRecord.Update(values, true);
                }
            }
            return service;
        }

        /// <summary>The integration's sign-in flow, made once per process (AuthResources).</summary>
        private static IAuthorizationCodeFlow GetFlow(ImportRule rule)
        {
            lock (AuthResources.GoogleAppFlowMetadataList)
            {
                GoogleAppFlowMetadata flowData = AuthResources.GetFlowData(rule.ID);
                if (flowData == null)
                {
                    GoogleAuthorizationCodeFlow flow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
                    {
                        ClientSecrets = new ClientSecrets { ClientId = rule.ClientID, ClientSecret = rule.ClientSecret },
                        Scopes = SCOPES,
                        DataStore = new GSuiteDataStore(rule.ID),
                    });
                    flowData = new GoogleAppFlowMetadata(rule.ID, flow);
                    AuthResources.GoogleAppFlowMetadataList.Add(flowData);
                }
                return flowData.Flow;
            }
        }
    }
}
