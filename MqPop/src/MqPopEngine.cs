/*
 * Runs a mail-integration session on a background thread for a service host: OnStart keeps the
 * control object and starts the thread, and OnStop clears the running flag, then waits for the
 * thread to end.
 */
using MqCen;
using MqRulesNET;
using MqUtilsNET;
using System.Threading;
using CHILKATMAILLib;
namespace MqPop
{
	public class MqPopEngine : MqRulesNET.IMqServiceThread

	{
		private Thread mailCheckThread;
		private bool mailCheckThreadRunning;

		private MqRulesNET.IMqServiceControl service;
    		
		public MqPopEngine():base()
		{
			mailCheckThreadRunning = false;
		}

		#region IMqServiceThread implementation
		public bool Running {
    			get {
        			return mailCheckThreadRunning;
    			}
		}

		public object OnStart (MqRulesNET.IMqServiceControl service) {
			this.service = service;
			mailCheckThread = new Thread(new ThreadStart(this.StartMailCheck));
			// Set before Start, so Running already reads true once the new thread begins.
			mailCheckThreadRunning = true;
			mailCheckThread.Start();
			return null;
		}
		
		public object OnStop () {
			mailCheckThreadRunning = false;
			// Blocks until StartMailCheck returns; requires a prior OnStart, since mailCheckThread
			// is otherwise null.
			mailCheckThread.Join();
			return null;
		}
		#endregion
		
		#region Thread implementation
		public void StartMailCheck() { 
			CMqPopSession popSession = new CMqPopSession();
			popSession.ParentThread = this;
			popSession.StartMailIntegration();
		}
		#endregion
	}
}
