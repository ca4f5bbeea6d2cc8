// Stand-in for the maker's census projects: a project is a set of records (tblProjects).
namespace MqCenCore
{
    public partial class VNProject
    {
        public enum ProjTemplate
        {
            CONFIGURATION = 5, CONFIGITEMS = CONFIGURATION,
            MAIL = 14,
            ASSETS = 2, Asset = ASSETS, Assets = ASSETS, AssetManagement = ASSETS,
            USERS = 3,
            LOCATIONS = 4,
        }

        public MqCensusSessionCore Session { get; }
        public int ID { get; }
        public VNRecordCollection Records { get; }

        public VNProject(MqCensusSessionCore session, int id)
        {
            Session = session;
            ID = id;
            Records = new VNRecordCollection(this);
        }
    }

    public partial class VNProjectCollection
    {
        readonly MqCensusSessionCore _session;

        public VNProjectCollection(MqCensusSessionCore session) { _session = session; }

        public VNProject Get(VNProject.ProjTemplate template) { return new VNProject(_session, (int)template); }
    }

    public partial class VNRecordCollection
    {
        public VNProject Project { get; }

        public VNRecordCollection(VNProject project) { Project = project; }

        /// <summary>The project's record with this id, or null.</summary>
        public DtsRecord GetRecord(int id)
        {
            object found = Project.Session.Scalar("SELECT nID FROM tblRecords WHERE nID = @p0 AND nProjectID = @p1", id, Project.ID);
            return found == null ? null : new DtsRecord(Project, id);
        }

        /// <summary>Adds a record to the project with these values.</summary>
        public DtsRecord AddRecord(FieldValueCollection values)
        {
            DtsRecord record = new DtsRecord(Project, (int)(long)Project.Session.Scalar(
                "INSERT INTO tblRecords (nProjectID) VALUES (@p0); SELECT last_insert_rowid()", Project.ID));
            record.Update(values);
            return record;
        }
    }
}
