// Stand-in for the maker's service framework (MqRulesNET): what its service host asks of a plug-in thread.
namespace MqRulesNET
{
    /// <summary>The host's side, handed to a plug-in at start.</summary>
    public interface IMqServiceControl { }

    /// <summary>A plug-in the service host starts and stops.</summary>
    public interface IMqServiceThread
    {
        bool Running { get; }
        object OnStart(IMqServiceControl service);
        object OnStop();
    }
}
