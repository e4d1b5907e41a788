/*
 * Supplies the reflector for web application components. It adds no behavior of its own to
 * ComponentMocReflector and passes every constructor argument to the base. Its one override makes
 * sure copies keep the concrete web application type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// <see cref="MocReflector"/> for web application components
    /// </summary>
    internal class WebApplicationComponentMocReflector : ComponentMocReflector
    {
        internal WebApplicationComponentMocReflector(
            IReflectableModel source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        /// <summary>
        /// <see cref="WebApplicationComponentMocReflector"/> copy constructor.
        /// </summary>
        /// <param name="reflector">Reflector to copy.</param>
        protected WebApplicationComponentMocReflector(WebApplicationComponentMocReflector reflector)
            : base(reflector)
        {
        }

        /// <inheritdoc/>
        protected override MocReflector CopyMocReflector()
        {
            // Going through the copy constructor here means a copied reflector is still a
            // WebApplicationComponentMocReflector rather than an instance of the base type.
            return new WebApplicationComponentMocReflector(this);
        }
    }
}
