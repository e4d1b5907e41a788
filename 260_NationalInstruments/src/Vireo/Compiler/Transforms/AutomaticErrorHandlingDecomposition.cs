/*
 * Runs the shared automatic error handling transform on a DFIR root, but only when the compiler's
 * delegate reports that the root's source name is not in a by-reference component. Roots that fail
 * the check pass through unchanged. One inner transform instance is created per wrapper and reused
 * for every root it is given.
 */
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Vireo.Compiler.Transforms
{
    internal class AutomaticErrorHandlingDecomposition : IAsyncDfirTransform
    {
        /// <summary>
        /// Supplied by the caller and consulted for each root to decide whether the inner transform
        /// is skipped.
        /// </summary>
        private readonly VireoTargetCompiler.IsInByReferenceComponent _isInByReferenceComponent;
        private readonly NationalInstruments.Dfir.Transforms.AutomaticErrorHandlingDecomposition _automaticErrorHandlingTransform;

        internal AutomaticErrorHandlingDecomposition(VireoTargetCompiler.IsInByReferenceComponent isInByReferenceComponent)
        {
            _isInByReferenceComponent = isInByReferenceComponent;
            _automaticErrorHandlingTransform = new NationalInstruments.Dfir.Transforms.AutomaticErrorHandlingDecomposition();
        }

        /// <inheritdoc/>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (!_isInByReferenceComponent(dfirRoot.Name.SourceName))
            {
                await DfirTransformHelpers.ExecuteTransformAsync(_automaticErrorHandlingTransform, dfirRoot, cancellationToken);
            }
        }
    }
}
