// Stand-in for the maker's MqWVD.CMqVDInfo COM class: the web directory details an installer fills in.
namespace MqWVD
{
    public class CMqVDInfo
    {
        public string WebServer { get; set; }
        public int WebSite { get; set; }
        public string WebSiteName { get; set; }
        public string VDName { get; set; }
        public string VDPath { get; set; }
        public string AnonymousUser { get; set; }
        public string AnonymousPwd { get; set; }
        public string AppPoolID { get; set; }
        public string DefaultDocument { get; set; }
        public bool AuxVDsOn { get; set; }
        public int AuxiliaryVDs { get; set; }
        public bool AuxAppPoolsOn { get; set; }
    }
}
