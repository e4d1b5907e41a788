using JetBrains.Annotations;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Concrete MocReflector implementation for the <see cref="GTypeControlDefinitionCompilerService" />.
    /// </summary>
    public class GTypeControlDefinitionMocReflector : MocReflector
    {
        /// <summary>
        /// Initializes a new instance of the MocReflector class.
        /// </summary>
        public GTypeControlDefinitionMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        /// <summary>
        /// Initializes a new instance of the MocReflector class.
        /// </summary>
        /// <param name="reflectorToCopy">Another GTypeControlDefinitionMocReflector object to copy</param>
        public GTypeControlDefinitionMocReflector(MocReflector reflectorToCopy)
            : base(reflectorToCopy)
        {
        }

        /// <inheritdoc/>
        protected override MocReflector CopyMocReflector()
        {
            // Copies must keep the concrete reflector type, so this override returns this subclass
            // and not the base type.
            return new GTypeControlDefinitionMocReflector(this);
        }
    }
}
