// Stand-in for the maker's user accounts (project USERS): the
// organization an import rule belongs to, and a location built from an outside source.
namespace MqCenCore
{
    public partial class OrganizationAccount
    {
        readonly DtsRecord _record;

        public OrganizationAccount(MqCensusSessionCore session, int id)
        {
            ID = id;
            _record = session.Projects.Get(VNProject.ProjTemplate.USERS).Records.GetRecord(id);
        }

        public int ID { get; }

        /// <summary>The organization's country, or "" when it has none.</summary>
        public string ResolveCountry()
        {
            VNDBUtils.Field country = _record?.Project.Fields.GetFirstField("Country", null, 0);
            return country == null ? "" : _record.GetValue(country.ID) ?? "";
        }
    }

    public partial class LocationBase
    {
        public string Country { get; set; }
        public string City { get; set; }
        public string Building_School { get; set; }
        public string Floor { get; set; }
        public string Room { get; set; }
        public string RoomSubLocation { get; set; }
    }
}
