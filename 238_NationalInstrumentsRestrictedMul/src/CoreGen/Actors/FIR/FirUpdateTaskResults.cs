/*
 * Holds the startup latency returned by the core's latency proc, guarding reads and writes with a
 * private lock.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
	public class FirUpdateTaskResults
	{
		public FirUpdateTaskResults()
		{

		}

		private readonly object _latencyLock = new object();
		private int _latency;
		public int StartupLatency
		{
			get
			{
				lock (_latencyLock)
				{
					return _latency;
				}
			}
			set
			{
				lock (_latencyLock)
				{
					_latency = value;
				}
			}
		}
	}
}
