// Stand-in for the maker's configuration item: the ids of its fields in the census.
namespace MqCenCore
{
    public partial class ConfigurationItem
    {
        public enum DtsFields
        {
            ListenPort = 501, AuthEndPoint = 502, MailClientID = 503, MailSecret = 504, CodeChallenge = 505,
            Scope = 506, RefreshToken = 507, AccessToken = 508, TokenEnd = 509,
            PopHost = 540, PopPort = 541, PopUser = 542, PopInterval = 543,
            // Import rules (RecordImporter).
            Name = 560, TenantID = 561, Source_Filter_1 = 562, Source_Filter_2 = 563, MaxToProcess = 564,
            ImportNewItems = 565, ImportSource = 566, AllowUpdateFromImportSource = 567, UniqueFields = 568,
            Organization = 569, LastRun = 570, LastImportedItem = 571, Log = 572, Log2 = 573, LogLevel = 574,
            Total_Processed = 575, Total_Synchronized = 576, Total_Added = 577, Total_Errors = 578,
            Total_Processed2 = 579, Total_Synchronized2 = 580, Total_Added2 = 581, Total_Errors2 = 582,
            // Google Workspace integrations (GSuiteAPI): an import rule of Type IMPORT_USERS_AND_ASSETS, SourceType GOOGLE_WORKSPACE.
            Type = 620, SourceType = 621, ClientID = 622, ClientSecret = 623, SyncUsers = 624, MaximumItems = 625, LostOU = 626,
            // Entra/Intune import rules (RecordImporter): the schedule's interval.
            IntervalInMinutes = 640,
            // Excel/CSV import rules (RecordImporter's ExcelImporter): the field whose attachments folder holds the files.
            ImportFiles = 650,
        }
    }
}
