/*
 * An envoy that stands for another envoy: it resolves its target either from a content identifier
 * during load fixup or directly at initialization, and forwards name, definition, element and
 * service queries to that target. Its binding keywords add the EnvoyReference keyword plus the
 * target's model definition and overriding types, so services can bind by what it references.
 * Service queries return its own results, followed by the target's while the target is attached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    internal sealed class EnvoyReference : ContentReference, IEnvoyReference
    {
        private const string ElementName = "EnvoyReference";

        public override XName XmlElementName => XName.Get(EnvoyReference.ElementName, "http://www.vendor.example/PlatformFramework");

        [XmlParserFactoryMethod("EnvoyReference", "http://www.vendor.example/PlatformFramework")]
        public static EnvoyReference CreateEnvoyReference(IElementCreateInfo elementCreateInfo)
        {
            var envoyReference = new EnvoyReference();
            envoyReference.Init(elementCreateInfo);
            return envoyReference;
        }

        protected override void FixupContentReference(IElementServices services)
        {
            Content content;
            // TryGetValue leaves content null for an unknown identifier, so ReferencedEnvoy
            // becomes null and the forwarding members fall back to empty or null results.
            services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary
                .TryGetValue(this.ContentIdentifier, out content);
            this.ReferencedEnvoy = content as Envoy;
            base.FixupContentReference(services);
        }

        private EnvoyReference()
        {
        }

        /// <inheritdoc/>
        public Envoy ReferencedEnvoy { get; private set; }

        /// <summary>
        /// An unresolved target yields an empty name.
        /// </summary>
        internal override string CalculateLinkReferenceName()
        {
            if (this.ReferencedEnvoy != null)
            {
                return this.ReferencedEnvoy.CalculateLinkReferenceName();
            }
            return string.Empty;
        }

        /// <summary>
        /// Example: a target with type X and overriding type X yields EnvoyReference and X once; an
        /// unresolved target yields only EnvoyReference.
        /// </summary>
        private IEnumerable<BindingKeyword> GetEnvoyKeywordsCore()
        {
            yield return (BindingKeyword)EnvoyReference.ElementName;

            if (this.ReferencedEnvoy == null)
            {
                yield break;
            }

            var documentType = this.ReferencedEnvoy.ModelDefinitionType;
            var overridingType = this.ReferencedEnvoy.OverridingModelDefinitionType;
            if (!documentType.IsEmpty())
            {
                yield return documentType;
            }

            if (!overridingType.IsEmpty()
                && overridingType != documentType)
            {
                yield return overridingType;
            }
        }

        /// <summary>
        /// Both keyword paths append the same core keywords after the base keywords.
        /// </summary>
        internal override IEnumerable<BindingKeyword> GetEnvoyKeywords()
        {
            return base.GetEnvoyKeywords().Concat(GetEnvoyKeywordsCore());
        }

        internal override IEnumerable<BindingKeyword> GetEnvoyKeywordsForNewAncestor(
            Element currentAncestor,
            Element newAncestor)
        {
            return base.GetEnvoyKeywordsForNewAncestor(currentAncestor, newAncestor)
                .Concat(GetEnvoyKeywordsCore());
        }

        public override QueryResult<T> QueryService<T>()
        {
            QueryResult<T> queryResult = base.QueryService<T>();

            // A detached or detaching target contributes nothing, so only this envoy's own
            // services are returned.
            if (this.ReferencedEnvoy == null || this.ReferencedEnvoy.IsDetachedOrDetaching())
                return queryResult;

            return queryResult.AppendedWith(this.ReferencedEnvoy.QueryService<T>());
        }

        /// <inheritdoc/>
        public override Definition ReferenceDefinition
        {
            get
            {
                if (this.ReferencedEnvoy != null)
                {
                    return this.ReferencedEnvoy.ReferenceDefinition;
                }
                return null;
            }
        }

        public override Element ReferenceElement
        {
            get
            {
                if (ReferencedEnvoy != null)
                {
                    return ReferencedEnvoy.ReferenceElement;
                }
                return null;
            }
        }

        /// <summary>
        /// Ignores the requested name and uniqueness and always stores under the target's name,
        /// which requires ReferencedEnvoy to be set.
        /// </summary>
        protected override QualifiedName GetStorageName(QualifiedName name, NameUniqueness scopeRequirement)
        {
            return ReferencedEnvoy.Name;
        }

        protected override Envoy DuplicateEnvoy(Envoy newParent)
        {
            // The copy points at the same target and keeps this reference's overriding type and
            // persistence flag.
            var newEnvoy = newParent.CreateEnvoyReference(ReferencedEnvoy, this.OverridingModelDefinitionType);
            newEnvoy.SetPersistent(Persistent);
            return newEnvoy;
        }

        internal void Initialize(Envoy envoy, BindingKeyword overridingModelDefinitionType,
            QualifiedName name, NameUniqueness scopeRequirement)
        {
            Verifier.VerifyArgumentIsNotNull(envoy, "envoy");

            this.ReferencedEnvoy = envoy;

            // An empty overriding type falls back to the target's; the model definition type is
            // copied only if this envoy has none yet.
            if (overridingModelDefinitionType.IsEmpty())
                overridingModelDefinitionType = envoy.OverridingModelDefinitionType;

            if (this.ModelDefinitionType.IsEmpty() && !envoy.ModelDefinitionType.IsEmpty())
                this.ModelDefinitionType = envoy.ModelDefinitionType;

            base.Initialize((Content)envoy, overridingModelDefinitionType, name, scopeRequirement);
        }

        internal override void Initialize(ContentId identifier, BindingKeyword overridingModelDefinitionType,
            QualifiedName name, NameUniqueness scopeRequirement)
        {
            Content content;
            // An unknown identifier or non-envoy content passes null on, which the argument check
            // in the typed overload rejects.
            TransactionRecruiter.IdentifierDictionary.TryGetValue(identifier, out content);
            Initialize(content as Envoy, overridingModelDefinitionType, name, scopeRequirement);
        }

        internal override void Initialize(Content content, BindingKeyword overridingModelDefinitionType,
            QualifiedName name, NameUniqueness scopeRequirement)
        {
            // Funnels into the Envoy overload; content that is not an Envoy becomes null and is
            // rejected there.
            Initialize(content as Envoy, overridingModelDefinitionType, name, scopeRequirement);
        }
    }
}
