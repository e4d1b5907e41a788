/*
 * Keeps one DaqWarningEventArgs per managed thread in a single shared instance returned by Get().
 * The setter stores the value under the calling thread's id, and the getter returns that thread's
 * entry. When nothing is stored for the thread, the getter returns an empty warning with code 0.
 */
using System.Threading; 

namespace NationalInstruments.DAQmx.Internal
{
	internal class Warnings
	{
		private object m_lock = new object();
		private System.Collections.Hashtable _warnings; 

		public static Warnings Get() 
		{
			return _theWarnings;
		}

		private static Warnings _theWarnings = new Warnings();

		public DaqWarningEventArgs Warning 
		{
			get
			{
				lock(m_lock) 
				{
					if (_warnings == null) 
					{ 
						return new DaqWarningEventArgs("",0);
					} 
					else
					{
						object o = _warnings[Thread.CurrentThread.ManagedThreadId];
						if( o == null ) 
						{
							return new DaqWarningEventArgs(string.Empty, 0); 
						} 
						else
							return o as DaqWarningEventArgs; 

					}
				}
			}
			set 
			{
				lock(m_lock) 
				{ 
					// The table is created lazily on the first set.
					if (_warnings == null) 
						_warnings = new System.Collections.Hashtable();
					_warnings[Thread.CurrentThread.ManagedThreadId] = value; 
				}
			}
		}
	}
}  // NationalInstruments.DAQmx.Internal
