/*
 * An envoy that holds two keyword sets, one to add and one to remove, for the envoys beneath it in
 * the tree. Each set is exposed as a serializable property through a static symbol whose setter
 * merges values into the set. ChangeScopingKeywords updates both sets and then pushes the full
 * sets to every descendant Envoy. The envoy also adds a fixed "ScopingEnvoy" keyword to its own
 * envoy keywords. It acts as its own service scope and passes file and scope requests on to
 * ElementServices. The keyword sets and the feature set are created lazily on first use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// An envoy reference to a dependency on a ServiceScope Envoy.
    /// </summary>
    internal abstract class ServiceScopingEnvoy : EmbeddedDefinitionReference, IElementServices, IQueryService, IServiceScope
    {
        /// <summary>
        /// Definition of ScopingAddKeywords symbol
        /// </summary>
        public static readonly PropertySymbol ScopingAddKeywordsPropertySymbol =
            Element.ExposeStaticProperty<ServiceScopingEnvoy>("ScopingAddKeywords",
                obj => obj.ScopingAddKeywords,
                (obj, value) => obj.UpdateScopingAddKeywords((IEnumerable<BindingKeyword>)value),
                PropertySerializers.EnumerableCheckAddKeywordsSerializer,
                Enumerable.Empty<BindingKeyword>());

        /// <summary>
        /// Mirrors the add-keywords symbol: its setter merges into the remove set, and its default
        /// is an empty sequence.
        /// </summary>
        public static readonly PropertySymbol ScopingRemoveKeywordsPropertySymbol =
            Element.ExposeStaticProperty<ServiceScopingEnvoy>("ScopingRemoveKeywords",
                obj => obj.ScopingRemoveKeywords,
                (obj, value) => obj.UpdateScopingRemoveKeywords((IEnumerable<BindingKeyword>)value),
                PropertySerializers.EnumerableCheckRemoveKeywordsSerializer,
                Enumerable.Empty<BindingKeyword>());

        /// <summary>
        /// Keywords that will be added to definitions in the ServiceScopingEnvoy's subtree.
        /// </summary>
        private HashSet<BindingKeyword> _scopingAddKeywords;

        /// <summary>
        /// Keywords that will be removed from definitions in the ServiceScopingEnvoy's subtree.
        /// </summary>
        private HashSet<BindingKeyword> _scopingRemoveKeywords;

        /// <summary>
        /// Filled from the host's shared export the first time FeatureSet is read, then reused.
        /// </summary>
        private IApplicationFeatureSet _featureSet;

        private const string ElementName = "ServiceScopingEnvoy";

        /// <summary>
        /// Root of the application feature set
        /// </summary>
        public IApplicationFeatureSet FeatureSet => _featureSet ?? (_featureSet = Host.GetSharedExportedValue<IApplicationFeatureSet>());

        /// <summary>
        /// Name of the xml element for this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName,
                "http://www.vendor.example/PlatformFramework");

        /// <inheritdoc/>
        internal override string CalculateLinkReferenceName()
        {
            // An envoy whose manager is the project itself gets an empty link reference name; any
            // other manager supplies the name.
            if (EnvoyManager is Project)
            {
                return string.Empty;
            }
            return CalculateLinkReferenceNameFromEnvoyManager();
        }

        /// <summary>
        /// Merges rather than replaces: with the set at {A}, a call with {B} leaves {A, B}. A null
        /// or empty sequence is the only way to clear the set. Because Any() is called before the
        /// loop, the sequence is enumerated twice.
        /// </summary>
        internal void UpdateScopingAddKeywords(IEnumerable<BindingKeyword> addKeywords)
        {
            if (addKeywords != null && addKeywords.Any())
            {
                foreach (var keyword in addKeywords)
                {
                    ScopingAddKeywords.Add(keyword);
                }
            }
            else
            {
                ScopingAddKeywords.Clear();
            }
        }

        /// <summary>
        /// Same merge-or-clear rule as for the add set; the two sets are kept separately, so one
        /// keyword can be in both.
        /// </summary>
        internal void UpdateScopingRemoveKeywords(IEnumerable<BindingKeyword> removeKeywords)
        {
            if (removeKeywords != null && removeKeywords.Any())
            {
                foreach (var keyword in removeKeywords)
                {
                    ScopingRemoveKeywords.Add(keyword);
                }
            }
            else
            {
                ScopingRemoveKeywords.Clear();
            }
        }

        /// <summary>
        /// Both sets are updated before the walk, so descendants receive the merged results and not
        /// only the arguments passed in.
        /// </summary>
        public void ChangeScopingKeywords(IEnumerable<BindingKeyword> addKeywords, IEnumerable<BindingKeyword> removeKeywords)
        {
            UpdateScopingAddKeywords(addKeywords);
            UpdateScopingRemoveKeywords(removeKeywords);

            // Change descendant keywords also
            GetDescendantsBreadthFirst().OfType<Envoy>().SafeForEach(child =>
            {
                // Each descendant envoy gets the whole current add and remove sets, including
                // keywords merged in by earlier calls.
                child.ChangeBindingKeywords(ScopingAddKeywords, ScopingRemoveKeywords);
            });
        }

        /// <summary>
        /// Yields one fixed keyword, which both keyword overrides below append after the base
        /// keywords, for the current ancestor and for a new one.
        /// </summary>
        private IEnumerable<BindingKeyword> GetEnvoyKeywordsCore()
        {
            yield return (BindingKeyword)LocalizationHelpers.NotLocalized("ScopingEnvoy");
        }

        /// <inheritdoc/>
        internal override IEnumerable<BindingKeyword> GetEnvoyKeywords()
            => base.GetEnvoyKeywords().Concat(GetEnvoyKeywordsCore());

        /// <inheritdoc/>
        internal override IEnumerable<BindingKeyword> GetEnvoyKeywordsForNewAncestor(Element currentAncestor, Element newAncestor)
            => base.GetEnvoyKeywordsForNewAncestor(currentAncestor, newAncestor).Concat(GetEnvoyKeywordsCore());

        /// <summary>
        /// Each call merges the definition metadata's static targeted keywords into the add set, so
        /// reading has a side effect. The returned value is the live set, so later changes to it
        /// are visible to callers.
        /// </summary>
        internal IEnumerable<BindingKeyword> GetScopingKeywords()
        {
            // statically targeted keywords from the definition metadata are applied here
            if (DefinitionMetadata != null && DefinitionMetadata.StaticTargetedKeywords != null)
            {
                UpdateScopingAddKeywords(DefinitionMetadata.StaticTargetedKeywords);
            }
            return ScopingAddKeywords;
        }

        /// <inheritdoc />
        SourceFileBase IElementServices.File => ElementServices.File;

        /// <inheritdoc />
        public virtual IQualifiedScope Scope => ElementServices.Scope;

        /// <inheritdoc />
        public Envoy ReferencingEnvoy => this;

        /// <inheritdoc />
        public IServiceScope ServiceScope => this;

        /// <summary>
        /// Keywords that will be added to definitions in the ServiceScopingEnvoy's subtree.
        /// </summary>
        internal HashSet<BindingKeyword> ScopingAddKeywords => _scopingAddKeywords ?? (_scopingAddKeywords = new HashSet<BindingKeyword>());

        /// <summary>
        /// Keywords that will be removed from definitions in the ServiceScopingEnvoy's subtree.
        /// </summary>
        internal HashSet<BindingKeyword> ScopingRemoveKeywords => _scopingRemoveKeywords ?? (_scopingRemoveKeywords = new HashSet<BindingKeyword>());
    }
}
