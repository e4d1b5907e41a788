using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// The Signature dependency target - abstract class for instance and parent class variations.
    /// </summary>
    internal abstract class SignatureTarget : NameTarget, IEnvoySignatureDependencyTarget
    {
        // The caller of a dependency.
        // Needed to get the converted type definitions and signatures.
        private readonly ConversionEntry _callerEntry;
       
        protected SignatureTarget(ConversionEntry callerEntry, ConversionEntry targetEntry)
            : base(targetEntry)
        {
            _callerEntry = callerEntry;
        }

        public abstract Task<Envoy> GetEnvoyWithStableSignatureAsync();

        /// <summary>
        /// Returns an envoy which reflects the signature of the SignatureTarget's ConversionEntry.
        /// </summary>
        /// <remarks>
        /// This method resolves the target Conversion Entry Envoy through the source model. Typically the
        /// source model returns a converted type definition envoy, however if the target is a Broken VI, the
        /// source model will resolved the Broken VI envoy (which may not necessarily reflect a signature).
        /// </remarks>
        /// <returns>An envoy with a stable signature.</returns>
        protected async Task<Envoy> GetTargetConversionEntryEnvoyWithStableSignatureAsync()
        {
            // An unusable target yields a null envoy instead of resolving.
            if (ValidDefinitionGeneratingConverterForTarget == null)
            {
                return null;
            }

            // The cast throws if the caller's converter does not generate definitions; resolution
            // goes through the caller's converter at the converted signature phase.
            return await ((DefinitionGeneratingConverter)_callerEntry.Converter).ResolveConversionEntryFileAsync(
                ValidDefinitionGeneratingConverterForTarget,
                ConversionPhase.ConvertedSignature);
        }
    }
}
