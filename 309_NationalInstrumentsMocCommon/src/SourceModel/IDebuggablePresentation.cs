using NationalInstruments.Annotations;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Debuggable presentation
    /// </summary>
    public interface IDebuggablePresentation
    {
        /// <summary>
        /// Create a breakpoint view.
        /// </summary>
        /// <param name="breakpoint">Breakpoint for whom to create view.</param>
        PlatformVisual CreateBreakpoint(Breakpoint breakpoint);

        /// <summary>
        /// Returns <c>true</c> if the presenter maintains its own visual for
        /// the indicated breakpoint.
        /// </summary>
        /// <param name="breakpoint">A breakpoint</param>
        /// <returns>
        /// <c>true</c> if our presenter maintains its own visual for the
        /// indicated breakpoint; <c>false</c> otherwise.
        /// </returns>
        bool HasOwnBreakpointVisual([NotNull] Breakpoint breakpoint);

        /// <summary>
        /// Create a probe.
        /// </summary>
        /// <param name="probe">The probe to create a visual for.</param>
        /// <returns><see cref="PlatformVisual" /> for the probe.</returns>
        PlatformVisual CreateProbe(Probe probe);

        /// <summary>
        /// Returns <c>true</c> if the presenter maintains its own visual for
        /// the indicated <see cref="Probe"/>.
        /// </summary>
        /// <param name="probe">A <see cref="Probe"/></param>
        /// <returns>
        /// <c>true</c> if our presenter maintains its own visual for the
        /// indicated <see cref="Probe"/>; <c>false</c> otherwise.
        /// </returns>
        bool HasOwnProbeVisual(Probe probe);
    }
}
