using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// A cache of all the signature data in an JSLibraryEntryPoint, this includes all external call data, parameters, data types, etc.
    /// </summary>
    public class JSLibraryEntryPointSignatureCache : ExternalLibraryEntryPointSignatureCache
    {
        /// <summary>
        /// This name is shared by the XmlParserFactoryMethod attribute and XmlElementName.
        /// Persisted caches are matched to this factory by it, so it must stay stable.
        /// </summary>
        private const string ElementName = "JavaScriptLibraryEntryPointSignatureCache";

        /// <summary>
        /// Gets the XML element name for this type
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a signature cache from an external library entry point.
        /// </summary>
        /// <param name="elementCreateInfo">The threads and such used to create the cache.</param>
        /// <returns>A new JSLibrarySignatureCache.</returns>
        [XmlParserFactoryMethod(ElementName, JSLibraryNamespaceSchema.ParsableNamespaceName)]
        public static JSLibraryEntryPointSignatureCache CreateSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // This is the parser entry point. The cache service and CreateFunctionSignatureCache
            // also use it, so every signature cache created in this file is this JavaScript type.
            var cache = new JSLibraryEntryPointSignatureCache();
            cache.Init(elementCreateInfo);
            return cache;
        }

        /// <summary>
        /// Marks the function signature as static before the type is created.
        /// </summary>
        /// <param name="builder">The function builder used to create the signature type.</param>
        protected override void ModifyFunctionBuilderBeforeCreatingType(NIFunctionBuilder builder)
        {
            // IsStatic is set after the base hook, so whatever the base assigns, the signature
            // type is always built as static.
            base.ModifyFunctionBuilderBeforeCreatingType(builder);
            builder.IsStatic = true;
        }

        /// <summary>
        /// Gets the namespace version compatibility.
        /// </summary>
        public override IEnumerable<DynamicProperties.ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var namespaceCompatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return namespaceCompatibility;
                }
                // Adds the JavaScriptLibrary namespace at VersionZero after whatever the base
                // cache requires.
                yield return new DynamicProperties.ParsableNamespaceVersionCompatibility(
                    JSLibraryNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Creates a FunctionSignatureCache.
        /// </summary>
        /// <param name="elementCreateInfo">The element createn info.</param>
        /// <returns>A new signature cache.</returns>
        protected override FunctionSignatureCache CreateFunctionSignatureCache(IElementCreateInfo elementCreateInfo)
        {
            // Function signature caches created here are the same JavaScript type as this cache,
            // not a generic base cache.
            return JSLibraryEntryPointSignatureCache.CreateSignatureCache(elementCreateInfo);
        }

        /// <summary>
        /// Creates the cache info for a given diagram parameter.
        /// </summary>
        /// <param name="diagramParameter">The diagram parameter to decompose.</param>
        /// <param name="terminal">The terminal the diagram parameter is attached to.</param>
        /// <returns>A new parameter cache info for the diagram parameter.</returns>
        protected override ExternalLibraryDiagramParameterCacheInfo CreateDiagramParameterCacheInfo(ExternalLibraryDiagramParameter diagramParameter, ConnectorPaneTerminal terminal)
        {
            // ForNew is passed instead of this cache's own create info. The diagram parameter and
            // terminal are handed on unchanged.
            return JSLibraryDiagramParameterCacheInfo.CreateDataItemCacheInfo(ElementCreateInfo.ForNew, diagramParameter, terminal);
        }
    }
}
