using System.Collections.Generic;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using envoyExtensions = NationalInstruments.SourceModel.Envoys.EnvoyExtensions;

namespace NationalInstruments.VI.Compiler
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "{6F52FB88-C5E4-47D0-8FFB-C1F407A84A93}")]
    [BindOnTargeted]
    internal class VICompilerServiceInitialization : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            return Host.CreateInstance<VICompilerService>();
        }
    }

    public class VICompilerService : CompilerService
    {
        private MocPlugin _mocPlugin;

        private static readonly string[] _declaringTypeSignatureObserverProperties =
        {
            "TypeDefinitionMustOverride",
            "TypeDefinitionMustCallParent"
        };

        private static readonly string[] _baseMethodObserverProperties =
        {
            "Reentrancy"
        };

        /// <summary>
        /// The plugin must exist before the base attach runs, since the MocPlugin property returns
        /// this field.
        /// </summary>
        protected override void OnAttachedCore(Envoy associatedEnvoy)
        {
            var anyMocCompiler = associatedEnvoy.Project.GetAnyMocCompiler();
            _mocPlugin = new VIMocPlugin(Host, this, anyMocCompiler);

            base.OnAttachedCore(associatedEnvoy);
        }

        protected override MocPlugin MocPlugin => _mocPlugin;

        protected override IEnumerable<string> GetSignatureObserverProperties(IMethodCallTarget methodCallTarget)
        {
            // If the method call target is declared on us, then we know we are
            // abstract and we provide overridable method things.
            if (envoyExtensions.MakeRelativeDependencyName(AssociatedEnvoy).BeginsWith(methodCallTarget.Name))
            {
                return _declaringTypeSignatureObserverProperties;
            }

            CoreEventSource.Log.CustomTraceEvent(AssociatedEnvoy.Name.ToString(), methodCallTarget.Name.ToString());

            // It would be nice to use GetNameInParent here, but that's non-const and we have a const CompilerService object
            // If we're at the same position in the names, we're the base of an overridable method
            if (AssociatedEnvoy.Name.Last == methodCallTarget.Name.Last)
            {
                return _baseMethodObserverProperties;
            }

            return base.GetSignatureObserverProperties(methodCallTarget);
        }
    }
}
