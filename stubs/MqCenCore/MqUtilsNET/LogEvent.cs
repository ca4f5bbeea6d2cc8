// Stand-in for the maker's event ids of log entries.
namespace MqUtilsNET
{
    public enum LogEvent { EvtImportingAssets = 1 }
}
