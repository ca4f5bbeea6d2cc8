// Plays the part of the web app and of the service for GSuiteClient: opens the census and the Google
// tenant file given on the command line, creates the client on that session and runs one of its
// jobs, named by a word on the command line.
using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using GSuiteAPI;
using MqCenCore;
using ServiceCensusCore.RequestResponseEntities;

static class Program
{
    const string Usage = "GSuite.exe <census.db> <tenant.json> <job> [arguments]\n" +
        "jobs: SyncDevices|SyncOUs|UpdateDevicesInGoogle|SyncUsers|LostOU|Reset|DownloadFiles <rule>,\n" +
        "  SyncDevice <rule> <asset> [serial], UpdateOU <rule> <device> <ou>, UpdateDevice <asset> <device> [tag] [user] [location] [notes],\n" +
        "  GetIntegrationIDs, ExecuteForIntegrations <SyncDevices|SyncOUs|SyncUsers|UpdateDevicesInGoogle>, ConfigureAuthentication,\n" +
        "  GetLogonInfo <credential>, OpenSession <asset> [url], ExecutePendingActions [url], UploadFile <rule> <file> [folder]";

    /// <summary>
    /// The exit code is 2 for bad usage or an unknown job, 1 when the census cannot be opened or
    /// DownloadFiles throws, and 0 otherwise.
    /// </summary>
    static int Main(string[] args)
    {
        if (args.Length < 3) { Console.Error.WriteLine(Usage); return 2; }
        // The tenant file's path is made absolute and put in the environment before the client is
        // created.
        Environment.SetEnvironmentVariable("GOOGLE_TENANT_FILE", Path.GetFullPath(args[1]));
        var session = new MqCensusSessionCore();
        // A failed open ends the run with exit code 1 before any client is created.
        if (!session.OpenTrustedSession("service", args[0], "")) { Console.Error.WriteLine("No census at " + args[0]); return 1; }
        var client = new GSuiteClient(session);
        // Arg gives "" for a missing optional argument; Rule parses args[3] as a rule id at each
        // call, so "SyncOUs 7" loads rule 7, and a missing or non-numeric id throws.
        string Arg(int i) => args.Length > i ? args[i] : "";
        ImportRule Rule() => ImportRuleCollection.Get(int.Parse(args[3]), session);
        switch (args[2])
        {
            case "SyncDevices": client.SyncDevices(Rule()); break;
            // The asset carries only the id and serial from the command line: "SyncDevice 7 42
            // ABC" syncs asset 42 with serial ABC under rule 7.
            case "SyncDevice": client.SyncDevice(new AssetBase(session.Projects.Get(VNProject.ProjTemplate.ASSETS)) { ID = int.Parse(args[4]), SerialNumber = Arg(5) }, Rule()); break;
            case "SyncOUs": client.SyncOUs(Rule()); break;
            case "UpdateOU": Console.WriteLine("moved: " + client.UpdateOU(args[4], args[5], Rule())); break;
            case "UpdateDevicesInGoogle": client.UpdateDevicesInGoogle(Rule()); break;
            case "UpdateDevice":
                // Unlike most jobs, args[3] here is the asset id, not a rule id; fields left off
                // the command line arrive as "".
                Console.WriteLine("updated: " + client.UpdateDevice(new AssetRequest
                    { ID = int.Parse(args[3]), ExternalID = args[4], AssetTag = Arg(5), AllocatedTo = Arg(6), Location = Arg(7), Notes = Arg(8) }));
                break;
            case "SyncUsers": client.SyncUsers(Rule()); break;
            case "GetIntegrationIDs": Console.WriteLine("integrations: " + string.Join(",", GSuiteClient.GetIntegrationIDs(session))); break;
            case "ExecuteForIntegrations":
                // Each job runs for every integration with a null rule; an unknown job word
                // matches no case and still ends with exit code 0.
                switch (args[3])
                {
                    case "SyncDevices": GSuiteClient.ExecuteForIntegrations(session, c => c.SyncDevices(null)); break;
                    case "SyncOUs": GSuiteClient.ExecuteForIntegrations(session, c => c.SyncOUs(null)); break;
                    case "SyncUsers": GSuiteClient.ExecuteForIntegrations(session, c => c.SyncUsers(null)); break;
                    case "UpdateDevicesInGoogle": GSuiteClient.ExecuteForIntegrations(session, c => c.UpdateDevicesInGoogle(null)); break;
                }
                break;
            case "ConfigureAuthentication":
                client.ConfigureAuthentication();
                Console.WriteLine("sign-in via Google: " + GlobalVariables.Get(ConfigurationItemManager.Setting.EnableSingleSignOnViaGoogle.ToString())
                    + ", client id: " + GlobalVariables.Get(GSuiteClient.GLOBAL_GOOGLE_CLIENTID));
                break;
            case "GetLogonInfo":
                client.ConfigureAuthentication();
                // The third HttpRequest argument is the query string, so the credential is
                // URL-encoded into the query of the sign-in URL.
                var request = new HttpRequestWrapper(new HttpRequest("", "https://census.example/connect/GSuite/SignIn", "credential=" + HttpUtility.UrlEncode(args[3])));
                ExternalLogonInfo logon = GSuiteClient.GetLogonInfo(request);
                Console.WriteLine("user: " + (logon.UserName ?? "(none)"));
                break;
            case "OpenSession":
                // OpenSession hands back the rule and asset through out parameters; rule?.ID
                // prints nothing when no rule came back.
                var response = client.OpenSession(int.Parse(args[3]), out ImportRule rule, out Asset asset, WebController(Arg(4)));
                Console.WriteLine("result: " + response.Result + ", rule: " + rule?.ID + "\nredirect: " + response.Redirect);
                break;
            case "ExecutePendingActions": Console.WriteLine("redirect: " + client.ExecutePendingActions(WebController(Arg(3)))); break;
            case "Reset": client.Reset(int.Parse(args[3])); break;
            case "LostOU": Console.WriteLine("lost OU: " + client.LostOU(Rule())); break;
            case "UploadFile":
                // UploadFile is async void: wait for it through the synchronization context it reports to.
                var context = new WaitingContext();
                // The context must be current before UploadFile starts, so that its async void
                // body reports its start and end to this context.
                SynchronizationContext.SetSynchronizationContext(context);
                client.UploadFile(Rule(), args[4], Arg(5));
                // Wait blocks until the count of running async void calls drops back to zero.
                context.Done.Wait();
                break;
            case "DownloadFiles":
                try { client.DownloadFiles(Rule()); }
                catch (Exception e) { Console.WriteLine("DownloadFiles failed: " + e.GetType().Name + ": " + e.Message); return 1; }
                break;
            default: Console.Error.WriteLine(Usage); return 2;
        }
        // The session is closed only after a job finishes normally, since the early returns skip
        // this line.
        session.CloseSession();
        return 0;
    }

    /// <summary>A web app controller on a request for the URL (by default the census's own page).</summary>
    static Controller WebController(string url)
    {
        // A blank URL falls back to the census's assets page; the request has an empty query
        // string and the response writes to TextWriter.Null, which discards it.
        var http = new HttpContext(new HttpRequest("", url == "" ? "https://census.example/assets" : url, ""), new HttpResponse(TextWriter.Null));
        var controller = new WebAppController();
        // The ControllerContext ties the controller to the built HttpContext, so the controller's
        // request and response are the ones built above.
        controller.ControllerContext = new ControllerContext(new HttpContextWrapper(http), new RouteData(), controller);
        return controller;
    }

    /// <summary>
    /// Controller is abstract, so an empty subclass is enough to get an instance.
    /// </summary>
    class WebAppController : Controller { }

    /// <summary>Counts the async void calls under way; Done is set when the last one ends.</summary>
    class WaitingContext : SynchronizationContext
    {
        /// <summary>
        /// The count changes through Interlocked, since a call may start or end on another thread.
        /// </summary>
        int _running;
        public ManualResetEventSlim Done { get; } = new ManualResetEventSlim();
        public override void OperationStarted() { Interlocked.Increment(ref _running); }
        /// <summary>
        /// With one upload, OperationStarted takes the count from 0 to 1 and OperationCompleted
        /// takes it back to 0, which sets Done.
        /// </summary>
        public override void OperationCompleted() { if (Interlocked.Decrement(ref _running) == 0) Done.Set(); }
    }
}
