// Stand-in for the maker's web API request that carries an asset's edits: the asset record, its id
// in the external system, and the values a user edited.
namespace ServiceCensusCore.RequestResponseEntities
{
    public partial class AssetRequest
    {
        public int ID { get; set; }
        public string ExternalID { get; set; }
        public string AssetTag { get; set; }
        public string AllocatedTo { get; set; }
        public string Location { get; set; }
        public string Notes { get; set; }
    }
}
