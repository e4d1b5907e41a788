using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Reflector for components of unknown type; it adds nothing to the component reflector except
    /// copying itself.
    /// </summary>
    internal class NullComponentMocReflector : ComponentMocReflector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NullComponentMocReflector"/> class.
        /// </summary>
        /// <param name="source">The source node.</param>
        /// <param name="reflectionCancellationToken">The reflection cancellation token.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="additionalErrorTexts">The additional error texts.</param>
        /// <param name="buildSpecSource">The build spec source.</param>
        /// <param name="compileSpecification">The compile specification used for the build.</param>
        internal NullComponentMocReflector(
            IReflectableModel source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
            : base(
                source,
                reflectionCancellationToken,
                scheduledActivityManager,
                additionalErrorTexts,
                buildSpecSource,
                compileSpecification)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullComponentMocReflector"/> class based on the provided <see cref="NullComponentMocReflector"/>.
        /// </summary>
        /// <param name="reflector">The <see cref="NullComponentMocReflector"/> from which to create the new <see cref="NullComponentMocReflector"/>.</param>
        protected NullComponentMocReflector(NullComponentMocReflector reflector)
            : base(reflector)
        {
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Warnings.Interoperability", "CA1809:AvoidExcessiveLocalsByRefactoringMethods",
            Justification = "The method is created by MocCoreDust and should not be refactored in this template.")]
        protected override MocReflector CopyMocReflector()
        {
            // Copies must keep this type so a copied reflector still behaves as the null
            // component's reflector.
            return new NullComponentMocReflector(this);
        }
    }
}
