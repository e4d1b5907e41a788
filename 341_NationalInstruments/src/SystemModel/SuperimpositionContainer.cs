using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Contains the required infrastructure to support Superimpositions as well as updating component references
    /// Representative of a Superimpositions/Mappings element in the XML.
    /// </summary>
    internal abstract class SuperimpositionContainer : Content, ISuperimpositionContainer, ISerializationRoot
    {
        /// <summary>
        /// The name of the root superimposition.
        /// </summary>
        internal const string RootSuperimpositionName = "Root Superimposition";

        /// <summary>
        /// Initializes a new instance of the <see cref="SuperimpositionContainer"/> class.
        /// </summary>
        protected SuperimpositionContainer()
        {
            // Both lazies defer their lookup until first use, after parsing has added any
            // persisted MappingManager; creating them eagerly here would always add a new manager.
            _components = new OwnerComponentCollection(this);
            _mappingManager = new Lazy<MappingManager>(() => FindOrCreateMappingManger());
            // This resolves the mapping manager first, so reading Superimposition can create a
            // manager and root superimposition if none exist.
            _superimpositionMapping = new Lazy<SuperimpositionMapping>(() => GetRootSuperimposition());
        }

        /// <summary>
        /// Provides custom handling for adding mappings managers to the element.
        /// </summary>
        /// <param name="component">The component to be added.</param>
        protected override void AddParsedComponent(Element component)
        {
            // While parsing, only MappingManager children are kept; any other parsed child element
            // is dropped.
            if (component is MappingManager)
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Creates envoys that are store in the Superimposition.
        /// </summary>
        /// <param name="element">The reference element.</param>
        /// <param name="elementServices">The element service to use to create the envoys.</param>
        public abstract void CreateEnvoys(Element element, IElementServices elementServices);

        #region ISerializationRoot

        /// <inheritdoc />
        string ISerializationRoot.GetEscapedContentIdentifier(Content content)
        {
            return ContentReferenceHelpers.Escape(content.Identifier.IdToString());
        }

        /// <inheritdoc />
        IEnumerable<string> ISerializationRoot.GetNamespacesForSerialization(ISystemModelContent content)
        {
            return SystemModelSerializationUtilities.GetNamespacesForSerialization(content);
        }

        /// <inheritdoc />
        bool ISerializationRoot.DoNotSetupDerivativeChain(ISystemModelContent content)
        {
            return false;
        }

        /// <inheritdoc />
        string ISerializationRoot.PathFromCatalogRoot(ISystemModelContent content)
        {
            // Only trees owned by a Mapping are valid here, and their path is empty; any other
            // content is treated as a parse error.
            if (content is ITree && ((Element)content).Owner is Mapping)
            {
                return string.Empty;
            }

            throw new ModelParserException();
        }

        /// <inheritdoc />
        bool ISerializationRoot.IsRecomposable(XName catalogItemName)
        {
            // The facade's serialization root is asked first; the mapping manager's unknown
            // catalog item trees are the fallback when it does not claim the item.
            var facadeSerializationRoot = ((Element)SystemModelCoreUtilities.FindSystemModelFacade<IFacade>(Definition)?.Catalog)
                .GetSelfAndAncestors()
                .OfType<ISerializationRoot>()
                .FirstOrDefault();
            if (facadeSerializationRoot != null && facadeSerializationRoot.IsRecomposable(catalogItemName))
            {
                return true;
            }

            // Touching _mappingManager.Value here can create the mapping manager and root
            // superimposition as a side effect.
            var catalogItemModelContainers = ((Element)_mappingManager.Value).Components
                .OfType<UnknownCatalogItemSourceTrees>()
                .FirstOrDefault();
            if (catalogItemModelContainers != null && catalogItemModelContainers.IsRecomposable(catalogItemName))
            {
                return true;
            }

            return false;
        }

        #endregion

        #region ISuperimpositionContainer

        /// <summary>
        /// Gets the superimposition.
        /// </summary>
        public SuperimpositionMapping Superimposition => _superimpositionMapping.Value;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components;

        /// <inheritdoc />
        MappingManager ISuperimpositionContainer.MappingManager => _mappingManager.Value;

        private MappingManager FindOrCreateMappingManger()
        {
            var mappingsManager = Components.OfType<MappingManager>().FirstOrDefault();
            if (mappingsManager != null)
            {
                return mappingsManager;
            }

            // The new manager is added as a component before the root superimposition is created,
            // and GetRootSuperimposition depends on that root existing by name.
            mappingsManager = new MappingManager();
            AddComponent(mappingsManager);
            mappingsManager.CreateSuperimposition(RootSuperimpositionName);
            return mappingsManager;
        }

        private SuperimpositionMapping GetRootSuperimposition()
        {
            // First throws if no superimposition carries the root name, for example when a parsed
            // manager lacks one.
            return ((Element)_mappingManager.Value).Components.OfType<SuperimpositionMapping>().First(x => x.Product.Name == RootSuperimpositionName);
        }

        #endregion

        private readonly OwnerComponentCollection _components;
        private readonly Lazy<SuperimpositionMapping> _superimpositionMapping;
        private readonly Lazy<MappingManager> _mappingManager;
    }
}
