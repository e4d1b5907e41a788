/*
 * Resolves display names, context help and help IDs for a UDR class type from string resources
 * owned by an RCX provider, and gets anything missing from the wrapped UdrTypeAssetProvider. Each
 * lookup builds a key from an optional prefix ("Filter" or "Event"), the identifiers joined by
 * "_", and a suffix such as "LongName", "ShortName", "UnwiredName" or "HelpDescription".
 * LookupString then puts the UDR namespace and class name in front of that key and asks the
 * imported ResourceManager, keyed by the provider's runtime type. A null result falls through to
 * the fallback. Merge scripts come instead from palette elements, found through the imported
 * PaletteController and a key attached to each UDR property.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ContextualHelp;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Most members either build a resource key or forward straight to FallbackProvider; help IDs
    /// for filters and events are always forwarded, while class and field help IDs are built here.
    /// </summary>
    internal class RcxTypeAssetProvider
        : ChainingTypeAssetProvider,
        IPropertyNodeAssetProviderForType,
        IPropertyNodeContextHelpServiceForType,
        IPropertyNodeHelpIdServiceForType,
        IEventServiceForType
    {
        /// <summary>
        /// Attached, runtime-only property that holds the palette element key for a UDR property;
        /// it is not persisted and raises no change notifications, and GetPaletteElementLeaf reads
        /// it to find a merge script.
        /// </summary>
        public static readonly PropertySymbol PaletteLeafSymbol = new PropertySymbol(
            XName.Get("RcxTypeAssetProviderPropertyPaletteLeaf", VirtualInstrumentNamespaceSchema.ParsableNamespaceName),
            null,
            typeof(string),
            typeof(RcxTypeAssetProvider),
            PropertySymbolAttributes.Transient | PropertySymbolAttributes.Runtime |
            PropertySymbolAttributes.DoNotPersist | PropertySymbolAttributes.DoNotChangeNotify);

        /// <summary>
        /// Runtime type of the RCX provider, passed as the resource key to every LoadString call.
        /// </summary>
        private readonly Type _rcxResourcKey;
        private readonly string _udrNamespace;
        private readonly string _udrClassName;

        /// <summary>
        /// The base receives the resource path
        /// "&lt;RelativePathToResources&gt;/&lt;udrClassName&gt;", for example "Res/Cls" when the
        /// provider's path is "Res" and the class is "Cls".
        /// </summary>
        public RcxTypeAssetProvider(
            ITypeAssetProvider fallbackProvider,
            IRcxProvider rcxProvider,
            string udrNamespace,
            string udrClassName)
            : base(fallbackProvider, rcxProvider.GetType(), $"{rcxProvider.RelativePathToResources}/{udrClassName}", StockTypeAssets.IONameControlTypeColor, udrClassName)
        {
            _udrClassName = udrClassName;
            _udrNamespace = udrNamespace;
            _rcxResourcKey = rcxProvider.GetType();
        }

        /// <summary>
        /// The cast requires the fallback given to the constructor to be a UdrTypeAssetProvider;
        /// with any other ITypeAssetProvider, each access throws InvalidCastException.
        /// </summary>
        protected UdrTypeAssetProvider FallbackProvider
        {
            get
            {
                return (UdrTypeAssetProvider)base.FallbackProvider;
            }
        }

        /// <summary>
        /// Set by MEF composition; LookupString dereferences it, so it must be imported before any
        /// name or help lookup.
        /// </summary>
        [Import]
        public IResourceManager ResourceManager { get; set; }

        /// <summary>
        /// May be left null; merge-script lookups then return null.
        /// </summary>
        [Import]
        public PaletteController PaletteController { get; set; }

        public override FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            // Joins the field path with "_", so ["Speed", "Units"] becomes "Speed_Units", and
            // GetName then appends the long or short name suffix; the fallback's documentation
            // name is used only when that lookup returns null.
            var helpIdPath = String.Join(ConcatCharacter, fieldPath);
            var displayName = GetName(helpIdPath, () => this.FallbackProvider.GetFieldDocumentation(fieldPath, fieldNameFormat).Documentation.Name, fieldNameFormat);
            return new FieldDocumentation(new Documentation { Name = displayName }, displayName.SplitStringAsPath(), true);
        }

        public override string GetLongName(ValriTor type)
        {
            // The key has no prefix, so it resolves to "<namespace>_<class>_LongName".
            return LookupString("LongName") ?? FallbackProvider.GetLongName(type);
        }

        public override string GetShortName(ValriTor type)
        {
            return LookupString("ShortName") ?? FallbackProvider.GetShortName(type);
        }
        public string GetContextHelp(ValriTor type)
        {
            // Tries the class-level key "<namespace>_<class>_HelpDescription" before asking the
            // fallback's property node context help service.
            return LookupString("HelpDescription") ??
                    FallbackProvider.GetPropertyNodeContextHelpService().GetContextHelp(type);
        }
        #region IPropertyNodeContextHelpServiceForType

        public string GetPropertyFilterContextHelp(string filterIdentifier)
        {
            // For filter "Speed" the prefix is "Filter_Speed", and the final key becomes
            // "<namespace>_<class>_Filter_Speed_HelpDescription".
            var keyPrefix = this.FilterPrefix + this.ConcatCharacter + filterIdentifier;
            return GetContextHelp(keyPrefix, () => this.FallbackProvider.GetPropertyFilterContextHelp(filterIdentifier));
        }

        public string GetPropertyFilterSubItemContextHelp(string filterIdentifier, string subItemIdentifier)
        {
            var keyPrefix = this.FilterPrefix + this.ConcatCharacter + filterIdentifier + this.ConcatCharacter + subItemIdentifier;
            return GetContextHelp(keyPrefix, () => this.FallbackProvider.GetPropertyFilterSubItemContextHelp(filterIdentifier, subItemIdentifier));
        }

        public string GetPropertyFilterSubItemKindContextHelp(string filterIdentifier, string subItemKindIdentifier)
        {
            var keyPrefix = this.FilterPrefix + this.ConcatCharacter + filterIdentifier + this.ConcatCharacter + subItemKindIdentifier;
            return GetContextHelp(keyPrefix, () => this.FallbackProvider.GetPropertyFilterSubItemKindContextHelp(filterIdentifier, subItemKindIdentifier));
        }

        public string GetFieldContextHelp(IEnumerable<string> fieldPath)
        {
            var helpIdPath = String.Join(ConcatCharacter, fieldPath);
            return GetContextHelp(helpIdPath, () => this.FallbackProvider.GetFieldContextHelp(fieldPath));
        }

        #endregion
        public override string DescribeType(ValriTor type)
        {
            var typeName = GetLongName(type);
            // A long name that is null, empty or equal to the bare class name counts as missing
            // and is replaced by the short name; an array type then has that name formatted
            // together with its rank from GetRank.
            typeName = (String.IsNullOrEmpty(typeName) || typeName == _udrClassName) ? GetShortName(type) : typeName;

            if (type.IsArray())
            {
                return String.Format(CultureInfo.InvariantCulture, LocalizedStrings.ArrayTypeFormatString, typeName, type.GetRank());
            }

            return typeName;
        }

        #region Merge Script

        public override string GetMergeScriptForField(IEnumerable<string> fieldPath, string paletteIdentifier)
        {
            // Matches the UDR property on the last path segment only; Last throws on an empty
            // path, and a failed match gives null, which GetPaletteElementLeaf turns into a null
            // script.
            var udrProperty = FallbackProvider.UdrClass.Properties.FirstOrDefault(p => p.UdrIdentifier == fieldPath.Last());
            var leaf = GetPaletteElementLeaf(udrProperty, paletteIdentifier);
            return leaf?.Target;
        }

        public override string GetMergeScriptForFilterSubItem(string filterIdentifier, string subItemIdentifier, string paletteIdentifier)
        {
            // Uses the ActiveItem of the filter whose identifier matches; a missing filter yields
            // null through the null-conditional access.
            var udrUdrActiveItem = FallbackProvider.UdrClass.Filters.FirstOrDefault(p => p.UdrIdentifier == filterIdentifier)?.ActiveItem;
            var leaf = GetPaletteElementLeaf(udrUdrActiveItem, paletteIdentifier);
            return leaf?.Target;
        }

        public override string GetMergeScriptForEventParameter(string eventIdentifier, string eventParameterIdentifier, string paletteIdentifier)
        {
            var udrEvent = this.FallbackProvider.UdrClass.Events.FirstOrDefault(p => p.UdrIdentifier == eventIdentifier);
            // Both the event and its parameter are looked up by identifier; if either is missing,
            // the script is null.
            var udrEventParameter = udrEvent?.Parameters.FirstOrDefault(p => p.UdrIdentifier == eventParameterIdentifier);
            var leaf = GetPaletteElementLeaf(udrEventParameter, paletteIdentifier);
            return leaf?.Target;
        }

        /// <summary>
        /// Returns null at each step that finds nothing: no controller or property, no palette for
        /// the key, no element key attached to the property, or an element that is not a
        /// PaletteElementLeaf.
        /// </summary>
        private PaletteElementLeaf GetPaletteElementLeaf(UdrPropertyBase propertyBase, string paletteIdentifier)
        {
            if (PaletteController == null || propertyBase == null)
            {
                return null;
            }

            string namespaceText = null;
            // "Diagram" selects the namespace's field constants palette and "Panel" its field
            // controls palette, each named by appending a fixed suffix to the UDR namespace.
            if (paletteIdentifier == "Diagram")
                namespaceText = _udrNamespace + "UdrFieldConstantsPaletteIdentifier";
            else if (paletteIdentifier == "Panel")
                namespaceText = _udrNamespace + "UdrFieldControlsPaletteIdentifier";
            var paletteKey = new PaletteKey(paletteIdentifier, namespaceText.ToEnumerable())
            {
                Strict = true
            };
            var palette = PaletteController.GetPalette(paletteKey);
            if (palette == null)
            {
                return null;
            }

            string elementKey = null;
            // The element key is whatever string was attached to this UDR property through
            // PaletteLeafSymbol.
            elementKey = (string)AttachedPropertyStorage.Instance.GetAttachedValue(PaletteLeafSymbol, propertyBase, true);
            if (elementKey == null)
            {
                return null;
            }

            return palette.GetPaletteElement(elementKey) as PaletteElementLeaf;
        }

        #endregion

        /// <summary>
        /// The color and the default value text come entirely from the fallback.
        /// </summary>
        public override PlatformBrush SolidColor => FallbackProvider.SolidColor;

        public override bool TryGetDefaultValueText(int dimensionality, object defaultValue, out string defaultValueText)
        {
            return FallbackProvider.TryGetDefaultValueText(dimensionality, defaultValue, out defaultValueText);
        }

        /// <summary>
        /// Separator used in every resource key and help key that this class builds.
        /// </summary>
        internal string ConcatCharacter
        {
            get
            {
                return "_";
            }
        }

        /// <summary>
        /// Filter and event prefixes keep those keys apart from field keys, which carry no prefix.
        /// </summary>
        internal string FilterPrefix
        {
            get
            {
                return "Filter";
            }
        }

        internal string EventPrefix
        {
            get
            {
                return "Event";
            }
        }

        #region IHelpIdServiceForType implementation

        public override string HelpId
        {
            get
            {
                // Joining the single class name gives just that name, so the class help ID is
                // built from the domain name and the class name.
                var udrHelpKey = String.Join(ConcatCharacter, _udrClassName);
                return HelpCommonHelpers.CreateFullHelpId(DomainName, udrHelpKey, string.Empty);
            }
        }

        public override string DomainName
        {
            get
            {
                return FallbackProvider.DomainName;
            }
        }
        #endregion

        #region IEventServiceForType

        public string GetEventContextHelp(string eventIdentifier)
        {
            var keyPrefix = this.EventPrefix + this.ConcatCharacter + eventIdentifier;
            return GetContextHelp(keyPrefix, () => this.FallbackProvider.GetEventContextHelp(eventIdentifier));
        }

        public string GetEventParameterContextHelp(string eventIdentifier, string eventParameterIdentifier)
        {
            var helpIdPath = this.EventPrefix + this.ConcatCharacter + eventIdentifier + this.ConcatCharacter + eventParameterIdentifier;
            return GetContextHelp(helpIdPath, () => this.FallbackProvider.GetEventParameterContextHelp(eventIdentifier, eventParameterIdentifier));
        }

        public bool CanEnableIgnoreErrorsInsideNodeCommand()
        {
            return FallbackProvider.CanEnableIgnoreErrorsInsideNodeCommand();
        }

        #endregion

        public string GetFieldHelpId(IEnumerable<string> fieldPath)
        {
            // The class name goes first, so field path ["Speed", "Units"] for class "Cls" gives
            // the help key "Cls_Speed_Units".
            var udrHelpKey = String.Join(ConcatCharacter, fieldPath.Prepend(_udrClassName));
            return HelpCommonHelpers.CreateFullHelpId(DomainName, udrHelpKey, string.Empty);
        }
        public string GetPropertyFilterHelpId(string filterIdentifier)
        {
            return FallbackProvider.GetPropertyFilterHelpId(filterIdentifier);
        }

        public string GetPropertyFilterSubItemKindHelpId(string filterIdentifier, string subItemKindIdentifier)
        {
            return FallbackProvider.GetPropertyFilterSubItemKindHelpId(filterIdentifier, subItemKindIdentifier);
        }

        public string GetPropertyFilterSubItemHelpId(string filterIdentifier, string subItem)
        {
            return FallbackProvider.GetPropertyFilterSubItemHelpId(filterIdentifier, subItem);
        }

        public string GetEventHelpId(string eventIdentifier)
        {
            return FallbackProvider.GetEventHelpId(eventIdentifier);
        }

        public string GetEventParameterHelpId(string eventIdentifier, string eventParameterIdentifier)
        {
            return FallbackProvider.GetEventParameterHelpId(eventIdentifier, eventParameterIdentifier);
        }

        #region IPropertyNodeAssetProviderForType

        public string GetPropertyFilterName(string filterIdentifier)
        {
            var keyPrefix = this.FilterPrefix + this.ConcatCharacter + filterIdentifier;
            // Filter names always use the long name format.
            return GetName(keyPrefix, () => FallbackProvider.GetPropertyFilterName(filterIdentifier), FieldNameFormat.LongName);
        }

        public string GetPropertyFilterSubItemName(string filterIdentifier, string subItemIdentifier)
        {
            var keyPrefix = this.FilterPrefix + this.ConcatCharacter + filterIdentifier + this.ConcatCharacter + subItemIdentifier;
            return GetName(keyPrefix, () => FallbackProvider.GetPropertyFilterSubItemName(filterIdentifier, subItemIdentifier), FieldNameFormat.LongName);
        }

        public PropertyFilterSubItemKindName GetPropertyFilterSubItemKindName(string filterIdentifier, string subItemKindIdentifier)
        {
            // The key prefix is "Filter_<filter>_<kind>", to which
            // CreatePropertyFilterSubItemKindName adds "_LongName" and "_UnwiredName".
            var keyPrefix = this.FilterPrefix + this.ConcatCharacter + filterIdentifier + this.ConcatCharacter + subItemKindIdentifier;
            
            return CreatePropertyFilterSubItemKindName(keyPrefix, filterIdentifier, subItemKindIdentifier);
        }

        #endregion

        #region IEventServiceForType

        public string GetEventName(string eventIdentifier, FieldNameFormat fieldNameFormat)
        {
            var keyPrefix = this.EventPrefix + this.ConcatCharacter + eventIdentifier;
            // Event names follow the requested format, unlike filter names.
            return GetName(keyPrefix, () => FallbackProvider.GetEventName(eventIdentifier, fieldNameFormat), fieldNameFormat);
        }

        public string GetEventParameterName(string eventIdentifier, string eventParameterIdentifier, FieldNameFormat fieldNameFormat)
        {
            var keyPrefix = this.EventPrefix + this.ConcatCharacter + eventIdentifier + this.ConcatCharacter + eventParameterIdentifier;
            return GetName(keyPrefix, () => FallbackProvider.GetEventParameterName(eventIdentifier, eventParameterIdentifier, fieldNameFormat), fieldNameFormat);
        }

        #endregion

        #region Private Helpers

        private PropertyFilterSubItemKindName CreatePropertyFilterSubItemKindName(string keyPrefix, string filterIdentifier, String subItemKindIdentifier)
        {
            var keyString = keyPrefix + this.ConcatCharacter + "LongName";
            var displayName = LookupString(keyString);
            keyString = keyPrefix + this.ConcatCharacter + "UnwiredName";
            var unWiredDisplayName = LookupString(keyString);
            // A missing unwired name copies the display name, so the two stay paired when only
            // LongName exists.
            if (String.IsNullOrEmpty(unWiredDisplayName))
            {
                unWiredDisplayName = displayName;
            }

            // Both are empty only when neither resource is found, because the unwired name was
            // just defaulted from the display name; the fallback then answers. If only UnwiredName
            // exists, say "X", the display name becomes the sub-item kind identifier and the
            // unwired name stays "X".
            if (String.IsNullOrEmpty(displayName) && String.IsNullOrEmpty(unWiredDisplayName))
            {
                return FallbackProvider.GetPropertyFilterSubItemKindName(filterIdentifier, subItemKindIdentifier);
            }
            else if (String.IsNullOrEmpty(displayName))
            {
                displayName = subItemKindIdentifier;
            }

            return new PropertyFilterSubItemKindName(displayName, unWiredDisplayName);
        }

        private string GetName(string keyPrefix, Func<string> fallbackName, FieldNameFormat fieldNameFormat = FieldNameFormat.LongName)
        {
            // Any format other than LongName selects the ShortName suffix.
            var keyString = keyPrefix + this.ConcatCharacter + ((fieldNameFormat == FieldNameFormat.LongName) ? "LongName" : "ShortName");
            // Only a null lookup reaches the fallback, which the delegate invokes lazily; an empty
            // string is returned as it is.
            return LookupString(keyString) ?? fallbackName();
        }

        private string GetContextHelp(string keyPrefix, Func<string> fallbackContextHelp)
        {
            var keyString = keyPrefix + this.ConcatCharacter + "HelpDescription";
            return LookupString(keyString) ?? fallbackContextHelp();
        }

        private string LookupString(string key)
        {
            // Joins namespace, class and key with "_": namespace "Ns", class "Cls" and key
            // "Event_Start_LongName" give "Ns_Cls_Event_Start_LongName".
            return ResourceManager.LoadString(_rcxResourcKey, String.Join(this.ConcatCharacter, _udrNamespace, _udrClassName, key));
        }
        #endregion
    }
}
