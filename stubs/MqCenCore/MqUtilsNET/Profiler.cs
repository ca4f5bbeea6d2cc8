// Stand-in for the maker's profiler: timed sections, each logged at Debug level when it stops.
using System.Collections.Generic;
using System.Diagnostics;

namespace MqUtilsNET
{
    public partial class Profiler
    {
        readonly bool _enabled;
        readonly Stack<KeyValuePair<string, Stopwatch>> _open = new Stack<KeyValuePair<string, Stopwatch>>();

        public Profiler(bool enabled) { _enabled = enabled; }

        public void Start(string section) { if (_enabled) _open.Push(new KeyValuePair<string, Stopwatch>(section, Stopwatch.StartNew())); }

        public void Stop()
        {
            if (!_enabled || _open.Count == 0) return;
            var s = _open.Pop();
            MqEventLog.LogInformation(s.Key + ": " + s.Value.ElapsedMilliseconds + " ms", MqEventLog.EventLogLevel.Debug);
        }

        /// <summary>Stops every open section.</summary>
        public void Finish() { while (_open.Count > 0) Stop(); }
    }
}
