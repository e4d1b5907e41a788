/*
 * Reflects an ExportedFunction source for the MOC compiler, adding no behavior of its own beyond
 * MocReflector. One constructor forwards every argument to the base. The other is a copy
 * constructor that CopyMocReflector uses, so copies keep this derived type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class ExportedFunctionMocReflector : MocReflector
    {
        internal ExportedFunctionMocReflector(ExportedFunction source, ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification) 
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        /// <summary>
        /// Used only by CopyMocReflector; the base copy constructor does the copying.
        /// </summary>
        protected ExportedFunctionMocReflector(ExportedFunctionMocReflector reflector) : base(reflector)
        {
        }

        /// <summary>
        /// Overridden so a copy is an ExportedFunctionMocReflector rather than the base type.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new ExportedFunctionMocReflector(this);
        }
    }
}
