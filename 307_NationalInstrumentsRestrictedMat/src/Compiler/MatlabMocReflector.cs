using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Responsible for the reflection process for the Matlab Moc
    /// It's nested reflectors create the top-level DFIR node and set its sub-diagram to the node with the GUID provided by the Function's DFIR
    /// </summary>
    internal class MatlabMocReflector : MocReflector
    {
        /// <summary>
        /// This constructor should only be used when a new Root Reflector needs to be created. A Copy Constructor is
        /// provided to create nested reflectors.
        /// </summary>
        public MatlabMocReflector(IReflectableModel source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification specAndQName) 
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }
        /// <summary>
        /// This constructor should only be used when copying a nested reflector, a root reflector can call the params constructor.
        /// </summary>
        public MatlabMocReflector(MocReflector reflectorToCopy) : base(reflectorToCopy)
        {
        }
        /// <summary>
        /// Creates an MatlabMocReflector with the same state as this object.
        /// </summary>
        /// <returns>A new MatlabMocReflector.</returns>
        protected override MocReflector CopyMocReflector() =>
            new MatlabMocReflector(this);
    }
}
