// Stand-in for the maker's user accounts and organizations: both are records of the project USERS
// (an organization is an account of the category ORGANIZATION), and the sign-in of a user through
// an outside service (ExternalLogonInfo).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MqCenCore
{
    public partial class UserAccount
    {
        public enum DtsFields
        {
            UserName = 301, Email = 302, FirstName = 303, LastName = 304, Name = 305, ExternalID = 306,
            Organization = 307, Category = 308, Groups = 309, Location = 310, Authentication = 311,
            Organizational_Unit = 312, Suspended = 313,
        }

        public enum AuthenticationType { CENSUS = 0, GOOGLE = 2 }
    }

    public partial class BasicUser
    {
        public enum UserCategories { EMPLOYEE_OR_STALL_ACCOUNT = 1, ORGANIZATION = 5 }
    }

    public partial class UserGroup
    {
        public string Name { get; }

        public UserGroup(string name) { Name = name; }

        public static class BuiltinGroups
        {
            public static readonly UserGroup Employees = new UserGroup("Employees");
        }
    }

    /// <summary>The values of an account or organization, before or outside its record.</summary>
    public partial class UserAccountBase
    {
        public string UserName { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PictureURL { get; set; }
        public string ExternalID { get; set; }
        public int Authentication { get; set; }
        public string[] Groups { get; set; }
        public int LocationID { get; set; }
    }

    /// <summary>A user signed in by an outside service: empty (no UserName) when the sign-in failed.</summary>
    public partial class ExternalLogonInfo
    {
        public string UserName { get; set; }
        public UserAccountBase UserAccount { get; set; } = new UserAccountBase();
    }

    public partial class MqCensusSessionCore
    {
        public OrganizationCollection Organizations => new OrganizationCollection(this);
    }

    /// <summary>The organizations of the census: accounts of the category ORGANIZATION.</summary>
    public partial class OrganizationCollection
    {
        readonly MqCensusSessionCore _session;

        public OrganizationCollection(MqCensusSessionCore session) { _session = session; }

        VNProject Users => _session.Projects.Get(VNProject.ProjTemplate.USERS);

        IEnumerable<int> IdsWhere(UserAccount.DtsFields field, string value)
        {
            string sql = "SELECT r.nID FROM tblRecords r JOIN tblFieldValues c ON c.nRecordID = r.nID AND c.nFieldID = @p1 AND c.sValue = @p2"
                + " JOIN tblFieldValues v ON v.nRecordID = r.nID AND v.nFieldID = @p3 WHERE r.nProjectID = @p0 AND lower(v.sValue) {0} ORDER BY r.nID";
            return _session.Query(string.Format(sql, value.StartsWith("%") ? "LIKE @p4" : "= @p4"), (int)VNProject.ProjTemplate.USERS,
                (int)UserAccount.DtsFields.Category, ((int)BasicUser.UserCategories.ORGANIZATION).ToString(CultureInfo.InvariantCulture),
                (int)field, value.ToLowerInvariant()).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0]));
        }

        /// <summary>The organization whose external id (a tenant id) is this one, or null.</summary>
        public OrganizationAccount FindWithExternalID(string externalID)
        {
            int id = string.IsNullOrEmpty(externalID) ? 0 : IdsWhere(UserAccount.DtsFields.ExternalID, externalID).FirstOrDefault();
            return id == 0 ? null : new OrganizationAccount(_session, id);
        }

        /// <summary>The organization whose email is of the same domain as this member's email, or null.</summary>
        public OrganizationAccount FindFromMemberEmail(string email)
        {
            int at = (email ?? "").LastIndexOf('@');
            if (at < 0 || at == email.Length - 1) return null;
            int id = IdsWhere(UserAccount.DtsFields.Email, "%" + email.Substring(at)).FirstOrDefault();
            return id == 0 ? null : new OrganizationAccount(_session, id);
        }

        /// <summary>Adds the organization; returns its record id.</summary>
        public int Create(UserAccountBase org)
        {
            FieldValueCollection values = Users.FieldValuesToSave();
            values.Add(UserAccount.DtsFields.Category, BasicUser.UserCategories.ORGANIZATION);
            values.Add(UserAccount.DtsFields.Name, org.Name);
            values.Add(UserAccount.DtsFields.UserName, org.Name);
            values.Add(UserAccount.DtsFields.Email, org.Email);
            values.Add(UserAccount.DtsFields.ExternalID, org.ExternalID);
            if (org.LocationID > 0) values.Add(UserAccount.DtsFields.Location, org.LocationID);
            return Users.Records.AddRecord(values).ID;
        }
    }

    /// <summary>Process-wide values of the web app (by name).</summary>
    public static partial class GlobalVariables
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static void Set(string name, object value) { lock (_values) _values[name] = value; }

        public static string Get(string name)
        {
            lock (_values) return _values.TryGetValue(name, out object v) ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;
        }
    }

    public partial class VNLocationCollection
    {
        /// <summary>The English name of the country of an ISO 3166 code ("US": "United States"); "" when unknown.</summary>
        public static string GetCountryName(string countryCode)
        {
            try { return string.IsNullOrWhiteSpace(countryCode) ? "" : new RegionInfo(countryCode.Trim()).EnglishName; }
            catch (ArgumentException) { return ""; }
        }
    }
}
