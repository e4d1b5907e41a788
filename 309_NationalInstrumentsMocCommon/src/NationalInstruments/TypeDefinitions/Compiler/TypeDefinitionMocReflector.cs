/*
 * Supplies a MocReflector subclass for type definitions that adds no behavior of its own: one
 * constructor forwards the source model and compile settings to the base, and a private copy
 * constructor serves CopyMocReflector.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// The source constructor passes the model through an as cast, so a model that is not an
    /// IReflectableModel reaches the base as null instead of throwing here.
    /// </summary>
    internal sealed class TypeDefinitionMocReflector : MocReflector
    {
        // Constructor used when creating a MocReflector to reflect on a source model
        internal TypeDefinitionMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification)
          : base(source as IReflectableModel, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        // Check other overloads for deserialization correctness when adding new members.
        private TypeDefinitionMocReflector(TypeDefinitionMocReflector reflector)
            : base(reflector)
        {
        }

        ///<inheritdoc/>
        protected override MocReflector CopyMocReflector()
        {
            // Copying through the private constructor keeps the duplicate a
            // TypeDefinitionMocReflector rather than a plain base instance.
            return new TypeDefinitionMocReflector(this);
        }
    }
}
