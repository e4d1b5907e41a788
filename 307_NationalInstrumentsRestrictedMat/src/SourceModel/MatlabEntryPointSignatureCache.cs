using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using SM = NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// This is a cache used by <see cref="ExternalLibraryExportOwner"/> to cache function signature and settings.
    /// </summary>
    public class MatlabEntryPointSignatureCache : ExternalLibraryEntryPointSignatureCache
    {
        /// <summary>
        /// The XML element name and the parser factory attribute both use this constant, so
        /// renaming it changes which element saved files are read from.
        /// </summary>
        private const string ElementName = @"MatlabEntryPointSignatureCache";

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, MatlabNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates the XML parser factory instance.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        public static MatlabEntryPointSignatureCache CreateSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // Init applies the create info before the cache is returned, so the cache is in the
            // read or write state that the caller asked for.
            MatlabEntryPointSignatureCache cache = new MatlabEntryPointSignatureCache();
            cache.Init(elementCreateInfo);
            return cache;
        }

        /// <summary>
        /// Hook called to give <see cref="ExternalLibraryExportOwner"/> a chance to do some extra work.
        /// </summary>
        /// <param name="builder">The builder</param>
        protected override void ModifyFunctionBuilderBeforeCreatingType(NIFunctionBuilder builder)
        {
            base.ModifyFunctionBuilderBeforeCreatingType(builder);

            // This is set after the base hook runs so that the base cannot undo it; every function
            // type built through this cache is static.
            builder.IsStatic = true;
        }

        /// <summary>
        /// Get the namespace names that can be parsed by this element. 
        /// Could have multiple names when an element is moved across namespaces
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // The base namespaces are yielded first. The Matlab namespace is then added at
                // version zero so that caches stored under it still parse.
                foreach (var availableNamespace in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return availableNamespace;
                }

                yield return new ParsableNamespaceVersionCompatibility(MatlabNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Create signature cache
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info</param>
        protected override FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // Nested caches are created through the same factory, so they are also Matlab caches
            // stored under the Matlab element name.
            return CreateSignatureCache(elementCreateInfo);
        }

        /// <summary>
        /// Create diagram parameter cache info
        /// </summary>
        /// <param name="diagramParameter">The diagram parameter</param>
        /// <param name="terminal">The terminal</param>
        protected override ExternalLibraryDiagramParameterCacheInfo CreateDiagramParameterCacheInfo(ExternalLibraryDiagramParameter diagramParameter, SM.ConnectorPaneTerminal terminal)
        {
            // Parameter cache info is always created in write state (ForNew), never parsed from a
            // stream here.
            return MatlabDiagramParameterCacheInfo.CreateDataItemCacheInfo(ElementCreateInfo.ForNew, diagramParameter, terminal);
        }
    }
}
