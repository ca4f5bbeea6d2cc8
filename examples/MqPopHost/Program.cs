// Plays the service host's part for the mail-check plug-in: creates MqPopEngine, starts it with a
// host object, waits while mail arrives, reports Running, and stops it.
// Usage: MqPopHost.exe [seconds to run, default 30]   (the census comes from MQ_LOGON_INFO)
using System;
using System.Diagnostics;
using System.Threading;
using MqRulesNET;

namespace MqPopHost
{
    class Host : IMqServiceControl { }

    static class Program
    {
        static void Main(string[] args)
        {
            int seconds = args.Length > 0 ? int.Parse(args[0]) : 30;
            MqPop.MqPopEngine engine = new MqPop.MqPopEngine();
            engine.OnStart(new Host());
            Console.WriteLine("Host: started MqPopEngine, Running = " + engine.Running);
            Thread.Sleep(seconds * 1000);
            Console.WriteLine("Host: after " + seconds + " s, Running = " + engine.Running);
            Stopwatch stop = Stopwatch.StartNew();
            engine.OnStop();
            Console.WriteLine("Host: OnStop returned in " + stop.ElapsedMilliseconds + " ms, Running = " + engine.Running);
        }
    }
}
