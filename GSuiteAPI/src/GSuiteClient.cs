/*
 * Connects the census session to a Google Workspace tenant. It checks Google sign-in tokens,
 * imports users page by page, and imports Chrome OS devices together with their organizational
 * units. It also links the tenant to a local organization, and pushes device edits, OU moves and
 * file uploads back to Google. Every call that talks to Google first gets a DirectoryService for
 * the integration's ImportRule from SessionDispatcher, so the rule (its TenantID and configuration
 * record) runs through the whole class. ConfigureAuthentication stores the integration's client ID
 * in GlobalVariables, and IsValidToken later reads it as the accepted token audience, so
 * configuration must run before sign-ins can validate. Most methods catch and log every exception
 * and report failure through a false, empty or null result instead of throwing.
 */
using Entities.DB.Tables;
using ServiceCensusCore.GSuiteSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Google.Apis.Auth;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using MqUtilsNET;
using MqCenCore.APIResponses;
using ServiceCensusCore.RequestResponseEntities;
using System.Web.Mvc;
using Google.Apis.Gmail.v1.Data;
using ServiceCensusCore.GSuiteSettings.Gmail;
using VNDBUtils;
using RecordImporter;
using VZService;
using System.Threading.Tasks;
using ServiceCensusCore;


namespace GSuiteAPI
{
    /// <summary>
    /// Provides functions to work with Google services: device management, integration configuration.
    /// </summary>
    public partial class GSuiteClient: IExternalEntityActionExecuter
    {
        /// <summary>
        /// Timeout in milliseconds (60 seconds) for blocking Task.Wait calls on token validation
        /// and session opening; when it runs out, the caller treats the operation as failed rather
        /// than waiting longer.
        /// </summary>
        const int MAX_WAITING = 60000;
        /// <summary>
        /// GlobalVariables key under which ConfigureAuthentication stores the integration's client
        /// ID and from which IsValidToken reads the accepted audience.
        /// </summary>
        public const string GLOBAL_GOOGLE_CLIENTID = "GoogleClientID";
        public const string GLOBAL_GOOGLE_APIKEY = "GoogleAPIKey";
        /// <summary>
        /// File name combined with the external imports folder in the constructor to form
        /// _importFilePath.
        /// </summary>
        private const string CHROMEBOOK_IMPORT_FILE = "ChromeOSDevices.xml";

        /// <summary>
        /// Hands out the DirectoryService for an ImportRule (Get) and opens interactive sessions
        /// (OpenSession); it is built in the constructor from the same session the client uses.
        /// </summary>
        public GoogleSessionDispatcher SessionDispatcher { get; set; }

        public bool Simulation;
        string _importFilePath;

        /// <summary>
        /// Binds the client to one census session, which is shared by its dispatcher and by every
        /// database lookup the methods make.
        /// </summary>
        public GSuiteClient(MqCensusSessionCore session)
        {
            _session = session;
            SessionDispatcher = new GoogleSessionDispatcher(session);
            // The import path is fixed here from the installation's external imports folder, so it
            // does not change for the lifetime of the client.
            _importFilePath = System.IO.Path.Combine(VIZORInstallationPaths.ExternalImportsFolder(), CHROMEBOOK_IMPORT_FILE);
        }

        private async Task<IList<MobileDevice>> GetMobileDevices()
        {            
            return null;
        }

        /// <summary>
        /// Builds a fixed in-memory list of six sample Chrome OS devices, spread over several OU
        /// paths, with the raw and parsed timestamp fields both filled in. The DateTime.Parse calls
        /// read their text with the current culture.
        /// </summary>
        private IList<ChromeOsDevice> GetChromeOsDevices_Sim()
        {
            var foundDevices = new List<ChromeOsDevice>();

            var device = new ChromeOsDevice();
            device.AnnotatedAssetId = "3455";
            device.AnnotatedLocation = @"USA \ New York \ West Campus";
            device.AnnotatedUser = "asmith@yourcompany";
            device.BootMode = "Verified";
            device.DeviceId = "c36848d6-da85-4f56-9d77-272a11b57eed";
            device.ETag = "&quot;6SvioVgzHpCuKx0aOweB485P0Qg/ESG3lNMTqt2Y9nc3GsQAQ34q8SU&quot;";
            device.EthernetMacAddress = "";
            device.FirmwareVersion = "Google_Nautilus.10431.94.0";
            device.Kind = "admin#directory#chromeosdevice";
            device.LastEnrollmentTimeRaw = "2019-08-27T19:28:35.599Z";
            device.LastEnrollmentTime = DateTime.Parse("8/27/2019");
            device.LastSyncRaw= "2019-10-03T13:03:47.183Z";
            device.LastSync = DateTime.Parse("10/3/2019");
            device.MacAddress = "d8f2ca758596";
            device.Meid = "";
            device.Model = "Samsung Chromebook Plus (V2)";
            device.Notes = "notes 1, many notes";
            device.OrderNumber = "";
            device.OrgUnitPath = @"/Staff/School1/School1 Staff";
            device.OsVersion = "76.0.3809.136";
            device.PlatformVersion = "12239.92.1 (Official Build) stable-channel nautilus";
            device.SerialNumber = "0WQF91BM500339D";
            device.Status = "ACTIVE";
            device.SupportEndDateRaw = "02/02/2021";
            device.SupportEndDate = DateTime.Parse("02/02/2021");
            device.WillAutoRenew = true;
            foundDevices.Add(device);

            device = new ChromeOsDevice();
            device.AnnotatedAssetId = "3457";
            device.AnnotatedLocation = @"USA \ New York \ Chelsea Office";
            device.AnnotatedUser = "Sam Taylor";
            device.BootMode = "Verified";
            device.DeviceId = "50814bd2-407d-4eb3-aa29-8fa65b0ffbbb";
            device.ETag = "&quot;6SvioVgzHpCuKx0aOweB485P0Qg/sOGWnAIjnOUrAEY63BV_PaaO2_Y&quot;";
            device.EthernetMacAddress = "";
            device.FirmwareVersion = "Google_Nautilus.10431.94.0";
            device.Kind = "admin#directory#chromeosdevice";
            device.LastEnrollmentTimeRaw = "2019-08-27T19:28:35.599Z";
            device.LastEnrollmentTime = DateTime.Parse("8/27/2019");
            device.LastSyncRaw = "2019-10-03T13:03:47.183Z";
            device.LastSync = DateTime.Parse("10/3/2019");
            device.MacAddress = "d8f2ca768004";
            device.Meid = "";
            device.Model = "Samsung Chromebook Plus (V2)";
            device.Notes = "notes 2, many notes";
            device.OrderNumber = "";
            device.OrgUnitPath = @"/Staff/School1/School1 Staff";
            device.OsVersion = "76.0.3809.136";
            device.PlatformVersion = "12239.92.1 (Official Build) stable-channel nautilus";
            device.SerialNumber = "0WQF91BM500910R";
            device.Status = "ACTIVE";
            device.SupportEndDateRaw = "02/02/2021";
            device.SupportEndDate = DateTime.Parse("02/02/2021");
            device.WillAutoRenew = true;
            foundDevices.Add(device);

            device = new ChromeOsDevice();
            device.AnnotatedAssetId = "3459";
            device.AnnotatedLocation = @"USA \ New York \ Chelsea Office";
            device.AnnotatedUser = "rlee@yourcompany";
            device.BootMode = "Verified";
            device.DeviceId = "294D4F06-FBD6-4EC9-B65E-D1A1CC93DFBE";
            device.ETag = "&quot;E0EBA812083D4F05A7D1B42499F/D1BA50B4969C454E92F15BB0675&quot;";
            device.EthernetMacAddress = "";
            device.FirmwareVersion = "Google_Nautilus.10431.94.0";
            device.Kind = "admin#directory#chromeosdevice";
            device.LastEnrollmentTimeRaw = "2019-09-15T14:18:15.599Z";
            device.LastEnrollmentTime = DateTime.Parse("9/15/2019");
            device.LastSyncRaw = "2019-10-13T13:03:47.183Z";
            device.LastSync = DateTime.Parse("10/13/2019");
            device.MacAddress = "489D7BD80DBA";
            device.Meid = "";
            device.Model = "Samsung Chromebook Plus (V2)";
            device.Notes = "notes 3, many notes";
            device.OrderNumber = "";
            device.OrgUnitPath = @"/Staff/School1/School1 Lost";
            device.OsVersion = "76.0.3809.136";
            device.PlatformVersion = "12239.92.1 (Official Build) stable-channel nautilus";
            device.SerialNumber = "6GZUG63H88LBNTE";
            device.Status = "ACTIVE";
            device.SupportEndDateRaw = "02/02/2021";
            device.SupportEndDate = DateTime.Parse("02/02/2021");
            device.WillAutoRenew = true;
            foundDevices.Add(device);

            device = new ChromeOsDevice();
            device.AnnotatedAssetId = "3460";
            device.AnnotatedLocation = @"";
            device.AnnotatedUser = "rlee@yourcompany";
            device.BootMode = "Verified";
            device.DeviceId = "9B3D5A54-DBB9-4123-84D6-F4FCA239860C";
            device.ETag = "&quot;D8LZXFCWY9YM26LZR369MRDTW5D/8TKZ48EHGKCD97E7JCU82547MSA&quot;";
            device.EthernetMacAddress = "";
            device.FirmwareVersion = "Google_Nautilus.10431.94.0";
            device.Kind = "admin#directory#chromeosdevice";
            device.LastEnrollmentTimeRaw = "2019-09-15T14:18:15.599Z";
            device.LastEnrollmentTime = DateTime.Parse("9/15/2019");
            device.LastSyncRaw = "2019-10-13T13:03:47.183Z";
            device.LastSync = DateTime.Parse("10/13/2019");
            device.MacAddress = "F1BFA80A6BB8";
            device.Meid = "";
            device.Model = "Samsung Chromebook Plus (V2)";
            device.Notes = "notes 4, many notes";
            device.OrderNumber = "";
            device.OrgUnitPath = @"/Staff/School1/School1 Repair";
            device.OsVersion = "76.0.3809.136";
            device.PlatformVersion = "12239.92.1 (Official Build) stable-channel nautilus";
            device.SerialNumber = "6GZUG63H88LBNTE";
            device.Status = "ACTIVE";
            device.SupportEndDateRaw = "02/02/2021";
            device.SupportEndDate = DateTime.Parse("02/02/2021");
            device.WillAutoRenew = true;
            foundDevices.Add(device);

            device = new ChromeOsDevice();
            device.AnnotatedAssetId = "3461";
            device.AnnotatedLocation = @"";
            device.AnnotatedUser = "";
            device.BootMode = "Verified";
            device.DeviceId = "6425AEAE-B154-4628-B2B4-4D9F5A6F667C";
            device.ETag = "&quot;5TG4GN2S7HFLA9DG426RBRZF2EK/LPWM5BM39BCHWJ6PW8KCGH9PMUR&quot;";
            device.EthernetMacAddress = "";
            device.FirmwareVersion = "Google_Nautilus.10431.94.0";
            device.Kind = "admin#directory#chromeosdevice";
            device.LastEnrollmentTimeRaw = "2019-09-15T14:18:15.599Z";
            device.LastEnrollmentTime = DateTime.Parse("9/15/2019");
            device.LastSyncRaw = "2019-10-13T13:03:47.183Z";
            device.LastSync = DateTime.Parse("10/13/2019");
            device.MacAddress = "7B0B39DCBA98";
            device.Meid = "";
            device.Model = "Samsung Chromebook Plus (V2)";
            device.Notes = "notes 5, many notes";
            device.OrderNumber = "";
            device.OrgUnitPath = @"/Staff/School1/School1 Retired";
            device.OsVersion = "76.0.3809.136";
            device.PlatformVersion = "12239.92.1 (Official Build) stable-channel nautilus";
            device.SerialNumber = "6RXSKLD4SM3Z8VG";
            device.Status = "ACTIVE";
            device.SupportEndDateRaw = "02/02/2021";
            device.SupportEndDate = DateTime.Parse("02/02/2021");
            device.WillAutoRenew = true;
            foundDevices.Add(device);

            device = new ChromeOsDevice();
            device.AnnotatedAssetId = "3462";
            device.AnnotatedLocation= @"USA \ New York \ Chelsea Office \ Ground Floor";
            device.AnnotatedUser = "";
            device.BootMode = "Verified";
            device.DeviceId = "CC06C89D-1E93-4E92-8DD2-EF43AD0A1775";
            device.ETag = "&quot;T7GAX8565CD7DUU52NT76KQFNRP/BXUUQ794ECSABWPCREB2BUTDYP4&quot;";
            device.EthernetMacAddress = "";
            device.FirmwareVersion = "Google_Nautilus.10431.94.0";
            device.Kind = "admin#directory#chromeosdevice";
            device.LastEnrollmentTimeRaw = "2019-09-15T14:18:15.599Z";
            device.LastEnrollmentTime = DateTime.Parse("9/15/2019");
            device.LastSyncRaw = "2019-10-13T13:03:47.183Z";
            device.LastSync = DateTime.Parse("10/13/2019");
            device.MacAddress = "77C4FBBD131E";
            device.Meid = "";
            device.Model = "Samsung Chromebook Plus (V2)";
            device.Notes = "notes 6, many notes";
            device.OrderNumber = "";
            device.OrgUnitPath = @"/Staff/School1/School1 Stock";
            device.OsVersion = "76.0.3809.136";
            device.PlatformVersion = "12239.92.1 (Official Build) stable-channel nautilus";
            device.SerialNumber = "SNBK7BBY6PBCK7J";
            device.Status = "ACTIVE";
            device.SupportEndDateRaw = "02/02/2021";
            device.SupportEndDate = DateTime.Parse("02/02/2021");
            device.WillAutoRenew = true;
            foundDevices.Add(device);

            return foundDevices;
        }

        /// <summary>
        /// Imports the tenant's Google users into user accounts, one page of up to 100 at a time,
        /// following NextPageToken until no token is left, the item limit is reached or a request
        /// fails. GetUsersRequest returns null on error, and that null ends the loop. Nothing
        /// happens unless the rule's SyncUsers field is Yes. Every exception is logged and
        /// swallowed, so callers get no failure signal.
        /// </summary>
        public void SyncUsers(ImportRule importRule)
        {
            try
            {
                MqEventLog.LogInformation("Getting users for integrationID ID:" + importRule?.ID);

                // Runs only for a rule whose configuration record has SyncUsers set to Yes; any
                // other value falls through to the log-and-skip branch.
                if (importRule != null && Equals(importRule.DtsRecord.GetFieldValueYN(ConfigurationItem.DtsFields.SyncUsers), YesNo.Values._YES) )
                {
                    UserImportRule userImportRule = new UserImportRule(_session, importRule);
                    // The first request opens the integration's directory service, which links the
                    // tenant's organization on the rule before its default is read.
                    var users = GetUsersRequest("", importRule);

                    // The organization default is added only when one was linked, so users from a
                    // tenant that could not be linked are imported without an organization value.
                    if (importRule.Organization != null)
                    {
                        userImportRule.ImpRuleDefinition.AddDefaultValue(UserAccount.DtsFields.Organization, importRule.Organization.ID.ToString());
                        MqEventLog.LogInformation("Default value for Organization ID:" + importRule.Organization.ID);
                    }

                    // Every imported user gets the employee-or-staff category as a default value,
                    // before any page is synced.
                    userImportRule.ImpRuleDefinition.AddDefaultValue(UserAccount.DtsFields.Category, BasicUser.UserCategories.EMPLOYEE_OR_STALL_ACCOUNT.ToString());

                    int pageCount = 0;

                    // A MaximumItems value of zero or less disables the limit, because the check
                    // below needs maximumItems > 0.
                    int maximumItems = importRule.DtsRecord.GetFieldValueL(ConfigurationItem.DtsFields.MaximumItems);
                    // Each pass syncs the page already fetched, and only then decides whether to
                    // request the next one. This is why the first page is requested before the
                    // loop.
                    while (users != null)
                    {
                        var foundUsers = users.UsersValue;
                        pageCount++;

                        // The converter is rebuilt for every page around the directory service the
                        // dispatcher currently returns for this rule.
                        userImportRule.CustomConverter = new GoogleUserDataConverter(_session, importRule, this.SessionDispatcher.Get(importRule));
                        
                        userImportRule.SyncPage(foundUsers);

                        // The limit is tested only after a whole page has been synced, so it can
                        // be overshot by up to one page. For example, with a maximum of 150 and
                        // pages of 100, if TotalProcessed counts synced users it reads 100 after
                        // page one and 200 after page two, when the loop stops.
                        if(importRule.TotalProcessed >= maximumItems && maximumItems > 0  )
                        {
                            userImportRule.ImpRuleDefinition.Logger.LogInformation("Exiting the import because there's a limit of " + maximumItems);
                            users = null;
                            break;
                        }

                        // An empty or missing NextPageToken means Google returned the last page.
                        if (!String.IsNullOrEmpty(users.NextPageToken))
                        {
                            userImportRule.ImpRuleDefinition.Logger.LogInformation("Finish synchronizing page " + pageCount + ". There are more users to sync.");                            
                            users = GetUsersRequest(users.NextPageToken, importRule);
                        }
                        else
                        {
                            userImportRule.ImpRuleDefinition.Logger.LogInformation("Finish synchronizing page " + pageCount + ". No more users");                            
                            users = null;
                            break;                           
                        }
                    }  
                }
                else
                {
                    MqEventLog.LogInformation("Disabled in the configuration item. Skiped synchronizing users for the integration:" + importRule.ID);
                }

            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
        }                

        /// <summary>
        /// Refreshes the OU choice list when it is due, then runs the asset importer for the rule's
        /// directory service. A null rule does nothing. Exceptions are logged and swallowed.
        /// </summary>
        public void SyncDevices(ImportRule importRule)
        {
            try
            {
                MqEventLog.LogInformation("Starting to sync devices with Google.");                

                if (importRule != null)
                {
                    // OUs are synced first so that the OU choice values exist before the imported
                    // devices refer to them.
                    SyncOUs(importRule);
                    GoogleAssetImporter assetSyncer = new GoogleAssetImporter(this.SessionDispatcher.Get(importRule), _session, importRule);                    
                    VNProject prjAssets = _session.OpenProject(VNProject.ProjTemplate.ASSETS);
                    assetSyncer.Import();
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
        }        

        /// <summary>
        /// Reads the token from the request's "credential" parameter, turning a missing value into
        /// whatever MqCenUtils.IfNull substitutes, and delegates to the string overload.
        /// </summary>
        public static ExternalLogonInfo GetLogonInfo(HttpRequestBase request)
        {
            string appToken = MqCenUtils.IfNull(request.Params["credential"]);
                    
            return GetLogonInfo(appToken); 
        }

        /// <summary>
        /// Turns a Google ID token into logon information. If the token does not validate, or any
        /// step throws, the same ExternalLogonInfo is returned with none of its user fields filled
        /// in, so callers must check for a user name instead of catching.
        /// </summary>
        public static ExternalLogonInfo GetLogonInfo(string token)
        {
            ExternalLogonInfo logonInfo = new ExternalLogonInfo();
            try
            {   
                MqEventLog.LogInformation("GetLogonInfo. token received:" + !String.IsNullOrEmpty(token));

                GoogleJsonWebSignature.Payload payload = null;

                // The payload is only filled when validation succeeds within the timeout;
                // otherwise it stays null and this branch is skipped.
                if (IsValidToken(token, ref payload))
                {
                    MqEventLog.LogInformation("GetLogonInfo. token is valid. User ID:" + payload.Subject);

                    logonInfo.UserName = payload.Email;


                    logonInfo.UserAccount.UserName = logonInfo.UserName;
                    logonInfo.UserAccount.Email = payload.Email;

                    logonInfo.UserAccount.FirstName = payload.GivenName;
                    logonInfo.UserAccount.LastName = payload.FamilyName;
                    logonInfo.UserAccount.PictureURL = payload.Picture;
                    // The token's Subject is kept as ExternalID, the stable Google identifier for
                    // the account, while the e-mail address becomes the user name.
                    logonInfo.UserAccount.ExternalID = payload.Subject;
                    logonInfo.UserAccount.Authentication = (int)UserAccount.AuthenticationType.GOOGLE;
                    // Google sign-ins are placed in the built-in Employees group only.
                    logonInfo.UserAccount.Groups = new string[] { UserGroup.BuiltinGroups.Employees.Name };
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return logonInfo;
        }

        /// <summary>
        /// Validates the token's signature and claims with the Google library. The audience must
        /// equal the client ID stored under GLOBAL_GOOGLE_CLIENTID. On success it sets payload and
        /// returns true. A timeout returns false and leaves payload unchanged. A rejected token
        /// makes ValidateAsync fault, Wait rethrows that as an exception, and the catch logs it and
        /// returns false.
        /// </summary>
        public static bool IsValidToken(string token, ref GoogleJsonWebSignature.Payload payload)
        {
            bool isValid = false;
            try
            {
                GoogleJsonWebSignature.ValidationSettings validationSettings = new GoogleJsonWebSignature.ValidationSettings();
                List<string> audiences = new List<string>();
                // If ConfigureAuthentication has not stored a client ID, this audience comes from
                // whatever GlobalVariables.Get returns for a missing key.
                audiences.Add(GlobalVariables.Get(GLOBAL_GOOGLE_CLIENTID));
                validationSettings.Audience = audiences; 

                Task<GoogleJsonWebSignature.Payload> validatePayloadTask = GoogleJsonWebSignature.ValidateAsync(token, validationSettings);
                // Blocks the calling thread for up to MAX_WAITING milliseconds. A faulted task
                // makes Wait throw instead of returning.
                bool hasResult = validatePayloadTask.Wait(MAX_WAITING);
                if (hasResult)
                {
                    MqEventLog.LogInformation("token validated with result:" + validatePayloadTask.Result);
                    payload = validatePayloadTask.Result;
                    isValid = true;
                }
                else
                {
                    //timedout
                    isValid = false;
                }
            }
            catch(Exception ex)
            {
                MqEventLog.LogError(ex);            
            }    
            return isValid;
        }

        /// <summary>
        /// Moves one Chrome OS device into the OU path given in newOU through the directory service
        /// of the rule's tenant. Returns true only when the call returned an empty response; a null
        /// rule or any exception gives false.
        /// </summary>
        public bool UpdateOU(string deviceID, string newOU, ImportRule importRule)
        {
            bool success = false;
            MqEventLog.LogInformation("Directory Service opened, moving device:" + deviceID + " to OU:" + newOU);
            try
            {
                if (importRule != null)
                {                    
                    ChromeOsMoveDevicesToOu moveRequest = new ChromeOsMoveDevicesToOu();

                    // The move request takes an array of IDs; here it always holds exactly the one
                    // device.
                    string[] deviceIDs = new string[1];
                    deviceIDs[0] = deviceID;
                    moveRequest.DeviceIds = deviceIDs;

                    ChromeosdevicesResource.MoveDevicesToOuRequest moveDevicesRequest = this.SessionDispatcher.Get(importRule).Chromeosdevices.MoveDevicesToOu(moveRequest,importRule.TenantID, newOU);
                    var moveResult = moveDevicesRequest.Execute();

                    // A successful move returns no body, so any non-empty text is treated as an
                    // error message and logged.
                    if (String.IsNullOrEmpty(moveResult))
                    {
                        success = true;                        
                    }
                    else
                    {
                        MqEventLog.LogError("Error: " + moveResult);
                    }
                }                
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);         
            }  
            return success;
        }

        /// <summary>
        /// Refreshes the assets project's Organizational_Unit choice list from the tenant's OU
        /// list, at most about once every 24 days. Errors are logged and leave the list as it was.
        /// </summary>
        public void SyncOUs(ImportRule importRule)
        {
            try
            {
                if (importRule != null)
                {
                    Field changeTimeField = _session.Projects.Get(VNProject.ProjTemplate.ASSETS).Fields.GetField(Asset.DtsFields.Organizational_Unit);

                    // The choice table supplies both the latest import timestamp and the place
                    // where new OU paths are saved.
                    var chTable = changeTimeField.ChoiceValues;
                    DateTime lastChangedTS = chTable.GetLatestImportedTS();

                    TimeSpan difference = DateTime.Now - lastChangedTS;

                    // TimeSpan.Days counts whole days only. For example, a last import 23 days and
                    // 23 hours ago gives Days = 23 and the refresh is skipped, while one 24 days
                    // and 1 hour ago gives 24 and the refresh runs.
                    if (difference.Days >=24)
                    {
                        importRule.Logger.LogInformation("Starting to synchronize OUs for tenant ID:" + importRule.TenantID + " at " + DateTime.Now);                                        
                        var request = this.SessionDispatcher.Get(importRule).Orgunits.List(importRule.TenantID);
                        // Type All asks Google for every OU in the hierarchy, not only the direct
                        // children of the root.
                        request.Type = OrgunitsResource.ListRequest.TypeEnum.All;

                        var orgUnits = request.Execute().OrganizationUnits;

                        var ouNames = from x in orgUnits
                                      select x.OrgUnitPath;

                        // Only the OU paths are stored as choice values. These are the same path
                        // strings that UpdateOU and the devices' OrgUnitPath use.
                        chTable.AddChoicesToDB(ouNames);
                    }                   
                }                
            }
            catch (Exception ex )
            {
                MqEventLog.LogError(ex);                
            }  
        }

        /// <summary>
        /// Copies the Google single sign-on setting into GlobalVariables and, when it is enabled,
        /// stores the client ID of the first Google Workspace users-and-assets integration for
        /// IsValidToken. When sign-on is disabled or no such rule exists, an earlier stored client
        /// ID is left in place.
        /// </summary>
        public void ConfigureAuthentication()
        {
            try
            {
                YesNo.Values googleAuthEnabled = _session.Settings.GetSettingValueYN(ConfigurationItemManager.Setting.EnableSingleSignOnViaGoogle);
                MqEventLog.LogInformation("Initializing Authentication in VIZOR via Google. Should enable?:" + googleAuthEnabled);
                
                // The flag is stored as the integer value of the YesNo setting, whether it is
                // enabled or not.
                GlobalVariables.Set(ConfigurationItemManager.Setting.EnableSingleSignOnViaGoogle.ToString(), (int)googleAuthEnabled);

                if (googleAuthEnabled == YesNo.Values._YES)
                {
                    // Only the first matching integration supplies the client ID, even if several
                    // Google Workspace integrations exist.
                    var gAppRule = ImportRuleCollection.GetFirst(ImportRule.ImportEntityType.IMPORT_USERS_AND_ASSETS, ImportRule.SourceSystemType.GOOGLE_WORKSPACE, _session);

                    if (gAppRule != null)
                    {
                        MqEventLog.LogInformation("GSuiteClient.Startup Initializing Auth with params tenantId:" + gAppRule.ClientID);
                        GlobalVariables.Set(GLOBAL_GOOGLE_CLIENTID, gAppRule.ClientID);                        
                    }
                }
            }
            catch(Exception ex)
            {
                MqEventLog.LogError(ex);
            }            
        }

        /// <summary>
        /// Makes sure the rule points at the local organization for its tenant. It looks for an
        /// organization whose external ID equals TenantID, and if none exists it asks Google for
        /// customer details through LinkToOrganization. Nothing happens without a directory service
        /// or a tenant ID.
        /// </summary>
        internal void LoadOrganization(DirectoryService directoryService, ImportRule importRule)
        {
            try
            {
                if (directoryService != null && !String.IsNullOrEmpty(importRule.TenantID))
                {
                    // An organization found here by external ID was created or stamped earlier by
                    // LinkToOrganization, so later runs skip the Google calls.
                    var org = _session.Organizations.FindWithExternalID(importRule.TenantID);
                    if (org == null)
                    {
                        //call the API and create the organization
                        LinkToOrganization(directoryService, importRule);
                    }
                    else
                    {
                        // The rule's organization is replaced only when it is missing or points at
                        // a different record.
                        if(importRule.Organization == null || importRule.Organization.ID != org.ID)
                        {
                            importRule.Organization = org;
                        }
                    }
                    MqEventLog.LogInformation("Using organization:" + importRule.Organization.ID + " for Google tenant " + importRule.TenantID);
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);                
            }
        }

        /// <summary>
        /// Builds organization details from the Google customer and falls back to the first Google
        /// domain when the customer has no domain. It then reuses a local organization that already
        /// has members on that domain, giving it the tenant ID as external ID, or creates a new
        /// one. If no domain is found at all, the rule's organization is left unchanged.
        /// </summary>
        private void LinkToOrganization(DirectoryService directoryService, ImportRule importRule)
        {
            try
            {
                var org = GetOrganizationFromGoogleCustomer(directoryService, importRule.TenantID);
                if (String.IsNullOrWhiteSpace(org.Email))
                {
                    SetOrganizationDomainFromGoogleDomains(directoryService, org, importRule.TenantID);
                }

                if (!string.IsNullOrEmpty(org.Email))
                {
                    if (!org.Email.Contains("@"))
                    {
                        org.Email = "info@" + org.Email;
                    }

                    var existingWithTheDomain = _session.Organizations.FindFromMemberEmail(org.Email);
                    if (existingWithTheDomain != null)
                    {
                        MqEventLog.LogWarning("The organization :" + existingWithTheDomain.Name + " is already using the email domain " + org.Email + 
                            " but not using the external customer id (Tenant): " + importRule.TenantID + "\nUpdating the organization to have the external id for faster lookup.");
                        // The existing organization is updated in place with the tenant ID, so
                        // that the next LoadOrganization finds it directly by external ID.
                        var fieldVals = existingWithTheDomain.DtsRec.FieldValuesToSave();
                        fieldVals.Add(UserAccount.DtsFields.ExternalID, importRule.TenantID);                        
                        existingWithTheDomain.DtsRec.Update(fieldVals, false);
                        importRule.Organization = existingWithTheDomain;
                    }
                    else
                    {
                        MqEventLog.LogInformation("Creating a new org, since none found using the domain:" + org.Email);
                        //create the organization using the domain as the name
                        int entityID = _session.Organizations.Create(org);
                        // The new record is reloaded by its returned ID so that the rule holds a
                        // full OrganizationAccount object.
                        importRule.Organization = new OrganizationAccount(_session, entityID);
                    }
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }           
        }
        
        /// <summary>
        /// Reads the Google customer record into an unsaved UserAccountBase: the domain as Email,
        /// the tenant as ExternalID, the postal organization name and, when it can be matched, a
        /// location. On any error it returns the object filled only as far as it got, so the caller
        /// must check Email itself.
        /// </summary>
        private UserAccountBase GetOrganizationFromGoogleCustomer(DirectoryService directoryService, string customerID)
        {
            UserAccountBase org = new UserAccountBase();
            
            try
            {   
                var gCustomerReq = directoryService.Customers.Get(customerID);
                Customer customer = gCustomerReq.Execute();
                org.Email = customer.CustomerDomain;
                org.ExternalID = customerID;
                org.Name = customer.PostalAddress.OrganizationName;
                if (string.IsNullOrEmpty(org.Name))
                {
                    org.Name = "Organization: " + org.Email;
                }

                // The postal country code is turned into a country name, which must match a
                // location's short name. If either step finds nothing, LocationID is not set.
                var countryName = VNLocationCollection.GetCountryName(customer.PostalAddress.CountryCode);
                if (!String.IsNullOrEmpty(countryName))
                {
                    var locationByName = _session.Locations.GetByShortName(countryName);
                    if(locationByName != null)
                    {
                        org.LocationID = locationByName.ID;
                    }                    
                }
                MqEventLog.LogInformation("Customer domain from customers is:" + org.Email + "\nExternal ID: "
                    + org.ExternalID + "\nOrg name: " + org.Name + "\nCountry:" + countryName);
            }
            catch(Exception ex)
            {
                MqEventLog.LogError("Error using Google customer entity. Error:" + ex);
            }

            return org;
        }

        /// <summary>
        /// Sets the organization's Email to the first domain in the customer's domain list. If the
        /// list cannot be read or is empty, the error is logged and Email keeps its previous value.
        /// </summary>
        private void SetOrganizationDomainFromGoogleDomains(DirectoryService directoryService, UserAccountBase org, string customerID)
        {
            try
            {
                DomainsResource.ListRequest domains = directoryService.Domains.List(customerID);
                Domains2 domainList = domains.Execute();
                // Only the first listed domain is used, whatever the number or kind of domains the
                // tenant has.
                org.Email = domainList.Domains[0].DomainName;
                MqEventLog.LogInformation("Customer domain from domains:" + org.Email);
            }
            catch (Exception ex)
            {
                MqEventLog.LogError("Error using Google domains:" + ex);
            }
        }
        
        /// <summary>
        /// Drops the stored Google credentials for the integration record and then reapplies the
        /// sign-on configuration, so a changed client ID or setting takes effect.
        /// </summary>
        public void Reset(int integrationRecID)
        {
            try
            {
                ClearCachedSecurity(integrationRecID);
                ConfigureAuthentication();
            }
            catch(Exception ex)
            {
                MqEventLog.LogError(ex);
            }
        }

        /// <summary>
        /// Clears the OAuth token saved for the integration and removes its cached authorization
        /// flow, so the next session has to authorize again.
        /// </summary>
        private void ClearCachedSecurity(int integrationRecID)
        {
            GSuiteDataStore dataStore = null;

            try
            {   
                //should verify if we have stored authentications
                if (AuthResources.GoogleAppFlowMetadataList != null)
                {
                    // When a flow is cached, its own data store is cleared, so the store the live
                    // flow uses loses its token too.
                    var flowData = AuthResources.GetFlowData(integrationRecID);
                    if (flowData != null)
                    {                        
                        dataStore = (GSuiteDataStore)flowData.Flow.DataStore;
                    }
                }                

                if (dataStore == null)
                {
                    // Without a cached flow, a store opened for the same integration record ID
                    // reaches the saved token.
                    dataStore = new GSuiteDataStore(integrationRecID);
                }

                if (dataStore != null)
                {
                    dataStore.ClearToken();
                }

                // The flow entry is removed after the token is cleared, so later lookups cannot
                // return a flow whose token is gone.
                AuthResources.ClearFlowData(integrationRecID);

                MqEventLog.LogInformation("Cleared credentials for integration:" + integrationRecID);
            }
            catch(Exception ex)
            {
                MqEventLog.LogError(ex);
            }
        }

        /// <summary>
        /// Requests one page of the tenant's users, starting from pageToken when one is given, or
        /// from the first page. Returns null when the request fails, which the paging loop in
        /// SyncUsers treats as the end of the data.
        /// </summary>
        private Users GetUsersRequest(string pageToken, ImportRule importRule)
        {
            Users foundUsers = null;
            try
            {
                var usersList = this.SessionDispatcher.Get(importRule).Users.List();
                MqEventLog.LogInformation("Tenant:" + importRule.TenantID + ", Int ID:" + importRule.ID);
                usersList.Customer = importRule.TenantID;                
                // Pages hold at most 100 users, so SyncUsers works through the tenant in steps of
                // 100.
                usersList.MaxResults = 100;
                // Sorting by given name keeps page tokens tied to a stable order across requests.
                usersList.OrderBy = UsersResource.ListRequest.OrderByEnum.GivenName;
                // The Full projection returns every field of each user, including custom schema
                // fields, for the user data converter.
                usersList.Projection = UsersResource.ListRequest.ProjectionEnum.Full;
                if (!string.IsNullOrEmpty(pageToken))
                {
                    usersList.PageToken = pageToken;
                }

                foundUsers = usersList.Execute();
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }

            return foundUsers;
        }

        /// <summary>
        /// Returns the OU path configured as the lost-device OU in the rule's configuration record,
        /// or an empty string if it cannot be read.
        /// </summary>
        public string LostOU(ImportRule importRule)
        {
            string ouValue = "";
            try
            {
                ouValue = importRule.DtsRecord.GetFieldValueS(ConfigurationItem.DtsFields.LostOU);
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return ouValue;
        }

        /// <summary>
        /// Pushes an edited asset back to Google as a Chrome OS device update. The asset record
        /// must exist and belong to the built-in query of assets with an external source; its
        /// IntegrationSource field selects the ImportRule and tenant. Returns true only when Google
        /// returned the updated device.
        /// </summary>
        public bool UpdateDevice(AssetRequest asset)
        {
            bool success = false;
            MqEventLog.LogInformation("Device with Google id:" + asset.ExternalID);
            try
            {
                VNProject prjAssets = _session.Projects.Get(VNProject.ProjTemplate.ASSETS);
                DtsRecord drecBase = prjAssets.Records.GetRecord(asset.ID, false);
                if (drecBase != null)
                {
                    // The integration source field holds the record ID of the ImportRule that
                    // imported this asset.
                    int integrationID = drecBase.GetFieldValueL(Asset.DtsFields.IntegrationSource);
                    var qHasApps = prjAssets.Queries.Get(VNQuery.BuiltInQueries.ASSETS_WITH_EXTERNAL_SOURCE);
                    if (drecBase.InQuery(qHasApps))
                    {
                        ImportRule importRule = ImportRuleCollection.Get(integrationID, _session);
                        if (importRule != null)
                        {
                            // The conversion decides which asset values become device fields and
                            // supplies the Google DeviceId used in the request.
                            var deviceToUpdate = GoogleDevice.ConvertToDeviceToUpdateInGoogle(asset, importRule, _session);

                            ChromeosdevicesResource.UpdateRequest request = this.SessionDispatcher.Get(importRule).Chromeosdevices.Update(deviceToUpdate, importRule.TenantID, deviceToUpdate.DeviceId);
                            deviceToUpdate = request.Execute();
                            // Execute throws on an HTTP error, which is logged by the catch. This
                            // check covers a call that completes but returns no device.
                            if (deviceToUpdate != null)
                            {
                                success = true;
                            }
                            else
                            {
                                MqEventLog.LogError("Updating device failed");
                            }
                        }                        
                    }
                    else
                    {
                        MqEventLog.LogError("Submited field did not belong to a external device");
                    }
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return success;
        }

        /// <summary>
        /// Runs the pending device actions of every Google Workspace integration, with a new action
        /// executer for each, passing it the current request's URL.
        /// </summary>
        public bool ExecutePendingActions(Controller controller)
        {
            bool toRedirect = false;
            try
            {
                VNProject prjAssets = _session.Projects.Get(VNProject.ProjTemplate.ASSETS);

                var integrationIds = GetIntegrationIDs(this._session);
                foreach (int i in integrationIds)
                {
                    var iRule = ImportRuleCollection.Get(i, _session);
                    if (iRule != null)
                    {
                        GoogleDeviceActionExecuter gAppActExc = new GoogleDeviceActionExecuter(this, _session);
                        gAppActExc.ExecutePendingActions(controller.Request.Url, iRule, prjAssets);
                    }
                }
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            
            return toRedirect;
        }

        /// <summary>
        /// Returns the record IDs of configuration items whose type is users-and-assets import and
        /// whose source is Google Workspace. Both conditions must match.
        /// </summary>
        public static int[] GetIntegrationIDs(MqCensusSessionCore session)
        {
            VNProject prjConfigItems = session.Projects.Get(VNProject.ProjTemplate.CONFIGITEMS);

            SQLStatementBuilder sqb = new SQLStatementBuilder();
            sqb.AddEqualCondition(ConfigurationItem.DtsFields.Type, (int)ImportRule.ImportEntityType.IMPORT_USERS_AND_ASSETS);
            sqb.AddEqualCondition(ConfigurationItem.DtsFields.SourceType, (int)ImportRule.SourceSystemType.GOOGLE_WORKSPACE);

            return prjConfigItems.Records.GetIDs(sqb);
        }

        /// <summary>
        /// Uploads a local file to Google Drive, into gParentFolderID when it is given, with the
        /// credentials of the rule's directory service. Because the method is async void, it
        /// returns to the caller at the first await and the caller cannot wait for or observe
        /// completion; errors are only logged. A missing source file does nothing.
        /// </summary>
        public async void UploadFile(ImportRule importRule, string sourceFilePath, string gParentFolderID)
        {
            string log = "Uploading file " + sourceFilePath + " to Google folder: " + gParentFolderID;
            try
            {

                if (System.IO.File.Exists(sourceFilePath))
                {
                    var baseService = this.SessionDispatcher.Get(importRule);

                    // The Drive service reuses the directory service's HttpClientInitializer, so
                    // it authenticates with the same credential as the directory calls.
                    var service = new Google.Apis.Drive.v3.DriveService(new Google.Apis.Services.BaseClientService.Initializer()
                    {
                        HttpClientInitializer = baseService.HttpClientInitializer,
                        ApplicationName = baseService.ApplicationName,
                    });
                    var driveFile = new Google.Apis.Drive.v3.Data.File()
                    {
                        Name = System.IO.Path.GetFileName(sourceFilePath),
                    };
                    // With no folder ID, no parent is set and Drive decides where the file goes.
                    if (!String.IsNullOrWhiteSpace(gParentFolderID))
                    {
                        driveFile.Parents = new List<string>() { gParentFolderID };
                    }
                    using (var fsSource = new System.IO.FileStream(sourceFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        // The file stream stays open until the upload finishes, because it is
                        // disposed only when the using block ends after the await.
                        var request = service.Files.Create(driveFile, fsSource, "");
                        // "*" asks Drive to return every file field in the response body.
                        request.Fields = "*";
                        var progress = await request.UploadAsync();
                        // A failed upload is logged here, and the information log line below is
                        // still written.
                        if (progress.Status == Google.Apis.Upload.UploadStatus.Failed)
                        {
                            MqEventLog.LogError(log + "\n" + progress.Exception.Message);
                        }

                        // ResponseBody stays null when the upload did not complete, so the ID text
                        // is then empty.
                        log += "Uploaded file.Id" + request.ResponseBody?.Id;

                    }
                    MqEventLog.LogInformation(log);
                }

            }
            catch(Exception ex)
            {
                MqEventLog.LogError(ex);            
            }                                    
        }

        /// <summary>
        /// Lists the first page of at most 10 Drive files visible to the rule's credentials and
        /// writes their names and IDs to the event log. This method has no catch, so request errors
        /// reach the caller.
        /// </summary>
        public void DownloadFiles(ImportRule importRule)
        {
            var baseService = this.SessionDispatcher.Get(importRule);

            var service = new Google.Apis.Drive.v3.DriveService(new Google.Apis.Services.BaseClientService.Initializer()
            {
                HttpClientInitializer = baseService.HttpClientInitializer,
                ApplicationName = baseService.ApplicationName,
            });

            // Define parameters of request.
            var listRequest = service.Files.List();
            listRequest.PageSize = 10;
            // Only the file ID and name are requested, which is all that the log line uses.
            listRequest.Fields = "nextPageToken, files(id, name)";

            // List files.
            IList<Google.Apis.Drive.v3.Data.File> files = listRequest.Execute().Files;
            string result = "Files:";
            if (files != null && files.Count > 0)
            {
                foreach (var file in files)
                {
                    // Entries are appended with no separator between one file and the next.
                    result += file.Name + " " + file.Id;
                }
            }
            else
            {
                result+="No files found.";
            }
            MqEventLog.LogInformation(result);
        }        

        /// <summary>
        /// Sends local device changes back to Google through the asset importer, which is given
        /// this client to call back into. A null rule does nothing, and errors are logged.
        /// </summary>
        public void UpdateDevicesInGoogle(ImportRule importRule)
        {
            try
            {
                if (importRule != null)
                {   
                    GoogleAssetImporter assetSyncer = new GoogleAssetImporter(this.SessionDispatcher.Get(importRule), _session, importRule);
                    assetSyncer.UpdateDevicesInGoogle(this);
                }                
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);           
            }    
        }

        /// <summary>
        /// Loads the asset, finds its integration through the IntegrationSource field, and opens a
        /// Google session for that integration, waiting up to MAX_WAITING. The default response
        /// (Result false, redirect to the not-enabled page) is returned on a timeout or on any
        /// exception. The out values keep whatever was set before the failure.
        /// </summary>
        internal StandardResponse OpenSession(int assetID, out ImportRule importRule, out Asset asset, Controller controller)
        {
            importRule = null;
            asset = null;
            StandardResponse response = new StandardResponse();
            response.Result = false;
            response.Redirect = "/connect/GSuite/NotEnabled.htm";

            try
            {
                var prjAssets = _session.Projects.Get(VNProject.ProjTemplate.ASSETS);
                var drecBase = prjAssets.Records.GetRecord(assetID, false);
                asset = new Asset(drecBase);
                int integrationID = asset.DtsRecAsset.GetFieldValueL(Asset.DtsFields.IntegrationSource);
                importRule = ImportRuleCollection.Get(integrationID, _session);                

                Task<StandardResponse> sessionTask = this.SessionDispatcher.OpenSession(importRule, controller, this);
                // If the wait runs out, the session task keeps running, but its result is
                // discarded.
                bool hasResult = sessionTask.Wait(MAX_WAITING);
                if (hasResult)
                {
                    response = sessionTask.Result;
                }                
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }
            return response;
        }

        /// <summary>
        /// Syncs a single device by narrowing the rule's second source filter to the asset's serial
        /// number for one SyncDevices run and then putting the filter back.
        /// </summary>
        public void SyncDevice(AssetBase asset, ImportRule importRule)
        {
            try
            {
                string originalFilter = importRule.Source_Filter_2;
                string filter = originalFilter;
                if (String.IsNullOrWhiteSpace(asset.SerialNumber))
                {
                    // A serial number missing from the passed asset is loaded from its full asset
                    // record and written back onto the passed object.
                    Asset assetFull = new Asset(_session.Projects.Get(VNProject.ProjTemplate.ASSETS), asset.ID);
                    asset.SerialNumber = assetFull.SerialNumber;
                }

                // For example, a filter "status:ACTIVE" with serial "ABC123" becomes
                // "status:ACTIVE id:ABC123". A null filter gives " id:ABC123".
                filter += " id:" + asset.SerialNumber;

                importRule.Source_Filter_2 = filter;

                importRule.Logger.LogInformation("Synchronizing with Google: asset " + asset.ID + " with SN:" + asset.SerialNumber);
                SyncDevices(importRule);

                // The original filter must be restored because the rule object is shared with
                // later syncs. SyncDevices catches its own errors, so this line is reached after a
                // failed sync as well.
                importRule.Source_Filter_2 = originalFilter;
            }
            catch (Exception ex)
            {
                MqEventLog.LogError(ex);
            }            
        }

        public void SyncDevicesWithRecentLogons(DateTime syncWithLogonsFrom)
        {  
        }

        /// <summary>
        /// An onlyIntegrationRecID of 0 selects every Google Workspace integration; any other value
        /// selects just that record. A trusted service session is opened from the service logon
        /// file for the run.
        /// </summary>
        private void Execute(int onlyIntegrationRecID, int[] fieldsToSync, params ImportRule.ImportEntityType[] syncEntities)
        {
            try
            {
                MqCensusSessionCore session = new MqCensusSessionCore();
                VNLogonInfoFile serviceLogonInfo = new VNLogonInfoFile(VNLogonInfoFile.GetServiceLogonInfoFile());
                if (session.OpenTrustedSession(serviceLogonInfo.User, serviceLogonInfo.CenSessionFile, "TRUSTED_SESSION_KEY_PLACEHOLDER"))
                {
                    int[] integrationIDs;
                    if (onlyIntegrationRecID == 0)
                    {
                        integrationIDs = GetIntegrationIDs(session);
                    }
                    else
                    {
                        integrationIDs = new int[] { onlyIntegrationRecID };
                    }
                    foreach (int i in integrationIDs)
                    {
                        foreach (var e in syncEntities)
                        {
                            GSuiteClient appServices = new GSuiteClient(session);
                            ImportRule importRule = ImportRuleCollection.Get(i, session);                            
                        }
                    }
                    
                }
                // The session is closed whether or not the trusted logon succeeded.
                session.CloseSession();
            }
            catch(Exception ex)
            {
                MqEventLog.LogError(ex);
            }            
        }

        /// <summary>
        /// Only the method named in the expression is used, and its own arguments are ignored. The
        /// method is invoked once per integration on a new client, with that integration (its rule,
        /// or its record id for an int) as first argument, followed by the parameters.
        /// </summary>
        public static void ExecuteForIntegrations(MqCensusSessionCore session, System.Linq.Expressions.Expression<Action<GSuiteClient>> expression, params object[] parameters)
        {
            int syncedIntegrations = 0;
            int[] appIntegrationRecIDs = GetIntegrationIDs(session);
            if (appIntegrationRecIDs != null)
            {
                // Only a body that is a method call is used; any other lambda body skips all
                // integrations without an error.
                var methodCall = expression.Body as System.Linq.Expressions.MethodCallExpression;
                if (methodCall != null)
                {
                    var method = methodCall.Method;
                    if (method != null)
                    {
                        foreach (int i in appIntegrationRecIDs)
                        {
                            GSuiteClient appServices = new GSuiteClient(session);

                            // The type of the first declared parameter decides what is put in
                            // front of the parameters.
                            Type first = method.GetParameters().FirstOrDefault()?.ParameterType;
                            // For example, for c => c.SyncUsers(null) the first parameter is an
                            // ImportRule, so each integration's rule is loaded and the method is
                            // invoked with just that rule. A method whose first parameter is
                            // neither int nor ImportRule gets only the given parameters.
                            object integration = first == typeof(int) ? (object)i : first == typeof(ImportRule) ? ImportRuleCollection.Get(i, session) : null;
                            // MethodInfo.Invoke wraps an exception thrown by the method in a
                            // TargetInvocationException. Nothing here catches it, so a throwing
                            // method stops the loop for the remaining integrations.
                            method.Invoke(appServices, integration == null ? parameters : new[] { integration }.Concat(parameters).ToArray());

                            syncedIntegrations++;                            
                        }
                    }
                }                
            }
        }
    }
}
