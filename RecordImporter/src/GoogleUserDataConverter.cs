using System.Collections.Generic;
using Google.Apis.Admin.Directory.directory_v1;
using Google.Apis.Admin.Directory.directory_v1.Data;
using MqCenCore;
using Newtonsoft.Json.Linq;

namespace RecordImporter
{
    /// <summary>
    /// The values of a census account from a Google Workspace user: names, primary email, Google id,
    /// org unit, suspension, sign-in through Google, the census groups mapped from the user's Google
    /// groups and org unit (GoogleUser), and the location of the user's first Google location
    /// (GoogleLocation, in the country of the rule's organization).
    /// </summary>
    public partial class GoogleUserDataConverter : IUserDataConverter
    {
        readonly MqCensusSessionCore _session;
        readonly ImportRule _rule;
        readonly DirectoryService _directoryService;

        public GoogleUserDataConverter(MqCensusSessionCore session, ImportRule rule, DirectoryService directoryService)
        {
            _session = session;
            _rule = rule;
            _directoryService = directoryService;
        }

        public void Convert(object sourceUser, FieldValueCollection values)
        {
            var user = (User)sourceUser;
            string email = user.PrimaryEmail ?? "";
            values.Add(UserAccount.DtsFields.UserName, email);
            values.Add(UserAccount.DtsFields.Email, email);
            values.Add(UserAccount.DtsFields.FirstName, user.Name?.GivenName);
            values.Add(UserAccount.DtsFields.LastName, user.Name?.FamilyName);
            values.Add(UserAccount.DtsFields.Name, user.Name?.FullName);
            values.Add(UserAccount.DtsFields.ExternalID, user.Id);
            values.Add(UserAccount.DtsFields.Organizational_Unit, user.OrgUnitPath);
            values.Add(UserAccount.DtsFields.Suspended, user.Suspended == true ? 1 : 0);
            values.Add(UserAccount.DtsFields.Authentication, UserAccount.AuthenticationType.GOOGLE);
            string domain = email.Contains("@") ? email.Substring(email.IndexOf('@') + 1) : "";
            values.Add(UserAccount.DtsFields.Groups, new GoogleUser().GetVZGroups(user.OrgUnitPath, user.Id, _rule, domain, _directoryService));

            // The API gives the locations as plain JSON.
            var locations = user.Locations == null ? null : JToken.FromObject(user.Locations).ToObject<List<UserLocation>>();
            if (locations != null && locations.Count > 0 && _rule.Organization != null)
            {
                LocationBase location = GoogleLocation.ConvertTo(locations[0], _rule.Organization);
                values.Add(UserAccount.DtsFields.Location, _session.Locations.GetOrCreate(location));
            }
        }
    }
}
