/*
 * Finds the envoy of one named entry point inside the target entry's shared library definition,
 * once the target's signature is stable.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Runner
{
    internal class SharedLibraryEntryPointSignatureTarget : SignatureTarget
    {
        private readonly string _entryPointName;

        public SharedLibraryEntryPointSignatureTarget( ConversionEntry callerEntry, ConversionEntry targetEntry, string entryPointName ) : base( callerEntry, targetEntry )
        {
            _entryPointName = entryPointName;
        }

        public override async Task< Envoy > GetEnvoyWithStableSignatureAsync( )
        {
            // Returns null when the definition is not a shared library, or when no loaded entry
            // point has exactly this user-facing name.
            return ( await GetTargetConversionEntryEnvoyWithStableSignatureAsync( ) ).ReferenceDefinition is SharedLibraryDefinition sharedLibraryDefinition
                       ? sharedLibraryDefinition.LoadedEntryPoints.FirstOrDefault( e => e.UserFacingName == _entryPointName )?.ServiceScopingEnvoy
                       : null;
        }
    }
}
