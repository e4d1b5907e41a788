/*
 * Connects the G Library subtype to the MOC compile pipeline. It maps the subtype identifier to
 * the GLL runtime type, creates a GllMocReflector for each compilable source, supplies the
 * semantic transforms and creates the GLL IR builder. It is a shared MEF export, so one instance
 * serves every request.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// This is a MOC plugin for the G Library.
    /// </summary>
    [Export(typeof(GllMocPluginService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class GllMocPluginService : ComponentMocPluginPlugin
    {

        #region ILanguageFactoryService Implementation

        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier => GLibraryComponentSubtype.Identifier;

        #endregion

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.GllType;

        /// <inheritdoc />
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification)
        {
            // The source is cast to IReflectableModel, so a source that does not implement it
            // throws InvalidCastException. The inherited scheduled activity manager and additional
            // error texts are passed through to the reflector.
            return new GllMocReflector((IReflectableModel)source, reflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, buildSpecSource, compileSpecification);
        }

        /// <inheritdoc />
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms()
        {
            // Unless source libraries are treated as GLLs, CheckNumberOfComponentMembersTransform
            // is placed ahead of the default transforms. Concat keeps that order. With the toggle
            // on, only the defaults run.
            if (!ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled)
            {
                return new IDfirTransformBase[]
                {
                    new CheckNumberOfComponentMembersTransform(),
                }.Concat(DefaultSemanticTransforms);
            }
            else
            {
                return DefaultSemanticTransforms;
            }
        }

        /// <inheritdoc />
        public override ComponentIRBuilder CreateIRBuilder()
        {
            // A fresh builder is returned on each call; none is cached.
            return new GllIRBuilder();
        }

    }
}
