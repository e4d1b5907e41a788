using NationalInstruments.CommonModel;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Implements a signature impacting cached dependency. Resolves a cache for the target export,
    /// uses the associated <see cref="Envoy"/>'s content and its containing <see cref="IReferencedFile"/>'s
    /// XML document to check if the cache is valid.
    /// </summary>
    internal class CachedSystemModelContentDependency : CachedMethodCallDependencyBase<IMethodCallTarget>
    {
        /// <summary>
        /// This name is shared by the XML element name and the parser factory attribute, so both
        /// stay in step when it changes.
        /// </summary>
        private const string ElementName = "CachedSystemModelContentDependency";

        /// <summary>
        /// Creates an empty dependency; use <see cref="Create"/> to build one.
        /// </summary>
        protected CachedSystemModelContentDependency()
        {
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, SystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a signature impacting cached dependency.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, SystemModelNamespaceSchema.ParsableNamespaceName)]
        public static CachedSystemModelContentDependency Create(IElementCreateInfo elementCreateInfo)
        {
            CachedSystemModelContentDependency dep = new CachedSystemModelContentDependency();
            dep.Init(elementCreateInfo);
            return dep;
        }

        /// <inheritdoc/>
        protected override async Task<RevisionToken> GetCurrentSignatureOfDependencyAsync(InitializationToken progressToken)
        {
            // Without a cache export the signature falls back to the revision token of the
            // referenced file's envoy.
            var cacheService = await GetTargetExportAsync();
            if (cacheService == null)
            {
                return await CalculateRevisionTokenAsync();
            }
            try
            {
                // The cache must be initialized before its signature is read; any failure that the
                // exception helper allows to be caught yields an invalid token.
                await cacheService.InitializeAsync(progressToken);
                return await CalculateCacheSignatureAsync(cacheService);
            }
            catch (System.Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // An invalid token makes the dependency compare as changed rather than letting the
                // exception escape signature checking.
                return RevisionToken.Invalid;
            }
        }

        private async Task<RevisionToken> CalculateRevisionTokenAsync()
        {
            // Any null along the chain (no resolved target, no owning file, no envoy) gives an
            // invalid token instead of throwing.
            return (await ResolveAsync())?.GetSelfOwningReferencedFileEnvoy() is { } envoy
                ? await CacheRevisionTokenCalculationHelpers.CalculateCacheRevisionTokenAsync(envoy)
                : RevisionToken.Invalid;
        }
    }
}
