/*
 * The constructor starts a named background thread that calls UpdateRev on the client every 100 ms
 * until T_ABort clears the loop flag. It also stores itself in the static Single, so the latest
 * instance wins. A null client makes each pass do nothing.
 */
using System;
using System.Threading;


namespace MonoEX
{
	public class NetRev_Thread
	{
		private TcpIPClient tcpIPClient;
        public int num = 0;
		public static NetRev_Thread Single = null;
		
		private bool isTrue = true;
		public object MutexLock = new object();
		public ManualResetEvent Event = new ManualResetEvent(false);

		public NetRev_Thread (TcpIPClient tcp)
		{
			Single = this;
			tcpIPClient = tcp;

			Thread t = new Thread (T_Main);
			t.Name = "NetRevThread";
			t.IsBackground = true;
			t.Start();
		}

		public TcpIPClient TIPClient
		{
			get 
			{
				return tcpIPClient;
			}
			set 
			{
				tcpIPClient = value;
			}
		}

		public void T_Main()
		{
			T_Reset ();
			while (isTrue) {
				T_Do ();
				Thread.Sleep (100);
			}
				
		}

		public void T_Do(){
             {
                 if (tcpIPClient != null)
                 {
                     tcpIPClient.UpdateRev();
                 }
             }
		}

		public void T_Reset()
		{
		}

		public void T_ABort()
		{
			isTrue = false;
		}
	}
}
