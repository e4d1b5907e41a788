using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// The transform to verify that the .NET interface is valid.
    /// </summary>
    internal class DotNetInterfaceSemanticAnalysisTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// The transform to Validate the loadablility of the assemblies.
        /// </summary>
        /// <param name="dfirRoot"> The DFIR root. </param>
        /// <param name="cancellationToken"> The cancellation token. </param>
        /// <returns>The task.</returns>
        public Task ExecuteAsync(
            DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            var information = DotNetInterfaceCompilerHelper.GetDotNetInterfaceInformation(dfirRoot);

            // Only GAC assemblies are load-checked here, because a non-GAC assembly has no load
            // test in this transform.
            if (information.IsGacAssembly)
            {
                // We need all GAC assemblies to be present (or at least not brokeen dependencies) so we need to Verify that they are
                ValidateGacAssemblyLoadable(dfirRoot, cancellationToken);
            }

            return Task.FromResult<object>(null);
        }

        private void ValidateGacAssemblyLoadable(DfirRoot graph, CompileCancellationToken cancellationToken)
        {
            var assemblyName = DotNetInterfaceCompilerHelper.GetDotNetInterfaceInformation(graph).AssemblyFullyQualifiedName;
            Assembly loadedAssembly = null;

            if (!string.IsNullOrEmpty(assemblyName))
            {
                // Try and load the assembly using the fully qualified name
                try
                {
                    // Assembly.Load with the full name resolves through the runtime's normal
                    // probing, which includes the GAC. Any exception counts as "not loadable".
                    loadedAssembly = Assembly.Load(assemblyName);
                }
                catch (Exception)
                {
                    // Do nothing
                }

                if (loadedAssembly == null)
                {
                    DfirMessageHelper.SetDfirMessage(graph, DotNetInterfaceDfirMessages.SpecifiedAssemblyNotLoadable());
                    // When the main assembly cannot load, its references are not checked, so at
                    // most this one error is raised.
                    return;
                }

                // Assembly is loaded so next verify that any assemblies the loaded assembly refers to are themselves loadable
                ValidateReferencedAssembliesLoaded(graph, loadedAssembly);
            }
        }

        /// <summary>
        /// Verify that all referenced assemblies are loadable
        /// </summary>
        /// <param name="graph">The dfir.</param>
        /// <param name="loadedAssembly">The loaded assembly.</param>
        private void ValidateReferencedAssembliesLoaded(DfirRoot graph, Assembly loadedAssembly)
        {
            // Only direct references are checked, not the references of those references. Each
            // failure is reported on its own, so one graph can receive several missing-reference
            // messages.
            foreach (var assemblyName in loadedAssembly.GetReferencedAssemblies())
            {
                try
                {
                    Assembly.Load(assemblyName);
                }
                catch (Exception)
                {
                    DfirMessageHelper.SetDfirMessage(graph, DotNetInterfaceDfirMessages.ReferencedAssemblyMissing(assemblyName.FullName));
                }
            }
        }
    }
}
