/*
 * Abstract content that owns a MappingManager and exposes its root superimposition, while also
 * acting as the serialization root for what it contains. Both members resolve lazily. The first
 * read of the mapping manager finds a MappingManager among the components, or creates one together
 * with a superimposition named RootSuperimpositionName. The first read of Superimposition then
 * looks that superimposition up by name, which forces the manager first. During parsing, every
 * component that is not a MappingManager is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <remarks>
    /// This type is private and a complete mess.  It was implemented for source code sharing reasons.
    /// </remarks>
    internal abstract class SuperimpositionContainer 
        : Content, ISuperimpositionContainer, ISerializationRoot
    {
        /// <summary>
        /// This name is written when the root superimposition is created and used to find it again.
        /// If a parsed manager has no superimposition with this name, reading Superimposition
        /// throws.
        /// </summary>
        internal const string RootSuperimpositionName = "Root Superimposition";
        private readonly OwnerComponentCollection _components;
        private readonly Lazy<SuperimpositionMapping> _superimpositionMapping;
        private readonly Lazy<MappingManager> _mappingManager;

        protected SuperimpositionContainer()
        {
            _components = new OwnerComponentCollection(this);
            // Deferring the lookup to first use lets a MappingManager added during parsing be
            // found instead of a second one being created.
            _mappingManager = new Lazy<MappingManager>(() => FindOrCreateMappingManger());
            _superimpositionMapping = new Lazy<SuperimpositionMapping>(() => GetRootSuperimposition());
        }

        public abstract void CreateEnvoys(Element element, IElementServices elementServices);

        /// <summary>
        /// Parsed components of any other type are ignored without error.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            if(component is MappingManager)
            {
                base.AddParsedComponent(component);
            }
        }

        #region ISerializationRoot Members

        string ISerializationRoot.GetEscapedContentIdentifier(Content content)
        {
            // The reference string is the content's identifier, escaped.
            return ContentReferenceHelpers.Escape(content.Identifier.IdToString());
        }

        IEnumerable<string> ISerializationRoot.GetNamespacesForSerialization(ISystemModelContent content)
        {
            return SystemModelSerializationUtilities.GetNamespacesForSerialization(content);
        }

        bool ISerializationRoot.DoNotSetupDerivativeChain(ISystemModelContent content)
        {
            // Returning false never asks to skip derivative-chain setup for any content.
            return false;
        }
        
        string ISerializationRoot.PathFromCatalogRoot(ISystemModelContent content)
        {
            // Only trees owned directly by a Mapping get a catalog path, the empty string; all
            // other content throws ModelParserException.
            if(content is ITree && ((Element)content).Owner is Mapping)
            {
                return string.Empty;
            }
            
            throw new ModelParserException();
        }

        bool ISerializationRoot.IsRecomposable(System.Xml.Linq.XName catalogItemName)
        {
            // An item is recomposable if the serialization root found at or above the facade's
            // catalog says so. Failing that, the mapping manager's UnknownCatalogItemSourceTrees
            // component is asked; otherwise the answer is false.
            var catalogRoot = ((Element)this.Definition.FindSystemModelFacade<IFacade>()?.Catalog).GetSelfAndAncestors().OfType<ISerializationRoot>().FirstOrDefault();
            if (catalogRoot?.IsRecomposable(catalogItemName) == true)
            {
                return true;
            }
            // Reading _mappingManager here creates a manager if none exists yet.
            if(_mappingManager.Value.Components.OfType<UnknownCatalogItemSourceTrees>().FirstOrDefault()?.IsRecomposable(catalogItemName) == true)
            {
                return true;
            }
            return false;
        }
        #endregion
        
        #region ISuperimpositionContainer Members
        
        /// <summary>
        /// Stores the superimposition component of the container.
        /// </summary>
        public SuperimpositionMapping Superimposition => _superimpositionMapping.Value;
        
        /// <summary>
        /// FindOrCreateMappingManger searches this owned collection.
        /// </summary>
        public override IEnumerable<Element> Components => _components;

        MappingManager ISuperimpositionContainer.MappingManager => _mappingManager.Value;

        #endregion

        private MappingManager FindOrCreateMappingManger()
        {
            var mappingManager = Components.OfType<MappingManager>().FirstOrDefault();
            if (mappingManager != null)
            {
                return mappingManager;
            }

            // The new manager is added as a component before its root superimposition is created,
            // so later lookups through Components find it.
            mappingManager = new MappingManager();
            AddComponent(mappingManager);
            mappingManager.CreateSuperimposition(RootSuperimpositionName);

            return mappingManager;
        }

        private SuperimpositionMapping GetRootSuperimposition()
        {
            // First throws InvalidOperationException when no superimposition has the root name.
            return _mappingManager.Value.Components.OfType<SuperimpositionMapping>().First(x => x.Product.Name == RootSuperimpositionName);
        }
    }
}
