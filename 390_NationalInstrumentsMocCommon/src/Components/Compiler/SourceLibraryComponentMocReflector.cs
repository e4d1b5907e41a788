using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Implements the simple component reflector.
    /// </summary>
    internal sealed class SourceLibraryComponentMocReflector : ComponentMocReflector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SourceLibraryComponentMocReflector"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="reflectionCancellationToken">The cancellation token.</param>
        /// <param name="scheduledActivityManager">To schedule activities.</param>
        /// <param name="additionalErrorTexts">Translates texts for messages.</param>
        /// <param name="buildSpecSource">The build specification source.</param>
        /// <param name="compileSpecification">The compile specification for this reflector.</param>
        public SourceLibraryComponentMocReflector(
                                                    IReflectableModel source,
                                                    ReflectionCancellationToken reflectionCancellationToken,
                                                    IScheduledActivityManager scheduledActivityManager,
                                                    IMessageDescriptorTranslator additionalErrorTexts,
                                                    Envoy buildSpecSource,
                                                    CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        /// <summary>
        /// Reflector copy constructor.
        /// </summary>
        public SourceLibraryComponentMocReflector(SourceLibraryComponentMocReflector reflectorToCopy)
            : base(reflectorToCopy)
        {
        }

        /// <summary>
        /// Called by base to copy the instance of a simple reflector.
        /// </summary>
        /// <returns>A <see cref="SourceLibraryComponentMocReflector"/></returns>
        protected override MocReflector CopyMocReflector()
        {
            // The base class calls this when it needs an independent reflector; returning the
            // derived type keeps copies as source-library reflectors.
            return new SourceLibraryComponentMocReflector(this);
        }
    }
}
