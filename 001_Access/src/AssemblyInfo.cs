using System.Runtime.CompilerServices;

// The event providers are internal; the example and the tests create them directly.
[assembly: InternalsVisibleTo("AccessEvents")]
[assembly: InternalsVisibleTo("Enterprise.Tests")]
