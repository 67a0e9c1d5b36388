using System.Collections.Generic;
using System.Threading;

namespace DeviceChooser
{
	/// <summary>
	/// Holds the port search threads, so that a new search can end all threads of the last one.
	/// </summary>
	class threads
	{
		protected List<Thread> thread_list = new List<Thread>();

		/// <summary>
		/// creates a thread and returns its number for start_thread
		/// </summary>
		public int add_thread(ParameterizedThreadStart start)
		{
			lock (thread_list)
			{
				thread_list.Add(new Thread(start));
				return thread_list.Count - 1;
			}
		}

		public void start_thread(int number, object parameter)
		{
			lock (thread_list)
			{
				thread_list[number].Start(parameter);
			}
		}

		/// <summary>
		/// ends every thread that still runs and forgets them all
		/// </summary>
		public void kill_all()
		{
			lock (thread_list)
			{
				foreach (Thread thr in thread_list)
				{
					if (thr.IsAlive) thr.Abort();
				}
				thread_list.Clear();
			}
		}
	}
}
