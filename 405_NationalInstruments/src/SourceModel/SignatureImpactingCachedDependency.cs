using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the base of 318's CachedTypeDefinitionDependency (and 309's
    // CachedBaseTypeDependency), the cached dependencies that CacheDependencyManager validates.

    /// <summary>
    /// A cached dependency whose target's signature impacts the cache: it keeps the signature the target had
    /// (<see cref="ExportedSignature"/>) and tells whether the target, resolved by name in the scope of the definition
    /// that holds the dependency, still has it.
    /// </summary>
    /// <typeparam name="T">The kind of export of the target the signature is read from.</typeparam>
    public abstract class SignatureImpactingCachedDependency<T> : CachedDependency, ISignatureImpactingCachedDependency
        where T : class
    {
        /// <summary>The signature the target had when the dependency was cached.</summary>
        public static readonly PropertySymbol ExportedSignatureSymbol = ExposeStaticProperty<SignatureImpactingCachedDependency<T>>(
            "ExportedSignature", dependency => dependency.ExportedSignature, (dependency, value) => dependency.ExportedSignature = (string)value,
            PropertySerializers.StringSerializer, null);

        /// <inheritdoc />
        public string ExportedSignature { get; private set; }

        /// <inheritdoc />
        public Envoy ResolvedDependency { get; private set; }

        /// <inheritdoc />
        public async Task<Envoy> ResolveAsync()
        {
            ResolvedDependency = await ResolveAsync(TargetName);
            return ResolvedDependency;
        }

        /// <inheritdoc />
        public async Task<bool> ValidateExportedSignatureAsync(InitializationToken progressToken)
        {
            var signature = await GetCurrentSignatureOfDependencyAsync(progressToken);
            return signature.IsValid && signature.Value == ExportedSignature;
        }

        /// <inheritdoc />
        public async Task UpdateExportedSignatureAsync()
        {
            ExportedSignature = (await GetCurrentSignatureOfDependencyAsync(new InitializationToken())).Value;
        }

        /// <inheritdoc />
        async Task<IDependencyTargetExport> ISignatureImpactingCachedDependency.GetTargetExportAsync()
        {
            return await GetTargetExportAsync() as IDependencyTargetExport;
        }

        /// <summary>
        /// Resolves a name in the scope of the definition that holds the dependency.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The first envoy of that name; null when there is none or the dependency stands in no definition.</returns>
        protected async Task<Envoy> ResolveAsync(QualifiedName name)
        {
            var scope = this.GetDependencyResolutionScope();
            return scope == null ? null : (await scope.ResolveAsync(name)).FirstOrDefault();
        }

        /// <summary>
        /// Gets the export of the resolved target the signature is read from.
        /// </summary>
        /// <returns>The export; null when the target doesn't resolve or doesn't export one.</returns>
        protected abstract Task<T> GetTargetExportAsync();

        /// <summary>
        /// Gets the target's current signature: the one of its export, or <see cref="RevisionToken.Invalid"/> when there is none.
        /// </summary>
        /// <param name="progressToken">The stage of initialization the signature is asked at.</param>
        /// <returns>The signature.</returns>
        protected virtual async Task<RevisionToken> GetCurrentSignatureOfDependencyAsync(InitializationToken progressToken)
        {
            var export = await GetTargetExportAsync();
            return export == null ? RevisionToken.Invalid : await CalculateCacheSignatureAsync(export);
        }

        /// <summary>
        /// Calculates the signature of the target's export.
        /// </summary>
        /// <param name="dependencyTargetExportService">The export.</param>
        /// <returns>The signature.</returns>
        protected abstract Task<RevisionToken> CalculateCacheSignatureAsync(T dependencyTargetExportService);
    }
}
