// Stand-in for the maker's ServiceCensusCore.GSuiteSettings.Gmail namespace: the parts only name it
// in a using, so it holds one empty type.
namespace ServiceCensusCore.GSuiteSettings.Gmail
{
    public partial class GmailSettings { }
}
