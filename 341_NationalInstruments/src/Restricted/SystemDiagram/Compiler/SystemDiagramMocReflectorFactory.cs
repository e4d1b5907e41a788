using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Holds only the services shared by every reflector it creates; anything tied to one document
    /// is built inside Create.
    /// </summary>
    internal class SystemDiagramMocReflectorFactory : IMocReflectorFactory
    {
        #region Data Members

        /// <summary>
        /// Used to schedule pushing the AdvisorRunner.
        /// </summary>
        private readonly NationalInstruments.Core.IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Current message descriptor translator.
        /// </summary>
        private readonly NationalInstruments.SourceModel.IMessageDescriptorTranslator _messageTranslator;

        #endregion


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scheduledActivityManager">IScheduledActivityManager for the MocReflector.</param>
        /// <param name="messageTranslator">IMessageDescriptorTranslator for the MocReflector.</param>
        public SystemDiagramMocReflectorFactory(NationalInstruments.Core.IScheduledActivityManager scheduledActivityManager, NationalInstruments.SourceModel.IMessageDescriptorTranslator messageTranslator)
        {
            // Both services are stored as given, without checks, and the same instances go to
            // every reflector this factory creates.
            _scheduledActivityManager = scheduledActivityManager;
            _messageTranslator = messageTranslator;
        }

        #endregion

        #region Interface Implementations

        /// <summary>
        /// Create a new MocReflector instance.
        /// </summary>
        /// <param name="sourceModel">Source model to reflect over.</param>
        /// <param name="cancellationToken">Standard cancellation token.</param>
        /// <param name="buildSpecSource">SCC source for project level configurations.</param>
        /// <param name="specAndQName">SpecAndQName to determine build specification.  Can be null (default will be used).</param>
        /// <returns>New MocReflector instance.</returns>
        public NationalInstruments.Compiler.MocReflector Create(NationalInstruments.SourceModel.IReflectableModel sourceModel, NationalInstruments.Compiler.ReflectionCancellationToken cancellationToken, NationalInstruments.SourceModel.Envoys.Envoy buildSpecSource, NationalInstruments.Compiler.SpecAndQName specAndQName)
        {
            // Create a message mapper for mapping messages for the MOC reflector.
            ResourceToDocumentMessageMapper messageMapper = new ResourceToDocumentMessageMapper((ISystemDocumentContentManager)sourceModel);

            // Each call builds a fresh mapper and reflector, so no per-document state carries over
            // between calls. The cast above throws InvalidCastException unless sourceModel also
            // implements ISystemDocumentContentManager. A null specAndQName is passed through as
            // is.
            return new SystemDiagramMocReflector(sourceModel, cancellationToken, _scheduledActivityManager, _messageTranslator, buildSpecSource, specAndQName, messageMapper);
        }
        #endregion
    }
}
