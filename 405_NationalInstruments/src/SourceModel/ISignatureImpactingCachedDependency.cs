using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Optimization interface for when a <see cref="IDependency"/> is signature impacting.
    /// </summary>
    public interface ISignatureImpactingCachedDependency
    {
        /// <summary>
        /// Asynchronously obtain an <see cref="IDependencyTargetExport"/> representing the target.
        /// </summary>
        /// <returns>Target export if available.</returns>
        Task<IDependencyTargetExport> GetTargetExportAsync();

        /// <summary>
        /// The last known signature of the target.
        /// </summary>
        /// <remarks>
        /// Usefull for when the target is not loaded, but we still want to generate accurate signatures
        /// based on the dependency.
        /// </remarks>
        string ExportedSignature { get; }

        /// <summary>
        /// The resolved target of the dependency.
        /// </summary>
        Envoy ResolvedDependency { get; }

        /// <summary>
        /// Attempts to load the target of the dependency.
        /// </summary>
        /// <returns>The resolved target (whether or not it succeeded).</returns>
        Task<Envoy> ResolveAsync();
        
        /// <summary>
        /// The target name of the dependency.
        /// </summary>
        QualifiedName TargetName { get; }
        
        /// <summary>
        /// Validates that the <see cref="ExportedSignature"/> property value
        /// is still valid.
        /// </summary>
        /// <param name="progressToken">Optional InitializationToken that subscribes to interrupt requests
        /// in preparation for async cancellation of a LongRunning task.</param>
        /// <returns><value>true</value> if the value is still considered valid.</returns>
        Task<bool> ValidateExportedSignatureAsync(InitializationToken progressToken);
        
        /// <summary>
        /// Forces an update to the exported signature.
        /// </summary>
        /// <returns>Task that completes when <see cref="ExportedSignature"/> and associated type metadata  has been updated.</returns>
        Task UpdateExportedSignatureAsync();
    }    
}
