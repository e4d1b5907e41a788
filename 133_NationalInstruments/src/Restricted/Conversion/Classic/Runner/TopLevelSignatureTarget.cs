/*
 * A signature target for a top-level dependency. It hands the request straight to the
 * SignatureTarget helper, which resolves the target through the caller's
 * DefinitionGeneratingConverter at the ConvertedSignature phase.
 */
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
    /// The top level signature dependency target - the envoy relative dependency name has a single name resolution.
    /// </summary>
    internal class TopLevelSignatureTarget : SignatureTarget
    {
        public TopLevelSignatureTarget(ConversionEntry callerEntry, ConversionEntry targetEntry)
            : base(callerEntry, targetEntry)
        {
        }

        public override Task<Envoy> GetEnvoyWithStableSignatureAsync()
        {
            // The task's result is null when the target is not convertible, has been aborted, or
            // has no DefinitionGeneratingConverter.
            return GetTargetConversionEntryEnvoyWithStableSignatureAsync();
        }
    }
}
