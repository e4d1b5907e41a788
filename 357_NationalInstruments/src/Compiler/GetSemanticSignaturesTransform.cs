using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Get all the semantic signatures for the subVIs called by this DfirRoot.
    /// Adds the semantic signatures to the DfirRoot.
    /// </summary>
    internal sealed class GetSemanticSignaturesTransform : IAsyncDfirTransform
    {
        /// <inheritdoc/>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The token is checked before and after the await, so a cancellation during resolution
            // stops the work before any signature is added.
            cancellationToken.ThrowIfCanceled();
            if (MatchesUnmodifiedSource(dfirRoot))
            {
                // the dfir matches the unmodified source, so resolve the signatures from it
                var semanticSignatures = await ResolveUtilities.GetSemanticSignaturesAsync(dfirRoot);
                cancellationToken.ThrowIfCanceled();
                foreach (var ni in semanticSignatures)
                {
                    // Signatures are added one by one; if cancellation is raised earlier, none of
                    // them are added.
                    dfirRoot.AddSemanticSignature(ni);
                }
            }
            else
            {
                // Dfir has a sub-scope and differs from the source; use its own method type
                var semanticSignature = dfirRoot.MethodType;
                dfirRoot.AddSemanticSignature(semanticSignature);
            }
        }

        private static bool MatchesUnmodifiedSource(DfirRoot dfirRoot)
        {
            // A root whose name has a subscope is treated as differing from its source.
            return !dfirRoot.Name.HasSubscope;
        }
    }
}
