/*
 * Exports an envoy service factory bound to the InProcessNativeDesktopTarget keyword that offers a
 * SourceLibraryCompileHandlerFactory as an ITargetCompileHandlerFactory, but only while a
 * component editor feature toggle is off.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public class NativeSourceLibraryCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SourceLibraryCompileHandlerFactory();
        }

        protected override bool VerifyBinding(Envoy envoy)
        {
            // Binding succeeds only while IsTreatSourceLibrariesAsGllsEnabled is false; with the
            // toggle on, this factory declines every envoy and supplies no handler.
            return !ComponentEditorFeatureToggles.IsTreatSourceLibrariesAsGllsEnabled;
        }
    }
}
