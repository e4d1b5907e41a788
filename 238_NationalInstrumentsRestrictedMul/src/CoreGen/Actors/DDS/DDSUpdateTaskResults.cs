/*
 * Holds a core's latency value, reading and writing it under a private lock so one thread can set
 * it while another reads it.
 */
namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS
{
    public class DDSUpdateTaskResults
    {
        /// <summary>
        /// The latency of this core
        /// </summary>
        public int Latency
        {
            get { lock (_latencyLock) { return _latency; } }
            set { lock (_latencyLock) { _latency = value; } }
        }
        private int _latency;
        private readonly object _latencyLock = new object();
    }
}
