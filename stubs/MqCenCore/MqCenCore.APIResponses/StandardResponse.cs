// Stand-in for the maker's standard answer of a web API call: whether it succeeded, and where the
// browser should go next.
namespace MqCenCore.APIResponses
{
    public partial class StandardResponse
    {
        public bool Result { get; set; }
        public string Redirect { get; set; }
    }
}
