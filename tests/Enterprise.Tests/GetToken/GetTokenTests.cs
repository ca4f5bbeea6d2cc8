using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.GetToken
{
    /// <summary>GetToken as its user runs it: a census from the seed, the stand-in OAuth2 server (on
    /// 8491, so that one a user started on the seed's 8401 does not clash), the stand-in browser first
    /// on PATH, a fresh working folder.</summary>
    public sealed class GetTokenTests : IDisposable
    {
        /// <summary>
        /// Resolved by assembly-qualified name; GetType returns null if the GetToken assembly
        /// cannot be found, and Call then fails at its first use of Program.
        /// </summary>
        static readonly Type Program = Type.GetType("GetToken.Program, GetToken");
        /// <summary>
        /// The SQL rewrites every ':8401/' inside field values to ':8491/', so that URLs read from
        /// the census reach the server this class starts.
        /// </summary>
        readonly Census census = new Census("UPDATE tblFieldValues SET sValue = replace(sValue, ':8401/', ':8491/')");
        /// <summary>
        /// Field initializers run before the constructor body changes the directory, so this holds
        /// the directory Dispose must restore.
        /// </summary>
        readonly string cwd = Environment.CurrentDirectory;

        /// <summary>
        /// A static constructor runs once for the class, so the server and the PATH change last for
        /// the rest of the process.
        /// </summary>
        static GetTokenTests()
        {
            OAuthServer.Server.Start(8491);
            string browser = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/browser"));
            // Joined with ':' as on Unix and placed first, so that its browser command is found
            // before any other of that name.
            Environment.SetEnvironmentVariable("PATH", browser + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// From here on, relative names such as Oauth.json and office365.json resolve inside this
        /// test's census folder.
        /// </summary>
        public GetTokenTests() { Environment.CurrentDirectory = census.Folder; }

        public void Dispose() { Environment.CurrentDirectory = cwd; census.Dispose(); }

        /// <summary>
        /// Searches public and non-public statics, so that private helpers such as GetInfo and
        /// SaveToken can be called; an exception thrown inside arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(string name, params object[] args) =>
            Program.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, args);

        /// <summary>Runs Main; before answering "hit enter" the user points Oauth.json at the stand-in server.</summary>
        static string Run(params string[] args)
        {
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            // Console.Out is restored in the finally block even if Main throws, but the output is
            // returned only when Main returns normally.
            Console.SetOut(output);
            Console.SetIn(new User());
            // The cast makes the string array the single argument of Main(string[]) rather than
            // letting it spread over the params array.
            try { Call("Main", (object)args); }
            finally { Console.SetOut(stdout); }
            return output.ToString();
        }

        sealed class User : TextReader
        {
            public override string ReadLine()
            {
                string template = File.ReadAllText("Oauth.json");
                File.WriteAllText("Oauth.json", template.Replace("https://login.microsoftonline.com/TENANT_ID_PLACEHOLDER/oauth2/v2.0", "http://127.0.0.1:8491"));
                return "";
            }
        }

        JObject TokenFile() => JObject.Parse(File.ReadAllText("office365.json"));

        string Field(int record, int field) => (string)census.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = @p0 AND nFieldID = @p1", record, field);

        void AssertRecordHoldsTokenFile()
        {
            // The access token must sit in field 508 and the refresh token in field 507 of record
            // 5.
            Assert.Equal((string)TokenFile()["access_token"], Field(5, 508));
            Assert.Equal((string)TokenFile()["refresh_token"], Field(5, 507));
        }

        [Fact]
        public void WithoutTokenFileSignsInThroughBrowserAndSavesTokens()
        {
            // With no office365.json present, the assertions expect the browser path, marked by
            // "GT:Connecting", and a non-empty field 508.
            string output = Run("/D", "/C:5");
            Assert.Contains("GT:Connecting", output);
            Assert.NotEqual("", Field(5, 508));
            AssertRecordHoldsTokenFile();
        }

        [Fact]
        public void SecondRunRenewsFromTokenFileWithoutBrowser()
        {
            Run();
            // The second run finds the office365.json written by the first and must produce a new
            // access token without the browser.
            string first = Field(5, 508), output = Run();
            Assert.DoesNotContain("GT:Connecting", output);
            Assert.NotEqual(first, Field(5, 508));
            AssertRecordHoldsTokenFile();
        }

        [Fact]
        public void UnknownRefreshTokenFallsBackToBrowserWhoseFailureKeepsTheTokens()
        {
            // A refresh token the server does not know: expected to give invalid_grant and then a
            // browser sign-in.
            File.WriteAllText("office365.json", "{\"refresh_token\":\"unknown\"}");
            string output = Run();
            Assert.Contains("invalid_grant", output);
            Assert.Contains("GT:Connecting", output);
            AssertRecordHoldsTokenFile();
            string tokens = File.ReadAllText("office365.json");
            // Repoints field 509 of record 5 so that the next run ends with "OAuth2 failed to
            // complete"; the token file and the record must then keep what the previous run wrote.
            census.Scalar("UPDATE tblFieldValues SET sValue = 'http://127.0.0.1:8491/none' WHERE nRecordID = 5 AND nFieldID = 509");
            Assert.Contains("OAuth2 failed to complete", Run());
            Assert.Equal(tokens, File.ReadAllText("office365.json"));
            AssertRecordHoldsTokenFile();
        }

        [Fact]
        public void WithoutCensusJsonModeSuppliesTheSettings()
        {
            // MQ_LOGON_INFO names the logon file; a CenSessionFile pointing at the absent none.db
            // leaves the census unreachable, so tokens are expected only in office365.json.
            File.WriteAllText(Environment.GetEnvironmentVariable("MQ_LOGON_INFO"), "User=service\nCenSessionFile=" + census.Folder + "/none.db\n");
            string output = Run();
            Assert.Contains("Starting in Json Mode", output);
            Assert.Contains("ST:Couldn't connect the database", output);
            Assert.NotNull((string)TokenFile()["access_token"]);
        }

        [Fact]
        public void MissingRecordSaysSoThenRunsJsonMode()
        {
            // Record 99 is absent from the seed, so the "GI:" message comes before JSON mode, and
            // record 5 keeps an empty field 508.
            string output = Run("/C:99");
            Assert.Matches("(?s)GI:Couldn't connect to the database.*Starting in Json Mode", output);
            Assert.NotNull((string)TokenFile()["access_token"]);
            Assert.Equal("", Field(5, 508));
        }

        [Fact]
        public void SwitchesAreReadUpperCasedAndAnUnknownOneResetsTheRecord()
        {
            // Lower-case switches plus the unknown "-x": the assertions expect no JSON mode and
            // record 5, not 99, to receive the tokens.
            string output = Run("/c:99", "-x", "/d");
            Assert.Contains("trying to the your login details get from DB", output);
            Assert.DoesNotContain("Json Mode", output);
            AssertRecordHoldsTokenFile();
        }

        [Fact]
        public void GetInfoReadsTheRecordIntoTheSlots()
        {
            // Slot 9 carries the record number in; GetInfo fills slots 0 to 4 and slot 8 from
            // record 5, and its URLs already use port 8491 because of the rewrite at construction.
            string[] data = { "", "AuthorizationEndpoint", "", "", "", "", "", "", "", "5" };
            Assert.True((bool)Call("GetInfo", data, false));
            Assert.Equal(new[] { "3017", "http://127.0.0.1:8491/authorize", "census-client", "census-secret", "true" }, data.Take(5));
            Assert.Equal("http://127.0.0.1:8491/token", data[8]);
        }

        [Fact]
        public void SaveTokenWritesBothTokensOrReportsAMissingRecord()
        {
            // Slot 6 carries the refresh token, slot 7 the access token, and slot 9 the record, so
            // field 508 gets "access" and field 507 gets "refresh".
            string[] data = { "", "", "", "", "", "", "refresh", "access", "", "5" };
            Assert.True((bool)Call("SaveToken", data, false));
            Assert.Equal(("access", "refresh"), (Field(5, 508), Field(5, 507)));
            data[9] = "99";
            Assert.False((bool)Call("SaveToken", data, false));
            // A failed save for record 99 must not create any field row for it.
            Assert.Null(census.Scalar("SELECT sValue FROM tblFieldValues WHERE nRecordID = 99"));
        }
    }
}
