using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    // These constants are explicitly used in MocEditorBehaviors.xaml
    public static class SDFActorMOCConstants
    {
        /// <summary>
        /// Zero marks an SDF MOC value as not yet defined. MocEditorBehaviors.xaml refers to this
        /// constant, so keep its name and value.
        /// </summary>
        public const int UndefinedSDFActorMOCValue = 0;
    }

    /// <summary>
    /// Synchronous dataflow actor model of computation.
    /// </summary>
    public interface ISDFActorMOC : IActorMOC
    {
        /// <summary>
        /// "Data source value version" of execution time
        /// </summary>
        IExecutionTime ExecutionTime { get; set; }

        /// <summary>
        /// Initiation interval; or the number of design clock ticks before the actor can start again.
        /// </summary>
        /// <remarks>
        /// This may be a value version or a "parameter token value version".
        /// </remarks>
        IInitiationInterval InitiationInterval { get; set; }
    }
}
