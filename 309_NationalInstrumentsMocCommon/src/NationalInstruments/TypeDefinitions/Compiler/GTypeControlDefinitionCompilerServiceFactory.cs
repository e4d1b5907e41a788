/*
 * Exported compiler-service factory that binds to the control-definition keyword named in its
 * attribute and hands out a new GTypeControlDefinitionCompilerService for each request.
 */
using Foundation;
using JetBrains.Annotations;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition.Moc")]
    [BindOnTargeted]
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    internal sealed class GTypeControlDefinitionCompilerServiceFactory : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            // The host creates the service rather than new, because the service builds its plugin
            // in OnImportsSatisfied, which composition calls.
            return Host.CreateInstance<GTypeControlDefinitionCompilerService>();
        }
    }
}
