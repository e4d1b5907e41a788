/*
 * Defines the model elements for localizable user-defined-resource content: an abstract base with
 * three localizable strings, a filter element, and the active item that a filter holds. Each
 * property setter records the old and new value with the transaction system before writing its
 * backing field, so edits can be undone, and each property is also exposed through a static
 * PropertySymbol for serialization. Name lookups go through GetLocalizedValue and fall back to
 * UdrIdentifier when the result is empty. UdrFilter stores its active item as one of its owned
 * components rather than in a field. The XML parser builds UdrFilter and UdrActiveItem through
 * their Create factories, which run Init before returning the element.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using NationalInstruments.ApplicationFramework;
using NationalInstruments.Collections;
using NationalInstruments.Compiler.Backend.NativeTarget;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.LinkInterface;
using NationalInstruments.LinkInterface.Ffi;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DiagramCoder.Implementation;
using NationalInstruments.VI.SourceModel.Validation;
using NationalInstruments.VI.DesignTools;
using DataTypes = NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Localization provider for UDR localizable strings
    /// </summary>
    public abstract class UdrLocalizedContent : UdrContent
    {
        /// <summary>
        /// One static instance is shared by every UdrLocalizedContent, whatever its subclass; the
        /// lambda keys each element's localizable content by its UdrIdentifier, and QueryService
        /// hands this instance out.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService
            = new ElementLocalizableContentService(e => ((UdrLocalizedContent)e).UdrIdentifier);


        /// <summary>
        /// Exposes helpContent.
        /// </summary>
        public static readonly PropertySymbol HelpDescriptionPropertySymbol = ExposeStaticProperty<UdrLocalizedContent>(
            "HelpDescription",
            obj => obj.HelpDescription, (obj, value) => obj.HelpDescription = (string)value,
            PropertySerializers.StringSerializer, null, typeof(String),
            PropertySymbolAttributes.IgnoreProjectCoreCodeChanges,
            UdrLocalizedStrings.HelpDescription);

        /// <summary>
        /// Starts null, which matches the null default given to HelpDescriptionPropertySymbol.
        /// </summary>
        private string _helpDescription;

        /// <summary>
        /// helpContent
        /// </summary>
        public string HelpDescription
        {
            get { return _helpDescription; }

            set
            {
                // Assigning an equal value returns early, so a no-op assignment never adds an
                // entry to the transaction.
                if (_helpDescription != value)
                {
                    // The old value is captured and enlisted before the field changes; the
                    // callback writes the field directly rather than calling this setter, so undo
                    // and redo restore the value without enlisting a second change.
                    TransactionRecruiter.EnlistPropertyItem(this, "HelpDescription", _helpDescription, value,
                        (v, _) => { _helpDescription = v; }, TransactionHints.Visual);
                    _helpDescription = value;
                }
            }
        }

        /// <summary>
        /// Exposes longName.
        /// </summary>
        public static readonly PropertySymbol LongNamePropertySymbol = ExposeStaticProperty<UdrLocalizedContent>(
            "LongName",
            obj => obj.LongName, (obj, value) => obj.LongName = (string)value,
            PropertySerializers.StringSerializer, null, typeof(String),
            PropertySymbolAttributes.IgnoreProjectCoreCodeChanges,
            UdrLocalizedStrings.LongName);

        /// <summary>
        /// Starts null; GetName with FieldNameFormat.LongName then falls back to UdrIdentifier
        /// unless a localized value is found.
        /// </summary>
        private string _longName;

        /// <summary>
        /// longName
        /// </summary>
        public string LongName
        {
            get { return _longName; }

            set
            {
                if (_longName != value)
                {
                    // Uses the same enlist-then-assign order as HelpDescription, with a Visual
                    // hint.
                    TransactionRecruiter.EnlistPropertyItem(this, "LongName", _longName, value,
                        (v, _) => { _longName = v; }, TransactionHints.Visual);
                    _longName = value;
                }
            }
        }

        /// <summary>
        /// Exposes shortName.
        /// </summary>
        public static readonly PropertySymbol ShortNamePropertySymbol = ExposeStaticProperty<UdrLocalizedContent>(
            "ShortName",
            obj => obj.ShortName, (obj, value) => obj.ShortName = (string)value,
            PropertySerializers.StringSerializer, null, typeof(String),
            PropertySymbolAttributes.IgnoreProjectCoreCodeChanges,
            UdrLocalizedStrings.ShortName);

        /// <summary>
        /// Starts null, the same as the default on ShortNamePropertySymbol.
        /// </summary>
        private string _shortName;

        /// <summary>
        /// shortName
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }

            set
            {
                if (_shortName != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "ShortName", _shortName, value,
                        (v, _) => { _shortName = v; }, TransactionHints.Visual);
                    _shortName = value;
                }
            }
        }

        /// <summary>
        /// Returns the name for the UDR, given the format of the requested name
        /// </summary>
        /// <param name="fieldNameFormat"></param>
        /// <returns></returns>
        public string GetName(FieldNameFormat fieldNameFormat)
        {
            // Stays null for any FieldNameFormat value other than ShortName and LongName, so those
            // formats always end in the UdrIdentifier fallback below.
            string name = null;
            switch (fieldNameFormat)
            {
                case FieldNameFormat.ShortName:
                    // Reads through the localizable content under the symbol and passes the stored
                    // ShortName along with it; the result is cast to string.
                    name = (string)this.GetLocalizedValue(ShortNamePropertySymbol, ShortName);
                    break;
                case FieldNameFormat.LongName:
                    name = (string)this.GetLocalizedValue(LongNamePropertySymbol, LongName);
                    break;
            }

            // Null and empty count the same. For example, if the lookup for LongName gives "", the
            // method returns UdrIdentifier instead.
            if (string.IsNullOrEmpty(name))
            {
                return UdrIdentifier;
            }

            return name;
        }

        /// <summary>
        /// ContextHelp
        /// </summary>
        public string ContextHelp
        {
            get
            {
                // Unlike GetName, this has no identifier fallback, so it can return null or an
                // empty string.
                return (string)this.GetLocalizedValue(HelpDescriptionPropertySymbol, HelpDescription);
            }
        }

        /// <summary>
        /// Provides access to the localizable content service.
        /// </summary>
        /// <typeparam name="T">Service type.</typeparam>
        /// <returns>The service, or null if no sevice of the specified type.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Only a request for ILocalizableContentService is answered here, with the shared
            // static service; every other service type is passed to the base class.
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                return new QueryResult<T>(_localizableContentService as T);
            }
            return base.QueryService<T>();
        }
    }

    /// <summary>
    /// Filter element for that contains UdrActive item
    /// </summary>
    public sealed class UdrFilter : UdrLocalizedContent
    {
        /// <summary>
        /// Enumeration for what states the DefaultSubItemString applies to
        /// </summary>
        [Flags]
        public enum DefaultSubItemStringStates
        {
            /// <summary>
            /// Applies to all states
            /// </summary>
            All = 0x00,
            /// <summary>
            /// Applies only when the rempoible input is wired.
            /// </summary>
            Wired = 0x01,
        }

        /// <summary></summary>
        public static readonly PropertySymbol OptionsPropertySymbol = ExposeStaticProperty<UdrFilter>("Options",
            obj => obj.Options,
            (obj, value) => obj.Options = (PropertyItemOptions)value,
            PropertySerializers.CreateEnumSerializer<PropertyItemOptions>(), PropertyItemOptions.None);

        /// <summary>
        /// Starts at the enum's zero value; the symbol declares PropertyItemOptions.None as its
        /// default.
        /// </summary>
        private PropertyItemOptions _options;
        /// <summary></summary>
        public PropertyItemOptions Options
        {
            get { return _options; }

            set
            {
                if (_options != value)
                {
                    // Enlists the old options before overwriting them, so an undo restores the
                    // previous flags as a whole.
                    TransactionRecruiter.EnlistPropertyItem(this, "Options", _options, value,
                                                            (v, _) => { _options = v; }, TransactionHints.Visual);
                    _options = value;
                }
            }
        }


        /// <summary>
        /// Exposes includeAllProperties.
        /// </summary>
        public static readonly PropertySymbol IncludeAllPropertiesPropertySymbol = ExposeStaticProperty<UdrFilter>(
            "IncludeAllProperties",
            obj => obj.IncludeAllProperties, (obj, value) => obj.IncludeAllProperties = (bool)value,
            PropertySerializers.BooleanSerializer, false, PropertySymbolAttributes.None,
            UdrLocalizedStrings.IncludeAllProperties);

        /// <summary>
        /// Starts false, the same as the default on IncludeAllPropertiesPropertySymbol.
        /// </summary>
        private bool _inlcudeAllProperties;
        /// <summary></summary>
        public bool IncludeAllProperties
        {
            get { return _inlcudeAllProperties; }

            set
            {
                if (_inlcudeAllProperties != value)
                {
                    // The callback writes the backing field directly, so undo does not pass back
                    // through the equality check and enlist again.
                    TransactionRecruiter.EnlistPropertyItem(this, "IncludeAllProperties", _inlcudeAllProperties, value,
                        (v, _) => { _inlcudeAllProperties = v; }, TransactionHints.Visual);
                    _inlcudeAllProperties = value;
                }
            }
        }

        /// <summary>
        /// Exposes preferencesKey
        /// </summary>
        public static readonly PropertySymbol PreferencesKeyPropertySymbol = ExposeStaticProperty(
            "PreferencesKey",
            (UdrFilter obj) => { return obj.PreferencesKey; },
            (obj, value) => { obj.PreferencesKey = (string)value; },
            PropertySerializers.StringSerializer,
            null, typeof(String), PropertySymbolAttributes.None,
            UdrLocalizedStrings.PreferencesKey);

        /// <summary>
        /// Starts null, matching the symbol's null default.
        /// </summary>
        private string _preferencesKey;

        /// <summary></summary>
        public string PreferencesKey
        {
            get { return _preferencesKey; }
            set
            {
                if (_preferencesKey != value)
                {
                    // Same enlist-then-assign pattern as the other setters, with a Visual hint.
                    TransactionRecruiter.EnlistPropertyItem(this, "PreferencesKey", _preferencesKey, value,
                        (v, _) => { _preferencesKey = v; }, TransactionHints.Visual);
                    _preferencesKey = value;
                }
            }
        }

        /// <summary>
        /// Initialized to string.Empty, which matches the symbol default, whereas the other string
        /// properties in this file start null.
        /// </summary>
        private string _defaultSubItemString = string.Empty;

        /// <summary>
        /// The DefaultSubItemString property symbol
        /// </summary>
        public static readonly PropertySymbol DefaultSubItemStringPropertySymbol = ExposeStaticProperty<UdrFilter>(
            "DefaultSubItemString",
            obj => obj.DefaultSubItemString, (obj, value) => obj.DefaultSubItemString = (string)value,
            PropertySerializers.StringSerializer, string.Empty);

        /// <summary>
        /// Created lazily by the Components getter and owned by this filter; the active item is
        /// stored in it.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Constructor
        /// </summary>
        public UdrFilter()
        {
        }

        /// <summary>
        /// The default subitem string to select when the user hits apply (when the remoible input is not wired)
        /// </summary>
        public string DefaultSubItemString
        {
            get { return _defaultSubItemString; }
            set
            {
                // The comparison is ordinal string equality, so a change in case alone still
                // counts as a change and is enlisted.
                if (_defaultSubItemString != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "DefaultSubItemString", _defaultSubItemString, value,
                        (v, _) => { _defaultSubItemString = v; }, TransactionHints.Visual);

                    _defaultSubItemString = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the active item
        /// </summary>
        public UdrActiveItem ActiveItem
        {
            get
            {
                // The active item is the first UdrActiveItem among the components, or null when
                // the filter has none.
                return Components.OfType<UdrActiveItem>().FirstOrDefault();
            }

            set
            {
                // The current item is read first, so the one that is replaced can be removed.
                UdrActiveItem oldActiveItem = ActiveItem;

                // Reference comparison: assigning the instance that is already active does
                // nothing, even if another instance would compare equal.
                if (!ReferenceEquals(oldActiveItem, value))
                {
                    if (oldActiveItem != null)
                    {
                        // The old item is removed before the new one is added, so only the first
                        // active item is replaced and the new one does not end up next to it.
                        RemoveComponent(oldActiveItem);
                    }

                    // Assigning null therefore only removes the current item; for example, a
                    // filter holding item A and set to null ends up with no UdrActiveItem
                    // components.
                    if (value != null)
                    {
                        AddComponent(value);
                    }
                }
            }
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // Created on first access and then reused, so every later call sees the same owned
                // collection.
                return _components ?? (_components = new OwnerComponentCollection(this));
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // The element name is qualified with the VI XML namespace; it must match the name
            // registered on the Create factory for loading to find this type.
            get { return XName.Get(ElementName, XmlHelpers.UriVI); }
        }

        /// <Summary>
        /// XML saving and loading factory method.
        /// </Summary>
        /// <remarks>
        /// This method doesn't need the boxing and unboxing because the XML Parser
        /// requires it to be in this form.
        /// </remarks>
        [XmlParserFactoryMethod("UdrFilter", XmlHelpers.UriVI)]
        public static UdrFilter Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor is used and then Init applies the create info, so the
            // element is initialized before the parser receives it.
            UdrFilter udrFilter = new UdrFilter();
            udrFilter.Init(elementCreateInfo);
            return udrFilter;
        }

        /// <summary>
        /// XML element name.
        /// </summary>
        public const string ElementName = "UdrFilter";
    }

    /// <summary>
    /// Active item for a filter element
    /// </summary>
    public class UdrActiveItem : UdrPropertyBase
    {
        /// <summary>
        /// XML element name.
        /// </summary>
        public const string ElementName = "UdrActiveItem";

        /// <summary></summary>
        public static readonly PropertySymbol WiredNamePropertySymbol = ExposeStaticProperty(
            "WiredName",
            (UdrActiveItem obj) => { return obj.WiredName; },
            (obj, value) => { obj.WiredName = (string)value; },
            PropertySerializers.StringSerializer,
            null, typeof(String), PropertySymbolAttributes.IgnoreProjectCoreCodeChanges,
            UdrLocalizedStrings.WiredName);

        /// <summary>
        /// Starts null, matching the null default declared on WiredNamePropertySymbol.
        /// </summary>
        private string _wiredName;
        /// <summary></summary>
        public string WiredName
        {
            get { return _wiredName; }
            set
            {
                if (_wiredName != value)
                {
                    // The symbol carries IgnoreProjectCoreCodeChanges, and the transaction entry
                    // is marked Visual.
                    TransactionRecruiter.EnlistPropertyItem(this, "WiredName", _wiredName, value,
                        (v, _) => { _wiredName = v; }, TransactionHints.Visual);
                    _wiredName = value;
                }
            }
        }

        /// <summary></summary>
        public static readonly PropertySymbol UnwiredNamePropertySymbol = ExposeStaticProperty(
            "UnwiredName",
            (UdrActiveItem obj) => { return obj.UnwiredName; },
            (obj, value) => { obj.UnwiredName = (string)value; },
            PropertySerializers.StringSerializer,
            null, typeof(String), PropertySymbolAttributes.IgnoreProjectCoreCodeChanges,
            UdrLocalizedStrings.UnwiredName);

        /// <summary>
        /// Starts null, the same as the default on UnwiredNamePropertySymbol.
        /// </summary>
        private string _unwiredName;
        /// <summary></summary>
        public string UnwiredName
        {
            get { return _unwiredName; }
            set
            {
                if (_unwiredName != value)
                {
                    // Enlists before assigning, in the same way as WiredName.
                    TransactionRecruiter.EnlistPropertyItem(this, "UnwiredName", _unwiredName, value,
                        (v, _) => { _unwiredName = v; }, TransactionHints.Visual);
                    _unwiredName = value;
                }
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Registered under the VI namespace with the UdrActiveItem element name that the
            // factory below uses.
            get { return XName.Get(ElementName, XmlHelpers.UriVI); }
        }

        /// <Summary>
        /// XML saving and loading factory method.
        /// </Summary>
        /// <remarks>
        /// This method doesn't need the boxing and unboxing because the XML Parser
        /// requires it to be in this form.
        /// </remarks>
        [XmlParserFactoryMethod("UdrActiveItem", XmlHelpers.UriVI)]
        public static UdrActiveItem Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructed with the parameterless constructor, then initialized by Init from the
            // parser's create info before it is returned.
            UdrActiveItem udrActiveItem = new UdrActiveItem();
            udrActiveItem.Init(elementCreateInfo);
            return udrActiveItem;
        }

        /// <summary>
        /// Get the name to show in the runtime UI
        /// </summary>
        public PropertyFilterSubItemKindName GetName()
        {
            String label = (string)this.GetLocalizedValue(UdrLocalizedContent.LongNamePropertySymbol, UnwiredName);
            String value = (string)this.GetLocalizedValue(UnwiredNamePropertySymbol, WiredName);

            // Only the value falls back to UdrIdentifier when it is null or empty; the label is
            // passed on as returned, even if it is null or empty.
            if (string.IsNullOrEmpty(value))
            {
                // if the value is empty, fall back to the identifier
                value = UdrIdentifier;
            }

            // The value is passed first and the label second.
            return new PropertyFilterSubItemKindName(value, label);
        }

        /// <summary>
        /// Is the type of this active item valid
        /// </summary>
        /// <returns></returns>
        public bool IsTypeValid()
        {
            // DataType comes from the base class; the item is valid only when it is a string, a
            // tag or a tag refnum, and every other type gives false.
            ValriTor dataType = DataType;
            return dataType.IsString() ||
                   dataType.IsTag() ||
                   dataType.IsTagRefnum();
        }
    }

}
