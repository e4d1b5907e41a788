using System;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Default IDebuggableModel Implementation for any Moc that does not have a compiled target.
    /// </summary>
    public class DefaultDebuggableService : IDebuggableModel
    {
        private readonly Func<Probe> _probeCreator;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="probeCreator">The function used to create a probe.</param>
        public DefaultDebuggableService(Func<Probe> probeCreator)
        {
            _probeCreator = probeCreator;
        }

        /// <inheritdoc />
        public bool CanCreateProbe => true;

        /// <inheritdoc />
        public Probe CreateProbe()
        {
            // A new probe is made on every call; the creator must not be null.
            return _probeCreator.Invoke();
        }
    }
}
