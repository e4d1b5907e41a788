using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The Semantic Analyzer for the Null Component.
    /// The Null Component is a special Type used to flag when a Component has an invalid Component
    /// uri and should not be built, compiled, or otherwise interpreted.
    /// </summary>
    [Export(typeof(ComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class NullComponentMocPluginPlugin : ComponentMocPluginPlugin
    {
        /// <summary>
        /// The Null Component has a specific familyId name for use where required.
        /// </summary>
        public const string NullComponentIdentifier = "UnknownComponentSubtype";

        /// <summary>
        /// Same identifier the symbol provider gives components with no active configuration, which
        /// is how such components are routed to this plugin.
        /// </summary>
        public override string ComponentSubtypeIdentifier => NullComponentIdentifier;

        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.NonCompilingType;

        /// <inheritdoc />
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification)
        {
            return new NullComponentMocReflector(
                (IReflectableModel)source,
                reflectionCancellationToken,
                ScheduledActivityManager,
                AdditionalErrorTexts,
                buildSpecSource,
                compileSpecification);
        }

        /// <inheritdoc />
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms()
        {
            // Reached only if the null component is picked to build DFIR or compile; the error is
            // logged and null is returned instead of a transform list.
            Log.ReportError(407851890u, (Exception)null, "NullComponentMocPluginPlugin should not be picked to build DFIR or compile");
            return null;
        }

        /// <summary>
        /// Contstruct an IR builder for the Null Component
        /// </summary>
        public override ComponentIRBuilder CreateIRBuilder()
        {
            return new NullComponentIRBuilder();
        }
    }
}
