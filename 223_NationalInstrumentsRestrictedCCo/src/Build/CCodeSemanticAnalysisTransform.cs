/*
 * A semantic-analysis step for CCode that only clears earlier library-build messages and adds no
 * messages of its own. It resolves the DfirRoot's source name to an element in the compiler scope.
 * Then, under that element's model read lock, it checks for cancellation and clears the
 * LibraryBuild message category.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.CCode.Build
{
    /// <summary>
    /// Used to Semantically analyze a ccode which does not have a block diagram.
    /// </summary>
    internal class CCodeSemanticAnalysisTransform : IAsyncDfirTransform
    {
        private readonly IScheduledActivityManager _scheduledActivityManager;

        private readonly IQualifiedScope _compilerScope;

        private readonly Envoy _compilerServiceEnvoy;

        internal CCodeSemanticAnalysisTransform(
            IScheduledActivityManager scheduledActivityManager,
            Envoy compilerServiceEnvoy,
            IQualifiedScope compilerScope)
        {
            _scheduledActivityManager = scheduledActivityManager;
            _compilerServiceEnvoy = compilerServiceEnvoy;
            _compilerScope = compilerScope;
        }

        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Only the first resolved match is used; when nothing resolves, the transform fails
            // with an ArgumentException.
            var element = (Element)_compilerScope.Resolve(dfirRoot.Name.SourceName).FirstOrDefault();
            if (element == null)
            {
                throw new ArgumentException(
                    "Could not resolve dfir name to source model.", nameof(dfirRoot));
            }

            using (element.AcquireModelReadLock())
            {
                cancellationToken.ThrowIfCanceled();
                // Only the LibraryBuild category that AddDfirError uses for library builds is
                // cleared; CodeParse messages are left in place.
                dfirRoot.ClearDfirMessages(new[] { "NationalInstruments.Restricted.CCode.Build.Dfir.LibraryBuild" });
            }
        }
    }
}
