/*
 * Provides display, help and palette assets for a user defined resource class, reading everything
 * from the UdrClass behind one envoy. The constructor builds one map from UdrIdentifier to the
 * class's properties and events. Field, event and context help lookups use that map first. When
 * the map, the filters or the event parameters lack an answer, a lookup falls back to the assets
 * of the selected base class, or else to stock object assets chosen by the class's ObjectType.
 * Help ids join the class's last name segment and the requested identifiers with "_" under a help
 * domain. Merge scripts are produced only for properties whose custom visual matches their
 * declared type.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Linking;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// ITypeAssetProvider implementation for User Defined Resources.
    /// </summary>
    public sealed class UdrTypeAssetProvider : TypeAssetProvider, IPropertyNodeAssetProviderForType, IPropertyNodeContextHelpServiceForType,
                                               IPropertyNodeHelpIdServiceForType, IEventServiceForType
    {
        /// <summary>
        /// Envoy whose ReferenceDefinition is the UdrClass; also supplies the Host and ParentScope
        /// used to build merge scripts and literals.
        /// </summary>
        private readonly Envoy _udrEnvoy;
        /// <summary>
        /// Maps each UdrIdentifier to its UdrProperty or UdrEvent; it is filled only in the
        /// constructor, so content added to the class later is not in it.
        /// </summary>
        private Dictionary<string, UdrContent> _identifierMap;

        /// <summary>
        /// The envoy's last name segment is passed as both name arguments of the base provider,
        /// with an opaque black color.
        /// </summary>
        public UdrTypeAssetProvider(Envoy udrEnvoy)
            : base(typeof(UdrTypeAssetProvider), udrEnvoy.Name.Last, PlatformColor.FromArgb(255, 0, 0, 0), udrEnvoy.Name.Last)
        {
            _udrEnvoy = udrEnvoy;
            _identifierMap = new Dictionary<string, UdrContent>();
            // Only UdrContent components are visited, and of those only properties and events are
            // kept; filters are looked up directly on UdrClass.Filters instead.
            foreach (var content in UdrClass.Components.OfType<UdrContent>())
            {
                if (content is UdrProperty || content is UdrEvent)
                {
                    // The indexer overwrites rather than throws, so when two contents share an
                    // identifier the later one in component order wins.
                    _identifierMap[content.UdrIdentifier] = content;
                }
            }
        }

        /// <summary>
        /// Re-read on every access, so it reflects the envoy's current definition; the cast throws
        /// InvalidCastException if the definition is not a UdrClass.
        /// </summary>
        internal UdrClass UdrClass => (UdrClass)_udrEnvoy.ReferenceDefinition;
        
        private ITypeAssetProvider ObjectTypeAssets
        {
            get
            {
                // A Tag object type uses the generic IO name control assets; any other value uses
                // the stock reference assets.
                return (UdrClass.ObjectType == RefnumOrTag.Tag)
                                        ? StockTypeAssets.GenericIONameControlAssets : StockTypeAssets.ReferenceAssets;
            }
        }

        private ITypeAssetProvider BaseTypeAssets
        {
            get
            {
                // Any missing link in the chain (no base class reference, no dependency or no
                // selected target) ends at null and falls back to ObjectTypeAssets.
                var baseClassEnvoy = UdrClass.BaseClassReference?.Dependency?.SelectedTargetEnvoy;
                if (baseClassEnvoy != null)
                {
                    // The base class's type comes from the signature cache, so fallbacks resolve
                    // to that class's own provider.
                    return StockTypeAssets.GetTypeAssets(baseClassEnvoy.GetTypeFromSignatureCache(),
                                                         baseClassEnvoy.Host);
                }
                return ObjectTypeAssets;
            }
        }

        private UdrContent GetContent(string identifier)
        {
            // Returns null for an unknown identifier; callers use type patterns, which fail on
            // null and send them to the base assets.
            return _identifierMap.TryGetValue(identifier, out var content) ? content : null;
        }

        /// <inheritdoc/>
        public override FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            string newName;
            // The read lock is held only while reading the property's name; the Documentation
            // object is built after the lock is released.
            using (UdrClass.AcquireModelReadLock())
            {
                // The last segment of fieldPath names the content, so fieldPath must be non-empty
                // (Last throws on an empty sequence); events and unknown identifiers go to the
                // base assets.
                if (GetContent(fieldPath.Last()) is not UdrProperty fieldContent)
                {
                    return BaseTypeAssets.GetFieldDocumentation(fieldPath, fieldNameFormat);
                }
                newName = fieldContent.GetName(fieldNameFormat);
            }
            var documentation = new Documentation
            {
                Name = newName
            };
            // The documented path is the new name split as a property path, and hasUpdated marks
            // the name as replaced.
            return new FieldDocumentation(documentation, PropertyPath.SplitStringAsPath(newName), hasUpdated: true);
        }

        /// <inheritdoc/>
        public override string GetLongName(ValriTor type)
        {
            // The localized long name is preferred; a null or empty value falls back to the
            // class's last name segment.
            string longName = (string)ElementLocalizationHelpers.GetLocalizedValue(UdrClass, UdrClass.LongNamePropertySymbol, UdrClass.LongName);
            if (!string.IsNullOrEmpty(longName))
            {
                return longName;
            }
            return UdrClass.Name.Last;
        }

        /// <inheritdoc/>
        public override string GetShortName(ValriTor type)
        {
            string shortName = (string)ElementLocalizationHelpers.GetLocalizedValue(UdrClass, UdrClass.ShortNamePropertySymbol, UdrClass.ShortName);
            if (!string.IsNullOrEmpty(shortName))
            {
                return shortName;
            }
            return UdrClass.Name.Last;
        }

        /// <inheritdoc/>
        public override string DescribeType(ValriTor type)
        {
            // GetLongName returns the plain class name when no long name is set, so that case also
            // switches to the short name. For class "Motor" with no long name and short name
            // "Mtr", the result is "Mtr". If neither is set, it is "Motor".
            string str = GetLongName(type);
            if (string.IsNullOrEmpty(str) || UdrClass.Name.Last == str)
            {
                str = GetShortName(type);
            }
            if (type.IsArray())
            {
                // Arrays wrap the name in the localized array format with the rank, such as the
                // name "Mtr" with rank 2.
                return string.Format(CultureInfo.InvariantCulture, LocalizedStrings.ArrayTypeFormatString, str, type.GetRank());
            }
            return str;
        }

        /// <inheritdoc/>
        public override PlatformBrush SolidColor => ObjectTypeAssets.SolidColor;

        /// <inheritdoc/>
        public override WireRenderInfoEnumerable GetWireRenderInfo(int dimensionality)
        {
            // If the object assets are not a TypeAssetProvider, or return null, the base class's
            // wire rendering is used.
            return (ObjectTypeAssets as TypeAssetProvider)?.GetWireRenderInfo(dimensionality) ?? base.GetWireRenderInfo(dimensionality);
        }

        /// <inheritdoc/>
        public override NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel)
        {
            return ObjectTypeAssets.GetDiagramGlyph(dimensionality, zoomLevel);
        }

        /// <inheritdoc/>
        public override NineGridData GetPropertiesImage(double zoomLevel)
        {
            return ObjectTypeAssets.GetPropertiesImage(zoomLevel);
        }

        /// <inheritdoc/>
        public override string GetMergeScriptForField(IEnumerable<string> fieldPath, string paletteIdentifier)
        {
            // The as cast gives null for events and unknown identifiers; the helper then returns
            // null and the base script is used.
            var property = GetContent(fieldPath.Last()) as UdrProperty;
            var mergeScript = GetMergeScriptForPropertyBase(property, paletteIdentifier);
            return !string.IsNullOrEmpty(mergeScript) ? mergeScript : base.GetMergeScriptForField(fieldPath, paletteIdentifier);
        }

        /// <inheritdoc/>
        public override string GetMergeScriptForFilterSubItem(string filterIdentifier, string subItemIdentifier, string paletteIdentifier)
        {
            // A missing filter or a filter with no active item passes null to the helper, which
            // returns null, so the base implementation answers.
            var filter = UdrClass.Filters.FirstOrDefault(p => p.UdrIdentifier == filterIdentifier);
            UdrActiveItem udrActiveItem = filter?.ActiveItem; // Dont warn if null.
            var mergeScript = GetMergeScriptForPropertyBase(udrActiveItem, paletteIdentifier);
            return !string.IsNullOrEmpty(mergeScript) ? mergeScript : base.GetMergeScriptForFilterSubItem(filterIdentifier, subItemIdentifier, paletteIdentifier);
        }

        /// <inheritdoc/>
        public override string GetMergeScriptForEventParameter(string eventIdentifier, string eventParameterIdentifier, string paletteIdentifier)
        {
            var eventInfo = UdrClass.Events.FirstOrDefault(p => p.UdrIdentifier == eventIdentifier);
            var eventParameter = eventInfo?.Parameters.FirstOrDefault(p => p.UdrIdentifier == eventParameterIdentifier); // Dont warn if null.
            var mergeScript = GetMergeScriptForPropertyBase(eventParameter, paletteIdentifier);
            return !string.IsNullOrEmpty(mergeScript) ? mergeScript : base.GetMergeScriptForEventParameter(eventIdentifier, eventParameterIdentifier, paletteIdentifier);
        }

        /// <summary>
        /// Returns null unless the property has a custom visual. The visual's control type must
        /// equal the declared data type or be of that UDR class. For the "Panel" palette the script
        /// carries the visual itself; for any other palette it carries a literal of the declared
        /// type built with the visual as extra data.
        /// </summary>
        private string GetMergeScriptForPropertyBase(UdrPropertyBase property, string paletteIdentifier)
        {
            var visualModel = property?.CustomVisual;
            if (visualModel == null)
            {
                return null;
            }

            ValriTor designType = visualModel.GetControlType();
            ValriTor declaredType = property.DataType;
            // When the types do not match, the method falls through to null, and callers use the
            // default merge script.
            if (designType == declaredType || designType.IsOfUdrClass(declaredType))
            {
                if (paletteIdentifier == "Panel")
                {
                    return MergeScriptBuilder.Create(new Element[] { property.CustomVisual }, _udrEnvoy.Host).ToString();
                }
                else
                {
                    var literalBuilder = _udrEnvoy.Host.GetSharedExportedValue<LiteralBuilder>();
                    var literalContext = new CreateLiteralContext(_udrEnvoy.ParentScope, property.DataType);
                    literalContext.AddExtraData(property.CustomVisual);
                    Literal literal = literalBuilder.CreateLiteral(literalContext);
                    // Ring selector visuals carry a selected value; setting it on the literal
                    // makes the dropped literal start at the same selection.
                    ApplyRingValue(visualModel, literal);
                    return MergeScriptBuilder.Create(new Element[] { literal }, _udrEnvoy.Host).ToString();
                }
            }
            return null;
        }

        private void ApplyRingValue(VisualModel visualModel, Literal literal)
        {
            if (visualModel is IRingSelectorModel ringSelectorModel)
            {
                literal.Value = ringSelectorModel.Value;
            }
        }

        /// <summary>
        /// Separator between the segments of every help id built below.
        /// </summary>
        internal string ConcatCharacter => "_";

        #region IPropertyNodeHelpIdServiceForType implementation
        /// <inheritdoc/>
        public string GetFieldHelpId(IEnumerable<string> fieldPath)
        {
            // The class name is placed before the field path. Class "Motor" with fieldPath
            // ["Speed", "Max"] gives the help item "Motor_Speed_Max".
            var helppitem = string.Join(ConcatCharacter, fieldPath.Prepend(UdrClass.Name.Last));
            return HelpCommonHelpers.CreateFullHelpId(DomainName, helppitem, string.Empty);
        }

        /// <inheritdoc/>
        public override string HelpId
        {
            get
            {
                // Joining a single value returns it unchanged, so the help item is just the
                // class's last name segment.
                var helppitem = string.Join(ConcatCharacter, UdrClass.Name.Last);
                return HelpCommonHelpers.CreateFullHelpId(DomainName, helppitem, string.Empty);
            }
        }

        /// <inheritdoc/>
        public override string DomainName
        {
            get
            {
                // An empty or null HelpDomain falls back to the relative dependency name of the
                // envoy that references the class's parent scope, joined with ":".
                return string.IsNullOrEmpty(UdrClass.HelpDomain) ?
                    UdrClass.ParentScope.ReferencingEnvoy.MakeRelativeDependencyName().ToString(":") :
                    UdrClass.HelpDomain;
            }
        }

        /// <inheritdoc/>
        public string GetPropertyFilterHelpId(string filterIdentifier)
        {
            var domainName = DomainName;
            // Class "Motor" with filter "Status" gives the help item "Motor_Status".
            var helppitem = UdrClass.Name.Last + ConcatCharacter + filterIdentifier;
            return HelpCommonHelpers.CreateFullHelpId(domainName, helppitem, string.Empty);
        }

        public string GetPropertyFilterSubItemHelpId(string filterIdentifier, string subItem)
        {
            // Sub items get no help id of their own: the result is always empty.
            return string.Empty;
        }

        /// <inheritdoc/>
        public string GetPropertyFilterSubItemKindHelpId(string filterIdentifier, string subItemKindIdentifier)
        {
            var domainName = DomainName;
            var helppitem = UdrClass.Name.Last + ConcatCharacter + filterIdentifier + ConcatCharacter + subItemKindIdentifier;
            return HelpCommonHelpers.CreateFullHelpId(domainName, helppitem, string.Empty);
        }

        /// <inheritdoc/>
        public string GetEventHelpId(string eventIdentifier)
        {
            var domainName = DomainName;
            var helppitem = UdrClass.Name.Last + ConcatCharacter + eventIdentifier;
            return HelpCommonHelpers.CreateFullHelpId(domainName, helppitem, string.Empty);
        }

        /// <inheritdoc/>
        public string GetEventParameterHelpId(string eventIdentifier, string eventParameterIdentifier)
        {
            var domainName = DomainName;
            var helppitem = UdrClass.Name.Last + ConcatCharacter + eventIdentifier + ConcatCharacter + eventParameterIdentifier;
            return HelpCommonHelpers.CreateFullHelpId(domainName, helppitem, string.Empty);
        }
        #endregion

        #region IPropertyNodeContextHelpServiceForType implementation

        /// <inheritdoc />
        public string GetPropertyFilterContextHelp(string filterIdentifier)
        {
            var filterInfo = UdrClass.Filters.FirstOrDefault(f => f.UdrIdentifier == filterIdentifier);
            // A filter counts as defined by this class only when it has a LongName; without one,
            // even a found filter defers to the base class's context help.
            if (filterInfo?.LongName != null)
            {
                return filterInfo.ContextHelp;
            }
            else
            {
                return BaseTypeAssets.GetPropertyNodeContextHelpService().GetPropertyFilterContextHelp(filterIdentifier);
            }
        }

        /// <inheritdoc />
        public string GetPropertyFilterSubItemContextHelp(string filterIdentifier, string subItemIdentifier)
        {
            return BaseTypeAssets.GetPropertyNodeContextHelpService().GetPropertyFilterSubItemContextHelp(filterIdentifier, subItemIdentifier);
        }

        /// <inheritdoc />
        public string GetPropertyFilterSubItemKindContextHelp(string filterIdentifier, string subItemKindIdentifier)
        {
            var filterInfo = UdrClass.Filters.FirstOrDefault(f => f.UdrIdentifier == filterIdentifier);
            var activeItem = filterInfo?.ActiveItem;
            if (activeItem != null)
            {
                // A filter's active item supplies the context help for every sub item kind; the
                // subItemKindIdentifier is only used on the base path.
                return activeItem.ContextHelp;
            }
            else
            {
                return BaseTypeAssets.GetPropertyNodeContextHelpService().GetPropertyFilterSubItemKindContextHelp(filterIdentifier, subItemKindIdentifier);
            }
        }

        /// <inheritdoc />
        public string GetContextHelp(ValriTor type)
        {
            // Returns the localized help description of the class; the type argument is not
            // consulted.
            return (string)ElementLocalizationHelpers.GetLocalizedValue(UdrClass, UdrClass.HelpDescriptionPropertySymbol, UdrClass.HelpDescription);
        }

        /// <inheritdoc />
        public string GetFieldContextHelp(IEnumerable<string> fieldPath)
        {
            // Only properties have field context help here; events and unknown identifiers go to
            // the base service.
            if (GetContent(fieldPath.Last()) is UdrProperty fieldContent)
            {
                return fieldContent.ContextHelp;
            }
            return BaseTypeAssets.GetPropertyNodeContextHelpService().GetFieldContextHelp(fieldPath);
        }
        #endregion

        #region IEventServiceForType implementation

        /// <inheritdoc />
        public string GetEventContextHelp(string eventIdentifier)
        {
            if (GetContent(eventIdentifier) is UdrEvent eventContent)
            {
                return eventContent.ContextHelp;
            }
            return BaseTypeAssets.GetEventService().GetEventContextHelp(eventIdentifier);
        }

        /// <inheritdoc />
        public string GetEventParameterContextHelp(string eventIdentifier, string eventParameterIdentifier)
        {
            if (GetContent(eventIdentifier) is UdrEvent eventContent)
            {
                // If the event is local but has no parameter with this identifier, control falls
                // through to the base event service.
                var parameter = eventContent.Parameters.FirstOrDefault(ep => ep.UdrIdentifier == eventParameterIdentifier);
                if (parameter != null)
                {
                    return parameter.ContextHelp;
                }
            }
            return BaseTypeAssets.GetEventService().GetEventParameterContextHelp(eventIdentifier, eventParameterIdentifier);
        }

        /// <inheritdoc />
        public string GetEventName(string eventIdentifier, FieldNameFormat fieldNameFormat)
        {
            if (GetContent(eventIdentifier) is UdrEvent eventContent)
            {
                return eventContent.GetName(fieldNameFormat);
            }
            return BaseTypeAssets.GetEventService().GetEventName(eventIdentifier, fieldNameFormat);
        }

        /// <inheritdoc />
        public string GetEventParameterName(string eventIdentifier, string eventParameterIdentifier, FieldNameFormat fieldNameFormat)
        {
            if (GetContent(eventIdentifier) is UdrEvent eventContent)
            {
                var parameter = eventContent.Parameters.FirstOrDefault(ep => ep.UdrIdentifier == eventParameterIdentifier);
                if (parameter != null)
                {
                    return parameter.GetName(fieldNameFormat);
                }
            }
            return BaseTypeAssets.GetEventService().GetEventParameterName(eventIdentifier, eventParameterIdentifier, fieldNameFormat);
        }
        #endregion
        
        #region IPropertyNodeAssetProviderForType implementation

        /// <inheritdoc />
        public string GetPropertyFilterName(string filterIdentifier)
        {
            // This fixed identifier stands for the built-in "all" filter and gets the localized
            // name before any filter lookup.
            if (filterIdentifier == "UDR_DefaultAllFilterID")
            {
                return UdrLocalizedStrings.PropertyNodeFilter_All_LongName;
            }
            var filterInfo = UdrClass.Filters.FirstOrDefault(f => f.UdrIdentifier == filterIdentifier);
            if (filterInfo?.LongName != null)
            {
                // As with context help, only a filter with a LongName is named from this class.
                return filterInfo.GetName(FieldNameFormat.LongNameOrNamePath);
            }
            else
            {
                return BaseTypeAssets.GetPropertyNodeAssetProviderForType().GetPropertyFilterName(filterIdentifier);
            }
        }
        
        /// <inheritdoc />
        public string GetPropertyFilterSubItemName(string filterIdentifier, string subItemIdentifier)
        {
            // Sub item names always come from the base assets.
            return BaseTypeAssets.GetPropertyNodeAssetProviderForType().GetPropertyFilterSubItemName(filterIdentifier, subItemIdentifier);
        }
        
        /// <inheritdoc />
        public PropertyFilterSubItemKindName GetPropertyFilterSubItemKindName(string filterIdentifier, string subItemKindIdentifier)
        {
            var filterInfo = UdrClass.Filters.FirstOrDefault(f => f.UdrIdentifier == filterIdentifier);
            var activeItem = filterInfo?.ActiveItem;
            if (activeItem != null)
            {
                // A filter's active item names every sub item kind of that filter, whatever kind
                // identifier is asked for.
                return activeItem.GetName();
            }
            else
            {
                return BaseTypeAssets.GetPropertyNodeAssetProviderForType().GetPropertyFilterSubItemKindName(filterIdentifier,
                                                                                                             subItemKindIdentifier);
            }
        }
        /// <inheritdoc />
        public bool CanEnableIgnoreErrorsInsideNodeCommand()
        {
            // Always true for resources of this class.
            return true;
        }
        #endregion

        #region SetDefaultValue
        /// <inheritdoc />
        public override bool TryGetDefaultValueText(int dimensionality, object defaultValue, out string defaultValueText)
        {
            // Always reports success with empty text, so default values are shown as blank
            // whatever defaultValue and dimensionality are.
            defaultValueText = string.Empty;
            return true;
        }
        #endregion
    }
}
