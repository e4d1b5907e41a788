using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// A reference, inside a definition, to content by its identifier.
    /// </summary>
    public class ContentReference : Envoy, IContentReferenceService
    {
        /// <summary>
        /// Creates a content reference (<see cref="ContentReferenceExtensions"/> adds it under its envoy or envoy manager).
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The reference.</returns>
        public static ContentReference CreateContentReference(IElementCreateInfo elementCreateInfo)
        {
            var reference = new ContentReference();
            reference.Init(elementCreateInfo);
            return reference;
        }

        /// <summary>
        /// Gets or sets the name of the referenced content (its path in its model), as the reference's maker gives it.
        /// </summary>
        public string ContentName { get; set; }

        /// <summary>
        /// Gets the identifier of the referenced content.
        /// </summary>
        public ContentId ContentIdentifier { get; private set; }

        /// <summary>
        /// Gets the referenced content, once it is found.
        /// </summary>
        public Content ReferencedContent { get; private set; }

        /// <summary>Gets the content the envoy refers to (a component's configuration, which its build specification's
        /// reference reads through its dependency's target), else what an envoy refers to.</summary>
        public override Element ReferenceElement => ReferencedContent ?? base.ReferenceElement;

        /// <summary>
        /// Points the reference at content by its identifier.
        /// </summary>
        internal virtual void Initialize(ContentId identifier, BindingKeyword overridingModelDefinitionType, QualifiedName name, NameUniqueness scopeRequirement)
        {
            ContentIdentifier = identifier;
            OverridingModelDefinitionType = overridingModelDefinitionType;
            Name = GetStorageName(name, scopeRequirement);
        }

        /// <summary>
        /// Points the reference at content.
        /// </summary>
        internal virtual void Initialize(Content content, BindingKeyword overridingModelDefinitionType, QualifiedName name, NameUniqueness scopeRequirement)
        {
            ReferencedContent = content;
            Initialize(content.Identifier, overridingModelDefinitionType, name, scopeRequirement);
        }

        /// <summary>
        /// Finds the referenced content by its identifier once the tree is attached.
        /// </summary>
        /// <param name="services">The services of the tree.</param>
        protected virtual void FixupContentReference(IElementServices services)
        {
            Content content;
            if (ReferencedContent == null
                && services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary.TryGetValue(ContentIdentifier, out content))
            {
                ReferencedContent = content;
            }
        }
    }
}
