// Stand-in for the data classes of the Gmail API client (not served here). GSuiteClient only has
// `using Google.Apis.Gmail.v1.Data;` and calls nothing in it, so the namespace holds one empty type.
namespace Google.Apis.Gmail.v1.Data
{
    public partial class Message { }
}
