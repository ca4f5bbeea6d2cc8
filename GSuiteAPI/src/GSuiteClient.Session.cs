using System.Runtime.CompilerServices;
using MqCenCore;

// The example and the tests play the web app's part, which reaches the internal OpenSession.
[assembly: InternalsVisibleTo("GSuite")]
[assembly: InternalsVisibleTo("Enterprise.Tests")]

namespace GSuiteAPI
{
    public partial class GSuiteClient
    {
        /// <summary>The census session of the web app's user or of the service.</summary>
        private MqCensusSessionCore _session;
    }
}
