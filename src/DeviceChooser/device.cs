using System.Threading;
using System.IO.Ports;


namespace DeviceChooser
{
	class device
	{
		
		/// <summary>
		/// Variables
		/// </summary>
		protected static object block = new object();		// used for inter-thread communication. do not write any vars here.
		protected Thread Thr_Connection;
		
		
		public bool bo_connected
		{
			get
			{
				return bo_Connected;
			}
		}
		
		protected bool bo_stayConnected = true;
		protected bool bo_Connected = false;
		protected bool bo_stayAlive = true;
		
		protected SerialPort comPort = new SerialPort();


        /// <summary>
        /// initialize object.
        /// </summary>
        /// <param name="number">com-port number</param>
        /// <param name="baud">BaudRate</param>
        /// <param name="timeout">timeout in ms</param>
		public device(int number, int baud, int timeout)
		{

			// com-port einstellungen, thread erstellen, VERBINDEN!!
			
			comPort.PortName = "COM" + number.ToString();
			// The thread is created before the port is opened, so end_search in the catch below
			// always has a thread to abort.
			Thr_Connection = new Thread(new ThreadStart(device_loop));
			
			// open port
			
			try
			{
				comPort.BaudRate = baud;
				comPort.ReadTimeout = timeout;
				comPort.Open();
				// Drops bytes already buffered before the reader thread starts.
				comPort.DiscardInBuffer();

				bo_Connected = false;
				
				bo_stayConnected = true;
				Thr_Connection.Start();
			}
			catch
			{
				end_search();
			}
		}
		
		
		/// <summary>
		/// stop all procs
		/// </summary>
		public void end_search()
		{
			// Flags are cleared and the port closed together under block.
			lock (block)
			{
				bo_stayConnected = false;
				bo_stayAlive = false;
				bo_Connected = false;
				
				Thread.Sleep(100);
				comPort.Close();
			}
			
			Thr_Connection.Abort();			// kill thread
		}
		
		
		/// <summary>
		/// thread
		/// </summary>
		protected void device_loop()
		{
			try
			{
				// if connection was established, mark as connected
				if (connection_loop() == 0)
				{
					bo_Connected = true;
				}
			}
			finally
			{
				// Runs however the thread ends, including on exceptions. Close errors are ignored.
				if (comPort.IsOpen)
				{
					try
					{
						comPort.Close();
					}
					catch
					{
						
					}
				}
			}
		}
		
		
		/// <summary>
		/// needs to be overridden by alle "connection" classes.
		/// 1. establish connection
		/// 2. set bo_Connected accordingly
		/// 3. if connection available, goto your first command-loop.
		/// </summary>
		protected virtual int connection_loop()
		{
			
			return 1;
		}
		
		
		
		// needs to be overridden by command functions
		protected virtual void command_loop()
		{
			
		}
		
		
		
		/// <summary>
		///  get first available byte
		/// </summary>
		/// <returns></returns>
		protected virtual byte get_byte()
		{
			byte bt;

            try
			{
				bt = (byte)comPort.ReadByte();
			}
			catch
			{
				// Any read failure, including ReadTimeout expiring, returns 0, the same value as a
				// received zero byte.
				bt = 00;
				return bt;
			}
			
			return bt;
		}
	}
}
