using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Compiler
{
    internal class DotNetEntryPointSignatureCheckTransform : IAsyncDfirTransform
    {
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }
            var information = DotNetEntryPointSemanticAnalysisInformation.GetDotNetEntryPointSemanticAnalysisInformation(dfirRoot);

            // Signatures are compared only when the assembly loaded; otherwise there is nothing
            // reliable to compare against.
            if (information.IsDotNetAssemblyLoaded)
            {
                var methodSelectedSignatureType = information.DotNetEntryPointMethodSignature;

                bool matchFound = false;
                foreach (var methodSignatureType in information.MethodSignaturesInAssembly)
                {
                    // Unset entries in the assembly list are never counted as a match, even when
                    // the selected signature is also Unset.
                    if (methodSignatureType == ValriTor.Unset)
                        continue;

                    if (AreSignaturesSame(methodSignatureType, methodSelectedSignatureType))
                    {
                        matchFound = true;
                        break;
                    }
                }

                // An empty assembly list or no equal entry both leave matchFound false, and the
                // stale-signature error is reported.
                if (!matchFound)
                {
                    // No methods of the selected .NET entry point instance in the selected .NET assembly
                    // match. The assembly needs to be re-linked.
                    DfirMessageHelper.SetDfirMessage(dfirRoot, DotNetInterfaceDfirMessages.DocumentHasStaleMethodSignature());
                }
            }

            // This transform does all its work synchronously and returns a task that has already
            // completed.
            return Task.FromResult<object>(null);
        }

        /// <summary>
        /// Checks if the signatures are same.
        /// </summary>
        /// <param name="methodSignatureInAssembly">Signature to compare</param>
        /// <param name="existingMethodSignature">Signature to compare against</param>
        /// <returns>Boolean indicating if the signatures are the same.</returns>
        private bool AreSignaturesSame(ValriTor methodSignatureInAssembly, ValriTor existingMethodSignature)
        {
            return methodSignatureInAssembly.Equals(existingMethodSignature);
        }
    }
}
