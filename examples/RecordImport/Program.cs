// The caller's part for RecordImporter: opens a census and a Google tenant file, then runs one
// job named on the command line and prints what the census holds afterwards.
using System;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using RecordImporter;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: RecordImport <census.db> <tenant.json> import <rule id>\n" +
                "       RecordImport <census.db> <tenant.json> count <rule id>\n" +
                "       RecordImport <census.db> <tenant.json> fromfile <imports folder> [max files] [max per file]\n" +
                "       RecordImport <census.db> <entra-tenant.json> intune|entra <rule id>\n" +
                "       RecordImport <census.db> - importassets|importusers   (the due file import rules, as the scheduled service)");
            return 2;
        }
        var session = new MqCensusSessionCore();
        if (!session.OpenTrustedSession("service", args[0], "")) { Console.Error.WriteLine("No census at " + args[0]); return 1; }
        var directory = new DirectoryService { TenantFile = args[1] };
        VNProject assets = session.Projects.Get(VNProject.ProjTemplate.Assets);
        switch (args[2])
        {
            case "import":
            {
                var rule = new ImportRule(session, int.Parse(args[3]));
                new GoogleAssetImporter(directory, session, rule).Import();
                // After the import, the rule's own record holds the run's totals and the last item
                // imported; PrintRule shows each as one "Field = value" line.
                PrintRule(rule.DtsRecord, ConfigurationItem.DtsFields.Total_Processed2, ConfigurationItem.DtsFields.Total_Added2,
                    ConfigurationItem.DtsFields.Total_Synchronized2, ConfigurationItem.DtsFields.Total_Errors2, ConfigurationItem.DtsFields.LastImportedItem);
                break;
            }
            case "count":
            {
                var rule = new ImportRule(session, int.Parse(args[3]));
                // This job prints no counts of its own; what the run left in the rule's Log2 field
                // is printed on the next line.
                new GoogleConnector().CountDevices(rule, directory);
                Console.WriteLine("Log2 of rule " + rule.ID + ":\n" + rule.DtsRecord.GetFieldValueS(ConfigurationItem.DtsFields.Log2));
                break;
            }
            case "fromfile":
                // The imports folder goes to the importer through this process-wide environment
                // variable, set before ImportFromFile runs.
                Environment.SetEnvironmentVariable("MQ_EXTERNAL_IMPORTS", args[3]);
                // A missing limit argument is passed as 0; for example, "fromfile C:\in 5" gives 5
                // as max files and 0 as max per file.
                AssetConverter<ChromeOsDevice, ChromeOsDevices>.ImportFromFile(session, args.Length > 4 ? int.Parse(args[4]) : 0, args.Length > 5 ? int.Parse(args[5]) : 0);
                break;
            case "intune":
            case "entra":
            {
                // These importers read their tenant from ENTRA_TENANT_FILE, so the second argument
                // is copied there before the rule and connector are made.
                Environment.SetEnvironmentVariable("ENTRA_TENANT_FILE", args[1]);
                var rule = new ImportRule(session, int.Parse(args[3]));
                var importer = new AzureAssetImporter(assets, rule);
                // Both jobs share the assets project and a new AzureConnector over the rule; only
                // the importer method differs.
                if (args[2] == "intune") importer.ImportDevices(new AzureConnector(rule));
                else importer.ImportEntraDevices(new AzureConnector(rule));
                // The same totals as the Google import, without LastImportedItem.
                PrintRule(rule.DtsRecord, ConfigurationItem.DtsFields.Total_Processed2, ConfigurationItem.DtsFields.Total_Added2,
                    ConfigurationItem.DtsFields.Total_Synchronized2, ConfigurationItem.DtsFields.Total_Errors2);
                break;
            }
            case "importassets":
                // These two jobs take no rule id; ExcelImporter works from the session alone.
                new ExcelImporter(session).ImportAssets();
                break;
            case "importusers":
                new ExcelImporter(session).ImportUsers();
                // The user count uses the USERS project and a new, unchanged SQLStatementBuilder
                // as its argument to GetCount.
                Console.WriteLine("Users in the census: " + session.Projects.Get(VNProject.ProjTemplate.USERS).Records.GetCount(new VNDBUtils.SQLStatementBuilder()));
                break;
            default:
                // An unknown job ends with code 2, as bad usage does, and skips the asset count
                // below.
                Console.Error.WriteLine("Unknown job " + args[2]);
                return 2;
        }
        // Every known job ends here, so each run reports the assets count after its work.
        Console.WriteLine("Assets in the census: " + assets.Records.GetCount(new VNDBUtils.SQLStatementBuilder()));
        return 0;
    }

    /// <summary>
    /// The params array lets each caller choose its own fields; each is printed as its enum name,
    /// then its value as text.
    /// </summary>
    static void PrintRule(DtsRecord rule, params ConfigurationItem.DtsFields[] fields)
    {
        foreach (var f in fields) Console.WriteLine(f + " = " + rule.GetFieldValueS(f));
    }
}
