using System.Security;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>Represents a Cpu associated with a SystemResource.</summary>
    public sealed class Cpu
    {
        /// <summary>
        /// Holds only the resource and a processor index. Each figure is read from the native
        /// engine on every access.
        /// </summary>
        private readonly SystemResource _resource;
        private readonly int _index;

        internal Cpu(SystemResource systemResource, int index)
        {
            _resource = systemResource;
            _index = index;
        }

        /// <summary>
        /// The total percent busy.
        /// </summary>
        public int TotalLoad
        {
            // The index selects the processor and is passed through without a bounds check.
            get { return _resource.GetIntegerProperty(17141760, _index); }
        }

        /// <summary>
        /// The percentage of CPU time spent handling interrupts.
        /// </summary>
        public int InterruptLoad
        {
            get { return _resource.GetIntegerProperty(17145856, _index); }
        }

        /// <summary>
        /// The speed of the CPU.
        /// </summary>
        public int Speed
        {
            get { return _resource.GetIntegerProperty(17309696, _index); }
        }
    }
}
