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
    [Export(typeof(IComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls")]
    internal sealed class LibraryComponentMocPluginPlugin : ComponentMocPluginPluginBase
    {
        /// <summary>Gets the component sub-type identifier</summary>
        public override string ComponentSubtypeIdentifier => "Source";

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.GllType;

        /// <see cref="ICompilableModelBasedComponentMocPluginPlugin.CreateMocReflector"/>
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, SpecAndQName specAndQName)
        {
            // The delegation passes every argument through unchanged.
            return GllComponentMocPluginPlugin.CreateMocReflector(source, reflectionCancellationToken, buildSpecSource, specAndQName);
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
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms(BuildSpec buildSpec)
        {
            return GllComponentMocPluginPlugin.GetSemanticTransforms(buildSpec);
        }

        /// <summary>
        /// Creates the IR builder for GLL
        /// </summary>
        /// <returns>New instance of <see cref="T:NationalInstruments.MocCommon.Components.Compiler.IComponentIRBuilder"/>.</returns>
        public override IComponentIRBuilder CreateIRBuilder()
        {
            // Each call yields a new builder from the GLL plugin.
            return GllComponentMocPluginPlugin.CreateIRBuilder();
        }
    }
}
