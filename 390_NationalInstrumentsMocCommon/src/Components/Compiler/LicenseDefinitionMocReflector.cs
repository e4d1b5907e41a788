/*
 * MocReflector for license definitions that adds no reflection logic of its own. Its public
 * constructor forwards every argument to the base class, and its copy constructor lets
 * CopyMocReflector produce copies that keep this derived type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Provides custom code to generate the top-level DFIR from a license definition.
    /// </summary>
    internal class LicenseDefinitionMocReflector : MocReflector
    {
        public LicenseDefinitionMocReflector(IReflectableModel sourceModel, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTextTranslator, Envoy buildSpecSource, CompileSpecification compileSpecification)
            : base(sourceModel, reflectionCancellationToken, scheduledActivityManager, additionalErrorTextTranslator, buildSpecSource, compileSpecification) { }

        internal LicenseDefinitionMocReflector(LicenseDefinitionMocReflector reflector) : base(reflector)
        {
        }

        /// <summary>
        /// Returning a copy made through the copy constructor means a copied reflector is still a
        /// LicenseDefinitionMocReflector rather than a base instance.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new LicenseDefinitionMocReflector(this);
        }
    }
}
