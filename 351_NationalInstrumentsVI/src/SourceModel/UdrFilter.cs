/*
 * Models a filter for a user-defined refnum with four transactional settings: options, an
 * include-all-properties flag, a preferences key and a default sub-item string. It can also own
 * one active item as a component. Every setter here enlists with a Visual hint, not the Semantic
 * hint used by the event and definition elements. Each setting is exposed as a persisted dynamic
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.UserDefinedRefnums.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Corresponds to a UdrFilter from the UDR framework.
    /// </summary>
    public sealed class UdrFilter : UdrLocalizedContent
    {
        /// <summary>
        /// The element name
        /// </summary>
        public const string ElementName = "UdrFilter";
        /// <summary>
        /// The enum serializer stores PropertyItemOptions values, with None as the default.
        /// </summary>
        public static readonly PropertySymbol OptionsPropertySymbol =
            ExposeStaticProperty<UdrFilter>(
                nameof(Options),
                obj => obj.Options,
                (obj, value) => obj.Options = (PropertyItemOptions)value,
                PropertySerializers.CreateEnumSerializer<PropertyItemOptions>(), PropertyItemOptions.None);

        PropertyItemOptions _options;
        /// <summary>
        /// Gets or sets the filter options.
        /// </summary>
        public PropertyItemOptions Options
        {
            get => _options;
            set
            {
                if (_options != value)
                {
                    // Visual hint; the restore lambda writes the field directly, so undo bypasses
                    // the setter.
                    TransactionRecruiter.EnlistPropertyItem(this, "Options", _options, value, (v, _) => _options = v, TransactionHints.Visual);
                    _options = value;
                }
            }
        }

        public static readonly PropertySymbol IncludeAllPropertiesPropertySymbol =
            ExposeStaticProperty<UdrFilter>(
                nameof(IncludeAllProperties),
                obj => obj.IncludeAllProperties,
                (obj, value) => obj.IncludeAllProperties = (bool)value,
                PropertySerializers.BooleanSerializer, false, PropertySymbolAttributes.None, UdrLocalizedStrings.IncludeAllProperties);


        bool _includeAllProperties;
        /// <summary>
        /// Gets or sets a value indicating whether all properties are included.
        /// </summary>
        public bool IncludeAllProperties
        {
            get => _includeAllProperties;
            set
            {
                if (_includeAllProperties != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "IncludeAllProperties", _includeAllProperties, value, (v, _) => _includeAllProperties = v, TransactionHints.Visual);
                    _includeAllProperties = value;
                }
            }
        }

        /// <summary>
        /// The default is null, matching the uninitialized backing field.
        /// </summary>
        public static readonly PropertySymbol PreferencesKeyPropertySymbol =
            ExposeStaticProperty<UdrFilter>(
                nameof(PreferencesKey),
                obj => obj.PreferencesKey,
                (obj, value) => obj.PreferencesKey = (string)value,
                PropertySerializers.StringSerializer, null, typeof(string), PropertySymbolAttributes.None, UdrLocalizedStrings.PreferencesKey);

        string _preferencesKey;
        public string PreferencesKey
        {
            get => _preferencesKey;
            set
            {
                if (_preferencesKey != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "PreferencesKey", _preferencesKey, value, (v, _) => _preferencesKey = v, TransactionHints.Visual);
                    _preferencesKey = value;
                }
            }
        }

        public static readonly PropertySymbol DefaultSubItemStringPropertySymbol =
            ExposeStaticProperty<UdrFilter>(
                nameof(DefaultSubItemString),
                obj => obj.DefaultSubItemString,
                (obj, value) => obj.DefaultSubItemString = (string)value,
                PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// The field starts as string.Empty to match the serializer default, so a new filter and a
        /// loaded default agree.
        /// </summary>
        string _defaultSubItemString = string.Empty;
        /// <summary>
        /// Gets or sets the default subitem string for the filter.
        /// </summary>
        public string DefaultSubItemString
        {
            get => _defaultSubItemString;
            set
            {
                if (_defaultSubItemString != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "DefaultSubItemString", _defaultSubItemString, value, (v, _) => _defaultSubItemString = v, TransactionHints.Visual);
                    _defaultSubItemString = value;
                }
            }
        }

        /// <summary>
        /// The available states of the DefaultSubItemString value.
        /// </summary>
        [Flags]
        public enum DefaultSubItemStringStates
        {
            /// <summary>
            /// With Flags, zero means no bits set, so All is the absence of Wired rather than a
            /// separate bit.
            /// </summary>
            All = 0,
            Wired = 1 << 0,
        }

        /// <summary>
        /// Gets the active item for this filter.
        /// </summary>
        public UdrActiveItem ActiveItem
        {
            // The getter takes the first active item, so if several were present only that one is
            // returned and replaced.
            get => Components.OfType<UdrActiveItem>().FirstOrDefault();
            set
            {
                // Assigning the current instance does nothing. Assigning null removes the existing
                // item, and any other value replaces it, which keeps at most one item added
                // through this setter.
                var existing = ActiveItem;
                if (!ReferenceEquals(existing, value))
                {
                    if (existing != null)
                    {
                        RemoveComponent(existing);
                    }

                    if (value != null)
                    {
                        AddComponent(value);
                    }
                }
            }
        }

        /// <summary>
        /// The collection is created lazily on first access, so unlike UdrEvent, Components is
        /// never null even before Initialize.
        /// </summary>
        OwnerComponentCollection _components;
        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates the element when the model is being loaded from disk.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrFilter Create(IElementCreateInfo elementCreateInfo)
        {
            // The same factory serves both loading from disk and direct creation; Initialize
            // applies the create info.
            var filter = new UdrFilter();
            filter.Initialize(elementCreateInfo);
            return filter;
        }
    }
}
