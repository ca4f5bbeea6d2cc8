/*
 * Obtains an OAuth2 access token and refresh token and stores them back in a configuration record.
 * Settings go into a shared ten-slot string array, either from a database record whose number is
 * in slot 9 or, failing that, from an Oauth.json file the user fills in by hand. The token step
 * first tries a refresh using the refresh_token in office365.json, and falls back to an
 * interactive browser sign-in; either path puts the new tokens in slots 6 and 7 and writes
 * office365.json. Main runs unlock, load settings, get tokens and save in that order, and stops
 * early if loading or the token step fails.
 */
using System;
using System.Linq;
using System.Text;
using Chilkat;

namespace GetToken
{
    class Program
    {
        
        /// <summary>
        /// Parses switches, then runs each step in turn. Every later step reads and writes the same
        /// data array, so the slot order set below is the contract between the methods.
        /// </summary>
        public static void Main(string[] args)
        {

            bool debugs = false;
            // Slots by index: 0 listen port, 1 authorization endpoint, 2 client id, 3 client
            // secret, 4 code-challenge flag, 5 scope, 6 refresh token, 7 access token, 8 token
            // endpoint, 9 record number. GetInfo detects a successful database load by slot 1 no
            // longer equalling its initial text.
            string[] data = {"ListenPort",
                "AuthorizationEndpoint",
                "ClientId",
                "ClientSecret",
                "CodeChallenge",
                "Scope",
                "RefreshToken",
                "AccessToken ",
                "TokenEndpoint",
               "configID"};
            // Record number 5 is used unless a /C switch supplies another.
            data[9] = "5";

            foreach (string arg in args)
            {
                // Each argument is padded to two characters so a one-character argument does not
                // throw. Only its first two characters, upper-cased, choose the case, so "/c:7"
                // lands in the "/C" case and "/dx" in the "/D" case.
                switch (arg.PadRight(2).Substring(0, 2).ToUpper())
                {
                    case "/d":
                        debugs = true;
                        break;
                    case "/D":
                        debugs = true;
                        break;
                    case "/C":
                        // Substring(3) skips the two-character switch and one separator, so
                        // "/C:12" yields "12", and a bare "/C" yields "".
                        data[9] = arg.PadRight(3).Substring(3);
                        break;
                    case "/c":
                        data[9] = arg.Substring(3);
                        break;
                    // Any other argument resets the record number to 5, so a /C switch holds only
                    // if no unrecognised argument follows it; "/C:12 x" ends with 5.
                    default:
                        data[9] = "5";
                        break;
                }  
            }
            Boolean getInfo = false;
            // A failed unlock only prints its error and does not stop the run; Console.Clear then
            // wipes whatever the unlock step printed.
            UnlockChilakt(debugs);
            Console.Clear();
            Console.WriteLine("Starting:");
            try
            {
                // Exceptions that escape the settings load are logged and leave getInfo false,
                // which ends the run at the check below.
                getInfo = GetInfo(data, debugs);
            }
            catch (Exception ex)
            {
                MqUtilsNET.MqEventLog.LogInformation(ex.Message);
            }
            
            try
            {
                
                if (getInfo)
                {
                    // The unbraced if makes the next statement its body: the interactive sign-in
                    // runs only when the refresh from office365.json fails, and getInfo then takes
                    // its result. A successful refresh leaves getInfo true.
                    if(!FindToken(data,debugs))

                    getInfo = GetToken(data, debugs);
                }
            }
            catch (Exception ex)
            {
                MqUtilsNET.MqEventLog.LogInformation(ex.Message);
            }
            // Saving runs only when the settings loaded and no token step failed.
            if (!getInfo) { return; }
            try
            {
                if (debugs) { Console.WriteLine("Now i will try write to the database"); }
                // It writes slots 6 and 7, which still hold the values read at start if neither
                // token step replaced them.
                getInfo = SaveToken(data, debugs);
                // A false result means the database write failed. The tokens are then still in
                // office365.json, which one of the token steps wrote before this point.
                if (!getInfo)
                {
                    Console.WriteLine("Done.I Created office365.json.It Contains the Access Token and the Refresh.");
                }
                else
                    Console.WriteLine("Successfully wrote AccessToken on database");

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error on Saving");
                if (debugs) { Console.WriteLine(ex.Message); }
            }


        }

        /// <summary>
        /// Writes slots 7 and 6 into the AccessToken and RefreshToken fields of configuration
        /// record data[9], through a trusted session opened with the same logon info that GetInfo
        /// uses. Returns true only when record.Update completes without throwing; a session that
        /// does not open, an unknown record or a non-numeric record number all give false.
        /// </summary>
        private static bool SaveToken(string[] data, bool debugs)
        {
            
            string AccessToken = data[7];
            string RefreshToken = data[6];
            bool Saved = false;
            try
            {
                MqCenCore.MqCensusSessionCore mqcensess = new MqCenCore.MqCensusSessionCore();//Create an instance of MqCensusSessionCore
                string LogPath = MqCenCore.VNLogonInfoFile.GetServiceLogonInfoFile();//get the information but not the logininfo.
                MqCenCore.VNLogonInfoFile lin = new MqCenCore.VNLogonInfoFile(LogPath);
                
                

                if (mqcensess.OpenTrustedSession(lin.User, lin.CenSessionFile, "TRUSTED_SESSION_KEY_PLACEHOLDER"))//this will try to open a connection to the census
                {
                    if (debugs) { Console.WriteLine("session started correctly for saving Token"); }
                    try
                    {
                        // int.Parse throws on an empty or non-numeric record number, for example
                        // after a bare /C, and the catch below reports that as an unopened record.
                        MqCenCore.DtsRecord record = mqcensess.Projects.Get(MqCenCore.VNProject.ProjTemplate.CONFIGURATION).Records.GetRecord(int.Parse(data[9]));//here we open the record

                        MqCenCore.FieldValueCollection fvcToSave = record.FieldValuesToSave();

                        if (debugs) { MqUtilsNET.MqEventLog.LogInformation("Saving new tokens") ; 
                            MqUtilsNET.MqEventLog.LogInformation("Saving new RefreshToken");
                        }


                        Saved = false;
                        try
                        {

                            fvcToSave.Add(MqCenCore.ConfigurationItem.DtsFields.AccessToken, AccessToken);
                            fvcToSave.Add(MqCenCore.ConfigurationItem.DtsFields.RefreshToken, RefreshToken);
                            record.Update(fvcToSave);
                            // Set only after Update returns, so a throw from Add or Update leaves
                            // the result false.
                            Saved = true;

                        }

                        catch (Exception ex)
                        {
                            Console.WriteLine("Error on Saving token: " + ex.Message);
                            MqUtilsNET.MqEventLog.LogError("Error on Saving token:" + ex.Message);
                            Saved = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("ST:Couldn't open the record: " + ex.Message);
                        MqUtilsNET.MqEventLog.LogError("ST:Couldn't open the record: " + ex.Message);
                        Saved = false;
                    }
                }
                else
                {
                    Console.WriteLine("ST:Couldn't connect the database");
                    Saved = false;
                }
                if (debugs) { Console.WriteLine("I successfully wrote on the database"); }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Saved = false;
            }
            return Saved;
        }

        /// <summary>
        /// Runs the interactive three-legged flow with the settings in slots 0 to 5 and 8, then
        /// waits for the browser redirect. On success it puts the new tokens in slots 7 and 6 and
        /// saves the full token response to ./office365.json, which FindToken reuses on later runs.
        /// </summary>
        private static bool GetToken(string[] data, bool debugs)
        {
            
            Console.WriteLine("GT:Connecting to Microsoft");
            
            
            Chilkat.OAuth2 oauth2 = new Chilkat.OAuth2();
            bool Succeeded = true;
            // Set the OAuth2 parameters.
            Int32.TryParse(data[0], out Int32 ListenPort);
            // A port text that does not parse leaves ListenPort at 0.
            oauth2.ListenPort = ListenPort;
            oauth2.AuthorizationEndpoint = data[1];
            oauth2.TokenEndpoint = data[8];
            oauth2.ClientId = data[2];
            oauth2.ClientSecret = data[3];
            // Boolean.TryParse accepts only true or false in any letter case; any other text gives
            // false.
            Boolean.TryParse(data[4], out Boolean CodeChallenge);
            oauth2.CodeChallenge = CodeChallenge;
            oauth2.Scope = data[5];


            // This begins the OAuth2 three-legged authorization:
            String url;
            // StartAuth returns the sign-in URL and starts the background listener whose progress
            // AuthFlowState reports. On failure the method returns before any browser opens.
            url = oauth2.StartAuth();
            if (!oauth2.LastMethodSuccess)
            {
                Console.WriteLine(oauth2.LastErrorText);
                Succeeded = false;
                return Succeeded;
            }
            // Opens the sign-in page in the default browser. Chilkat waits on ListenPort for the
            // redirect that carries the code. Mono cannot shell-execute a URL (it looks up xdg-open but
            // never runs it), so on Unix the URL is handed to xdg-open by name.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", url);
            else
                System.Diagnostics.Process.Start(url);

            // Wait for the OAuth2 authorization to complete...
            // The end-user is now asked to open the URL in his/her favorite browser.
            // This code will be waiting to receive the redirect from the browser.


            int waitMs = 0;
            // Polls every 100 ms for at most 60 * 5 * 1000 = 300000 ms, that is five minutes or
            // 3000 passes, and stops as soon as the state reaches 3 or above.
            while ((waitMs < (60 * 5 * 1000)) && (oauth2.AuthFlowState < 3))
            {
                oauth2.SleepMs(100);
                waitMs = waitMs + 100;
            }

            // The AuthFlowState indicates the current state of the OAuth2 flow in progress:
            //  State = 0: No active background OAuth2 authorization flow.
            //  State = 1: The background authorization flow is running and has not yet succeeded or failed.
            //  State = 2: The background authorization flow has failed.
            //  State = 3: The background authorization flow has succeeded, the response was not denied, and the remote server accepted the final request for an access token.
            //  State = 4: The background authorization flow has succeeded, the response was denied, and the remote server accepted the final request for an access token.
            //  State = 5: The background authorization flow has succeeded but the too-final request for the access token failed.

            if (oauth2.AuthFlowState < 3)
            {
                // Cancel stops the background listener that is still waiting after the timeout.
                oauth2.Cancel();
                Console.WriteLine("No response from the browser!");
                Succeeded = false;
            }


            if (oauth2.AuthFlowState == 5)
            {
                Console.WriteLine("OAuth2 failed to complete.");
                Console.WriteLine(oauth2.FailureInfo);
                Succeeded = false;
            }

            if (oauth2.AuthFlowState == 4)
            {
                Console.WriteLine("OAuth2 authorization was denied.");
                Console.WriteLine(oauth2.AccessTokenResponse);
                Succeeded = false;
            }
            // This check also fires for states 4 and 5 and for a timeout, so those paths print the
            // state number as well; only state 3 gets past it.
            if (oauth2.AuthFlowState != 3)
            {
                Console.WriteLine("Unexpected AuthFlowState:" + System.Convert.ToString(oauth2.AuthFlowState));
                Succeeded = false;
            }
            if (!Succeeded) { return Succeeded; }
            if (debugs) { Console.WriteLine("OAuth2 authorization granted!"); Console.WriteLine("Access Token = " + oauth2.AccessToken); }
            // The tokens are copied out only when the flow reached state 3.
            data[7] = oauth2.AccessToken;
            data[6] = oauth2.RefreshToken;

            Chilkat.JsonObject jsonObject = new JsonObject();
            // AccessTokenResponse is the JSON returned by the token endpoint; FindToken later
            // reads its refresh_token member from the saved file.
            jsonObject.Load(oauth2.AccessTokenResponse);

            jsonObject.EmitCompact = false;
            if(debugs) { Console.WriteLine(jsonObject.Emit()); }
            // Save JSON to a file
            Chilkat.FileAccess fac = new Chilkat.FileAccess();
            // The final false writes the file without a byte-order mark.
            fac.WriteEntireTextFile("./office365.json", jsonObject.Emit(), "utf-8", false);

            return Succeeded;

        }
        /// <summary>
        /// Tries a silent refresh. It reads refresh_token from ./office365.json, exchanges it at
        /// the token endpoint in slot 8 with the client id and secret, and on success stores the
        /// new tokens in slots 7 and 6 and rewrites the file. Returns true only after a successful
        /// refresh; a missing file, an empty refresh_token or a rejected refresh give false, and
        /// Main then falls back to GetToken.
        /// </summary>
        private static bool FindToken(string[] data, bool debugs)
        {
            if (debugs) { Console.WriteLine("Starting Looking for a json with an access token"); }
            bool Success = false;
            Chilkat.JsonObject jsonTokens = new JsonObject();
            bool success = jsonTokens.LoadFile("./office365.json");
            if (!success)
            {
                Console.WriteLine("Failed to load office365.json");
            }
            else
            {
                if (!String.IsNullOrEmpty(jsonTokens.StringOf("refresh_token")))
                {
                    //  Create an instance of the Chilkat OAuth2 object.
                    Chilkat.OAuth2 xAuth2 = new Chilkat.OAuth2();
                    if (debugs) { Console.WriteLine("Found a old Token, Starting connecting to Server"); }
                    //  Tell OAuth2 about the token-refresh endpoint, this app's client ID, and the refresh token.
                    
                    xAuth2.TokenEndpoint = data[8];
                    xAuth2.ClientId = data[2];
                    xAuth2.ClientSecret = data[3];
                    xAuth2.RefreshToken = jsonTokens.StringOf("refresh_token");
                    success = xAuth2.RefreshAccessToken();
                    
                    if (!success)
                    {
                        Console.WriteLine(xAuth2.LastErrorText);
                        
                    }
                    else
                    {
                        //  Examine the access token and refresh token.
                        if (debugs) { 
                            Console.WriteLine("New access token: " + xAuth2.AccessToken);
                            Console.WriteLine("New refresh token: " + xAuth2.RefreshToken);
                        }
                        // Writing the returned refresh token back means the next run starts from
                        // the latest one rather than the one just used.
                        jsonTokens.UpdateString("access_token", xAuth2.AccessToken); 
                        jsonTokens.UpdateString("refresh_token", xAuth2.RefreshToken); 

                        data[7] = xAuth2.AccessToken;
                        data[6] = xAuth2.RefreshToken;

                        Chilkat.StringBuilder SbUpdatedJson = new Chilkat.StringBuilder();
                        jsonTokens.EmitCompact = false;
                        jsonTokens.EmitSb(SbUpdatedJson);
                        // Both this path and the load path above are relative to the working
                        // directory, so the file that was loaded is the one overwritten.
                        SbUpdatedJson.WriteFile("office365.json", "utf-8", false);
                        Success = true;
                    }

                }
            }

            return Success;
        }
        /// <summary>
        /// Fills slots 0 to 8 from configuration record data[9] in the database. If that does not
        /// succeed, it fills them from an Oauth.json file the user edits by hand. Returns true when
        /// either source supplied settings.
        /// </summary>
        private static bool GetInfo(string[] data, bool debugs)
        {


            if (debugs) { Console.WriteLine("trying to the your login details get from DB"); }
            bool GetInfo = false;
            try
            {
                MqCenCore.MqCensusSessionCore mqcensess = new MqCenCore.MqCensusSessionCore();//Create an instance of MqCensusSessionCore
                string LogPath = MqCenCore.VNLogonInfoFile.GetServiceLogonInfoFile();//get the information but not the logininfo.
                MqCenCore.VNLogonInfoFile lin = new MqCenCore.VNLogonInfoFile(LogPath);
                if (lin == null)
                {
                    Console.WriteLine("null LogonInfo");
                    throw new System.NullReferenceException("LogonInfo is null");

                }

                // If the session does not open, no fields are read and slot 1 keeps its initial
                // text, so the check below leads to JSON mode.
                if (mqcensess.OpenTrustedSession(lin.User, lin.CenSessionFile, "TRUSTED_SESSION_KEY_PLACEHOLDER"))//this will try to open a connection to the census
                {
                    if (debugs) { Console.WriteLine("session started correctly "); }
                    try
                    {
                        MqCenCore.DtsRecord record = mqcensess.Projects.Get(MqCenCore.VNProject.ProjTemplate.CONFIGURATION).Records.GetRecord(int.Parse(data[9]));//here we open the record
                        // The port comes from the L getter and the other fields from the S getter;
                        // each value is turned into text so the shared array holds only strings.
                        data[0] = record.GetFieldValueL(MqCenCore.ConfigurationItem.DtsFields.ListenPort).ToString();
                        data[1] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.AuthEndPoint).ToString();
                        data[2] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.MailClientID).ToString();
                        data[3] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.MailSecret).ToString();
                        data[4] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.CodeChallenge).ToString();
                        data[5] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.Scope).ToString();
                        data[6] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.RefreshToken).ToString();
                        data[7] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.AccessToken).ToString();
                        data[8] = record.GetFieldValueS(MqCenCore.ConfigurationItem.DtsFields.TokenEnd).ToString();

                        if (debugs) { Console.WriteLine(data[0]); }
                        if (debugs) { Console.WriteLine(data[1]); }
                        if (debugs) { Console.WriteLine(data[2]); }
                        if (debugs) { Console.WriteLine(data[3]); }
                        if (debugs) { Console.WriteLine(data[4]); }
                        if (debugs) { Console.WriteLine(data[5]); }
                        if (debugs) { Console.WriteLine(data[6]); }
                        if (debugs) { Console.WriteLine(data[7]); }
                        if (debugs) { Console.WriteLine(data[8]); }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("GI:Couldn't connect to the database. ");
                        if (debugs) { Console.WriteLine(ex.Message); }
                        GetInfo = false;
                    }
                }

                // Success is judged only by slot 1 having changed from its initial text, not by
                // the outcome of the reads above. A throw after slot 1 was filled therefore still
                // counts as loaded.
                if (data[1] != "AuthorizationEndpoint")
                {
                    GetInfo = true;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error; Couldn't load from Database ");
                if (debugs) { Console.WriteLine(ex.Message); }
            }
            // JSON mode writes a template Oauth.json, blocks until the user presses Enter, and
            // then reads the edited file back.
            if (!GetInfo)
            {
                Console.WriteLine("Starting in Json Mode");
                JsonObject Oauth = new JsonObject();
                Oauth.AddStringAt(-1, "ListenPort", "1920");
                Oauth.AddStringAt(-1, "TokenEndPoint", "https://login.microsoftonline.com/TENANT_ID_PLACEHOLDER/oauth2/v2.0/token");
                Oauth.AddStringAt(-1, "AuthorizationPort", "https://login.microsoftonline.com/TENANT_ID_PLACEHOLDER/oauth2/v2.0/authorize");
                Oauth.AddStringAt(-1, "TenantID", "TENANT_ID_PLACEHOLDER");
                Oauth.AddStringAt(-1, "ClientID", "CLIENT_ID_PLACEHOLDER");
                Oauth.AddStringAt(-1, "RefreshToken", "");
                Oauth.AddStringAt(-1, "CodeChallenge", "false");
                Oauth.AddStringAt(-1, "CodeChallengeMethod", "XOAUTH2");
                Oauth.AddStringAt(-1, "Scope", "openid profile offline_access https://outlook.office365.com/SMTP.Send https://outlook.office365.com/POP.AccessAsUser.All https://outlook.office365.com/IMAP.AccessAsUser.All");
                
                Oauth.AddStringAt(-1, "SecretID", "CLIENT_SECRET_PLACEHOLDER");
                
                if (debugs) { Console.WriteLine(Oauth.Emit()); Console.WriteLine("Saving JSON"); }
                Oauth.WriteFile("./Oauth.json");
                Console.WriteLine("I've created the Oauth.json, Please add your info in the file, close the file, come back and hit enter when ready");
                Console.ReadLine();
                Oauth.Clear();
                Chilkat.JsonObject jsonConfig = new JsonObject();
                // DelimiterChar sets the separator used in the path arguments of calls such as
                // StringOf; none of the keys read below contains it.
                jsonConfig.DelimiterChar = ",";
                bool success = jsonConfig.LoadFile("./Oauth.json");
                // A failed load is only reported, and the result then rests on the Size check
                // below.
                if (!success)
                {
                    Console.WriteLine("Failed to load Oauth.json");
                }
                if (debugs) { Console.WriteLine("I load your Oauth.json"); Console.WriteLine("i load fields:"+jsonConfig.Size.ToString()+" From json"); }

                  
                  
                   // Some file keys differ from the slot names: AuthorizationPort fills slot 1,
                   // SecretID fills slot 3 and TokenEndPoint fills slot 8. TenantID and
                   // CodeChallengeMethod are not read, and slot 7 is not set here.
                   data[0] = jsonConfig.StringOf("ListenPort");
                   data[1] = jsonConfig.StringOf("AuthorizationPort");
                   data[2] = jsonConfig.StringOf("ClientID");
                   data[3] = jsonConfig.StringOf("SecretID");
                   data[4] = jsonConfig.StringOf("CodeChallenge");
                   data[5] = jsonConfig.StringOf("Scope");
                   data[6] = jsonConfig.StringOf("RefreshToken");
                   data[8] = jsonConfig.StringOf("TokenEndPoint");
                
                // Any object with at least one member counts as loaded, even if the user left the
                // template values unchanged.
                if (jsonConfig.Size > 0) { GetInfo = true; }
                

            }
            return GetInfo;
        }


        /// <summary>
        /// Unlocks the Chilkat bundle for the Chilkat objects created later in the process. The
        /// outcome is only printed and nothing is returned, so the caller cannot tell failure from
        /// success.
        /// </summary>
        public static void UnlockChilakt(bool debugs)
        {
            Chilkat.Global glob = new Chilkat.Global();
            bool success = glob.UnlockBundle("CHILKAT_UNLOCK_CODE_PLACEHOLDER");
            if (!success)
            {
                Console.WriteLine(glob.LastErrorText);
                return;
            }
            else
            {
                if (debugs)
                {
                    int status = glob.UnlockStatus;
                    // Status 2 is treated as a purchased unlock, and any other value seen here as
                    // trial mode.
                    if (status == 2)
                    {
                        Console.WriteLine("Unlocked using purchased unlock code.");
                    }
                    else
                    {
                        Console.WriteLine("Unlocked in trial mode.");
                    }

                    // The LastErrorText can be examined in the success case to see if it was unlocked in
                    // trial more, or with a purchased unlock code.
                    Console.WriteLine(glob.LastErrorText);
                }
                return;
            }

        }

        
    }

    }
