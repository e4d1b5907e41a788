/*
 * Plugs source library components, with subtype identifier "Source", into the compiler under the
 * SourceLibraryType runtime type. The class is exported as a shared ComponentMocPluginPlugin. Its
 * part metadata names the TreatSourceLibrariesAsGlls feature toggle under which it is excluded.
 * Reflector creation hands the source, the inherited scheduled activity manager and the additional
 * error texts to a SourceLibraryComponentMocReflector. IR building uses a
 * SourceLibraryComponentIRBuilder. The semantic transforms depend on the same toggle, read each
 * time they are requested.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// <c>ComponentMocPluginPlugin</c> for <see cref="ComponentRoot"/>s of the <see cref="DfirRootRuntimeType.SourceLibraryType"/> runtime type.
    /// </summary>
    [Export(typeof(ComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExcludedIfFeatureToggle", "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls")]
    internal sealed class SourceLibraryComponentMocPluginPlugin : ComponentMocPluginPlugin
    {
        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier
        {
            get
            {
                return "Source";
            }
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType
        {
            get
            {
                return DfirRootRuntimeType.SourceLibraryType;
            }
        }

        /// <inheritdoc />
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification)
        {
            // The cast requires the compilable model to also implement IReflectableModel, and any
            // other model throws InvalidCastException here.
            return new SourceLibraryComponentMocReflector((IReflectableModel)source, reflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, buildSpecSource, compileSpecification);
        }

        /// <inheritdoc />
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms()
        {
            // While we have the feature toggle, we need to do this verification to check the number of components
            if(!ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
            {
                // The member-count check is placed ahead of the default transforms in the returned
                // sequence. Concat builds that sequence lazily, so DefaultSemanticTransforms is
                // read only when the caller enumerates it.
                return (new IDfirTransformBase[] { new CheckNumberOfComponentMembersTransform() }).Concat(DefaultSemanticTransforms);
            }
            else
            {
                return DefaultSemanticTransforms;
            }
        }

        /// <inheritdoc />
        public override ComponentIRBuilder CreateIRBuilder()
        {
            return new SourceLibraryComponentIRBuilder();
        }
    }
}
