using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using Foundation;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Provides the component compiler service.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("ComponentMoC")]
    [PartMetadata("ExportIdentifier", "{16e398e6-739e-4112-8917-df0e37b1a54c}")]
    [BindOnTargeted]
    internal class ComponentCompilerServiceInitialization : CompilerServiceFactory
    {
        /// <inheritdoc />
        protected override CompilerService CreateCompilerService()
        {
            return Host.CreateInstance<ComponentCompilerService>();
        }

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Verify that the envoy basically qualifies for a CompilerService.
            if (envoy.IsUnderNullTarget())
            {
                // An envoy under a null target has nothing to compile for, so no compiler service
                // is bound.
                return false;
            }

            // To make component referenced by components discoverable, their disassociated envoys will be
            // bound to ComponentCompilerService. Besides them, we should skip the default component.
            if (ComponentEnvoyExtensions.IsReferencedComponentEnvoy(envoy))
            {
                // Referenced components are checked before the name test, so a referenced envoy
                // stays bound even if it carries the default component name.
                return true;
            }

            // Only a non-referenced default component is left without a compiler service.
            if (envoy.Name == DefaultComponentHelpers.DefaultComponentName)
            {
                return false;
            }

            return true;
        }
    }
}
