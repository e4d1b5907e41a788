using System.Collections.Generic;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Entry point for all library-related (e.g. new Project -> Source -> Library)
    /// compile-related services for components.
    /// </summary>
    [Export(typeof(ComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls")]
    internal sealed class LibraryComponentMocPluginPlugin : ComponentMocPluginPlugin
    {
        /// <summary>Gets the component sub-type identifier</summary>
        public override string ComponentSubtypeIdentifier => "Source";

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.GllType;

        /// <inheritdoc />
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification)
        {
            // The delegation passes every argument through unchanged.
            return GllComponentMocPluginPlugin.CreateMocReflector(source, reflectionCancellationToken, buildSpecSource, compileSpecification);
        }

        /// <summary>
        /// Imported GLLComponentPlugin for delegation purposes.
        /// </summary>
        [Import]
        private GllComponentMocPluginPlugin GllComponentMocPluginPlugin
        {
            // MEF sets this during composition, and every delegating member relies on it being set
            // by then.
            get;
            set;
        }

        /// <inheritdoc />
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms()
        {
            return GllComponentMocPluginPlugin.GetSemanticTransforms();
        }

        /// <summary>
        /// Creates the IR builder for GLL
        /// </summary>
        /// <returns>New instance of <see cref="T:NationalInstruments.MocCommon.Components.Compiler.ComponentIRBuilder"/>.</returns>
        public override ComponentIRBuilder CreateIRBuilder()
        {
            // Each call yields a new builder from the GLL plugin.
            return GllComponentMocPluginPlugin.CreateIRBuilder();
        }
    }
}
