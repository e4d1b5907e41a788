namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// A compiler service that holds the multirate diagram's MOC plug-in (written new from its callers: the diagram's compiler
    /// service implements it, and the method-call decomposition asks a callee's compiler service for the plug-in through it).
    /// </summary>
    public interface IDspDiagramMocPluginReflector
    {
        /// <summary>
        /// The plug-in; null until the service's imports are satisfied.
        /// </summary>
        DspDiagramMocPlugin DspDiagramMocPlugin { get; }
    }
}
