using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    // Written new (declared in no part; saved files and mutations of 259, 309, 381 and 023 write it as the element
    // "NameScopingEnvoy" with the bindings "ScopingEnvoy,NameScopingEnvoy" and an AutomaticallyResolveUp attribute).
    /// <summary>
    /// An envoy that opens a scope of names: a namespace, the scope a class or a file keeps its items' names in. As a
    /// scoping envoy it gets the target scope service, which resolves the names below it; whether a name not found
    /// there is looked for in the enclosing scopes is kept (and saved) on the envoy.
    /// </summary>
    internal sealed class NameScopingEnvoy : ServiceScopingEnvoy
    {
        /// <summary>The keyword every name scoping envoy binds by.</summary>
        public const string NameScopingEnvoyKeyword = "NameScopingEnvoy";

        private const string ElementName = "NameScopingEnvoy";

        private bool _automaticallyResolveUp;

        /// <summary>Whether a name not found in the scope is looked for in its parent scopes (saved).</summary>
        public static readonly PropertySymbol AutomaticallyResolveUpPropertySymbol = ExposeStaticProperty<NameScopingEnvoy>(
            nameof(AutomaticallyResolveUp),
            obj => obj.AutomaticallyResolveUp,
            (obj, value) => obj.AutomaticallyResolveUp = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.Namespace);

        /// <summary>
        /// Gets or sets whether a name not found in the scope is looked for in its parent scopes.
        /// </summary>
        public bool AutomaticallyResolveUp
        {
            get
            {
                return _automaticallyResolveUp;
            }

            set
            {
                if (_automaticallyResolveUp != value)
                {
                    _automaticallyResolveUp = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(AutomaticallyResolveUp), !value, value, (v, _) => _automaticallyResolveUp = v);
                }
            }
        }

        /// <summary>
        /// Creates a name scoping envoy being parsed.
        /// </summary>
        /// <param name="elementCreateInfo">The create info.</param>
        /// <returns>The envoy.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.Namespace)]
        public static new Element Create(IElementCreateInfo elementCreateInfo)
        {
            return new NameScopingEnvoy();
        }

        /// <inheritdoc />
        internal override IEnumerable<BindingKeyword> GetEnvoyKeywords()
            => base.GetEnvoyKeywords().Concat(new[] { (BindingKeyword)LocalizationHelpers.NotLocalized(NameScopingEnvoyKeyword) });

        /// <inheritdoc />
        internal override IEnumerable<BindingKeyword> GetEnvoyKeywordsForNewAncestor(Element currentAncestor, Element newAncestor)
            => base.GetEnvoyKeywordsForNewAncestor(currentAncestor, newAncestor).Concat(new[] { (BindingKeyword)LocalizationHelpers.NotLocalized(NameScopingEnvoyKeyword) });
    }
}
