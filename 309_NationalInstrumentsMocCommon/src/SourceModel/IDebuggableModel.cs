using NationalInstruments.Annotations;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Debuggable model
    /// </summary>
    public interface IDebuggableModel
    {
        /// <summary>
        /// Returns <see langword="true"/> if you can create a probe, 
        /// <see langword="false"/> if not.
        /// </summary>
        bool CanCreateProbe { get; }

        /// <summary>
        /// Create a probe.
        /// </summary>
        /// <returns><see cref="Probe"/> that was created.</returns>
        [CanBeNull]
        Probe CreateProbe();
    }
}
