using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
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

        readonly MqCensusSessionCore _session;
        readonly Dictionary<int, DirectoryService> _services = new Dictionary<int, DirectoryService>();

        public GoogleSessionDispatcher(MqCensusSessionCore session)
        {
            _session = session;
        }

        /// <summary>The integration's directory service, or null when the integration is unknown
        /// or holds no credentials yet.</summary>
        public DirectoryService Get(int integrationId)
        {
            // A Reset drops the integration's flow: the service kept from before it is not used.
            if (_services.TryGetValue(integrationId, out DirectoryService service) && AuthResources.GetFlowData(integrationId) != null) return service;
            ImportRule rule = ImportRuleCollection.Get(integrationId, _session);
            return rule == null ? null : Build(rule, new GSuiteClient(_session));
        }

        /// <summary>Result true when the integration holds credentials; else Redirect is Google's
        /// sign-in page for the rule's client, which comes back to this web app's callback.</summary>
        public async Task<StandardResponse> OpenSession(ImportRule importRule, System.Web.Mvc.Controller controller, GSuiteClient client)
        {
            var response = new StandardResponse();
            IAuthorizationCodeFlow flow = GetFlow(importRule);
            if (await flow.LoadTokenAsync(USER_KEY, CancellationToken.None) != null)
            {
                response.Result = (_services.ContainsKey(importRule.ID) ? _services[importRule.ID] : Build(importRule, client)) != null;
            }
            else
            {
                string redirectUri = controller.Request.Url.GetLeftPart(UriPartial.Authority) + CALLBACK_PATH;
                var request = flow.CreateAuthorizationCodeRequest(redirectUri);
                request.State = importRule.ID.ToString();
                response.Redirect = request.Build().AbsoluteUri;
                MqEventLog.LogInformation("No Google credentials for integration " + importRule.ID + ": sign-in at " + response.Redirect);
            }
            return response;
        }

        /// <summary>Builds the directory service on the stored token and links the tenant to its
        /// organization (GSuiteClient.LoadOrganization).</summary>
        DirectoryService Build(ImportRule rule, GSuiteClient client)
        {
            IAuthorizationCodeFlow flow = GetFlow(rule);
            var token = flow.LoadTokenAsync(USER_KEY, CancellationToken.None).Result;
            if (token == null)
            {
                MqEventLog.LogError("The Google Workspace integration " + rule.ID + " holds no credentials: sign in to Google first.");
                return null;
            }
            var service = new DirectoryService(new BaseClientService.Initializer
            {
                HttpClientInitializer = new UserCredential(flow, USER_KEY, token),
                ApplicationName = APPLICATION_NAME,
            });
            _services[rule.ID] = service;
            client.LoadOrganization(service, rule);
            // The link is kept on the integration's record, from which its rule reads the organization.
            if (rule.Organization != null && rule.DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.Organization) != rule.Organization.ID)
            {
                FieldValueCollection values = rule.DtsRecord.FieldValuesToSave();
                values.Add(ConfigurationItem.DtsFields.Organization, rule.Organization.ID);
                rule.DtsRecord.Update(values, true);
            }
            return service;
        }

        /// <summary>The integration's sign-in flow, made once per process (AuthResources).</summary>
        static IAuthorizationCodeFlow GetFlow(ImportRule rule)
        {
            lock (AuthResources.GoogleAppFlowMetadataList)
            {
                var flowData = AuthResources.GetFlowData(rule.ID);
                if (flowData == null)
                {
                    var flow = new GoogleAuthorizationCodeFlow(new GoogleAuthorizationCodeFlow.Initializer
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
