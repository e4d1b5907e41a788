using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Base class for exporting catalog display information types.
    /// </summary>
    public abstract class ExportDisplayInfoBaseAttribute : ExportAttribute
    {
        /// <summary>
        /// Set once every lazily computed value has been resolved, so resource lookups and their
        /// error messages run only once.
        /// </summary>
        private bool _initialized;
        private string _fullyQualifiedParentName;
        private string _displayName;
        private string _shortName;
        private string _tooltip; 
        private string[] _synonyms;
        private string _errorMessage;
        private readonly Type _displayInfoType;
        /// <summary>
        /// Shared empty array, so Synonyms never returns null when no synonym keys are given.
        /// </summary>
        private static readonly string[] _noSynonyms = new string[0];

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDisplayInfoBaseAttribute"/> class.
        /// </summary>
        [System.Obsolete("2016-06-29: If you have CatalogItems available, use [ExportDisplayInfoBase(typeof(MyDisplayInfoType), typeof(MyCatalogItem)] instead.")]
        protected ExportDisplayInfoBaseAttribute(Type displayInfoType, string catalogItemLocalName, string namespaceName)
            : base(typeof(ICatalogItemDisplayInfo))
        {
            _displayInfoType = displayInfoType;
            // XName.ToString gives the expanded "{namespace}localName" form, which matches
            // ExpandedItemName on catalog items.
            FullyQualifiedCatalogItemName = XName.Get(catalogItemLocalName, namespaceName).ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDisplayInfoBaseAttribute"/> class.
        /// </summary>
        protected ExportDisplayInfoBaseAttribute(Type displayInfoType, Type catalogItemType)
            : base(typeof(ICatalogItemDisplayInfo))
        {
            _displayInfoType = displayInfoType;

            // The catalog name comes from the item type's ExportItemToCatalog attribute. Without
            // that attribute, FullyQualifiedCatalogItemName stays null and only an error is
            // recorded.
            var attribute = catalogItemType.GetCustomAttribute<ExportItemToCatalogAttribute>();
            
            if (attribute == null)
            {
                var message = FormatBadCatalogItemErrorMessage(catalogItemType);
                AppendErrorMessage(message);
                return;
            }

            FullyQualifiedCatalogItemName = attribute.ExpandedItemName;
        }

        
        private string FormatBadCatalogItemErrorMessage(Type catalogItemType)
        {
            return String.Format(CultureInfo.InvariantCulture, "The type {0} does not have an ExportItemToCatalog Attribute", catalogItemType.FullName);
        }

        /// <summary>
        /// Gets any error messages that may have occurred during loading 
        /// of the display info.
        /// </summary>
        public string ErrorMessage
        {
            // Reading ErrorMessage forces the lazy lookups to run, so resource-key errors are
            // included along with constructor errors.
            get { InitializeIfNecessary(); return _errorMessage; }
        }

        /// <summary>
        /// Appends the specified error message to the ErrorMessage property.
        /// Typically used when decorating the attribute with additional
        /// MEF metadata attributes to provide information about
        /// any errors in the metadata decoration.
        /// </summary>
        protected void AppendErrorMessage(string errorMessage)
        {
            // Messages pile up with a blank line between them, e.g. "A" then "B" becomes "A\n\nB";
            // earlier messages are never replaced.
            if (string.IsNullOrEmpty(_errorMessage))
            {
                _errorMessage = errorMessage;
            }
            else
            {
                _errorMessage = _errorMessage + "\n\n" + errorMessage;
            }
        }

        /// <summary>
        /// Gets the localizable display name.
        /// </summary>
        public string DisplayName
        {
            get { InitializeIfNecessary(); return _displayName; }
        }
        
        /// <summary>
        /// Gets the localizable shortened name.
        /// </summary>
        public string ShortName
        {
            get { InitializeIfNecessary(); return _shortName; }
        }
        
        /// <summary>
        /// Gets the localizable synonyms for this catalog item.
        /// </summary>
        public IEnumerable<string> Synonyms
        {
            get { InitializeIfNecessary(); return _synonyms ?? _noSynonyms; }
        }

        /// <summary>
        /// Gets the localizable tooltip.
        /// </summary>
        public string Tooltip
        {
            get { InitializeIfNecessary(); return _tooltip; }
        }

        /// <summary>
        /// Gets the fully qualified name of the display info's parent.
        /// </summary>
        public string FullyQualifiedParentName
        {
            get { InitializeIfNecessary(); return _fullyQualifiedParentName; }
        }

        /// <summary>
        /// Order matters: the display name must be resolved before the tooltip and short name,
        /// because both fall back to it. Because the flag is set last, an exception in a setter
        /// causes the whole lookup to run again on the next access.
        /// </summary>
        private void InitializeIfNecessary()
        {
            if (_initialized) { return; }
            SetDisplayName();
            SetTooltip();
            SetShortName();
            SetSynonyms();
            SetFullyQualifiedParentName();
            _initialized = true;
        }

        /// <summary>
        /// Gets or sets the resource key for the DisplayName resource string.
        /// If this key is missing from the recource file, the attribute's type
        /// name is prepended to the key and is used as a fallback in case the key alone cannot be found.
        /// </summary>
        public string DisplayNameResourceKey
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the resource key for the Tooltip resource string. 
        /// If no key is specified, this defaults to "Tooltip".
        /// If no key is specified and the resource cannot be found, the Display
        /// Name is used.
        /// If a key is specified and the resource cannot be found, the
        /// attribute's type name is prepended to the key and is used as a fallback.
        /// </summary>
        public string TooltipResourceKey
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the resource key for the ShortName resource string. 
        /// If no key is specified, this defaults to "ShortName".
        /// If no key is specified and the resource cannot be found, the
        /// Display Name is used.
        /// If a key is specified and the resource cannot be found, the
        /// attribute's type name is prepended to the key and is used as a fallback.
        /// </summary>
        public string ShortNameResourceKey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the resource keys for the synonym resource strings.
        /// </summary>
        public string[] SynonymResourceKeys
        {
            get;
            set;
        }

        private void SetDisplayName()
        {
            var key = DisplayNameResourceKey ?? "DisplayName";
            _displayName = LocalizationHelpers.GetLocalizedString(_displayInfoType, key);

            // A missing display name is an error only when the derived attribute requires one;
            // otherwise it is left null or empty.
            if (!string.IsNullOrEmpty(_displayName) || !DisplayNameIsRequired) { return; }
            AppendErrorMessage(string.Format(CultureInfo.InvariantCulture, "Expected a resource in LocalizedStrings.resx named {1} or {0}_{1} to specify the display name for display info declaration {2}.", _displayInfoType.Name, key, _displayInfoType));
        }

        /// <summary> Gets whether the DisplayName resource must be specified. This property can be overridden by derived attribute types. </summary>
        protected virtual bool DisplayNameIsRequired
        {
            get { return true; }
        }

        private void SetTooltip()
        {
            var key = TooltipResourceKey ?? "Tooltip";
            _tooltip = LocalizationHelpers.GetLocalizedString(_displayInfoType, key);
            // Only an explicitly given key that resolves to nothing is an error. With the default
            // key, the tooltip silently falls back to the display name.
            if (!string.IsNullOrEmpty(_tooltip)) { return; }
            if (string.IsNullOrEmpty(TooltipResourceKey))
            {
                _tooltip = _displayName;
                return;
            }
            AppendErrorMessage(string.Format(CultureInfo.InvariantCulture, "The resource key {0} was not found for display info declaration {1}.", TooltipResourceKey, _displayInfoType));
        }

        private void SetShortName()
        {
            var key = ShortNameResourceKey ?? "ShortName";
            _shortName = LocalizationHelpers.GetLocalizedString(_displayInfoType, key);
            // Same rule as the tooltip: a missing resource under the default key falls back to the
            // display name, while a missing explicit key is reported.
            if (!string.IsNullOrEmpty(_shortName)) { return; }
            if (string.IsNullOrEmpty(ShortNameResourceKey))
            {
                _shortName = _displayName;
                return;
            }
            AppendErrorMessage(string.Format(CultureInfo.InvariantCulture, "The resource key {0} was not found for display info declaration {1}.", ShortNameResourceKey, _displayInfoType));
        }

        private void SetSynonyms()
        {
            // With no keys set, _synonyms stays null and the getter returns the shared empty
            // array.
            if (SynonymResourceKeys == null) { return; }
            // Keys that resolve to nothing still take a slot in the array as null or empty
            // entries, and each one adds an error.
            _synonyms = (from resourceKey in SynonymResourceKeys
                         select GetSynonymFromResourceKey(resourceKey)).ToArray();
        }

        private string GetSynonymFromResourceKey(string resourceKey)
        {
            var name = LocalizationHelpers.GetLocalizedString(_displayInfoType, resourceKey);
            if (string.IsNullOrEmpty(name))
            {
                AppendErrorMessage(string.Format(CultureInfo.InvariantCulture, "The resource key {0} was not found for display info declaration {1}.", resourceKey, _displayInfoType));
            }
            return name;
        }

        private void SetFullyQualifiedParentName()
        {
            // The parent category comes from the generic argument of a DisplayInfoExport<> base
            // class. Any other base class, or a generic category type without
            // ExportPaletteCategory, leaves the parent name null and records an error.
            if (_displayInfoType.BaseType.IsGenericType &&
                _displayInfoType.BaseType.GetGenericTypeDefinition() == typeof(DisplayInfoExport<>))
            {
                var typeInfoType = _displayInfoType.BaseType.GetGenericArguments().First();
                var attribute = typeInfoType.GetCustomAttribute<ExportPaletteCategoryAttribute>();

                if (attribute == null)
                {
                    AppendErrorMessage(string.Format(CultureInfo.InvariantCulture, "Display info declaration {0} has a parent category that is not exported ({1}).", _displayInfoType, typeInfoType));
                    return;
                }

                _fullyQualifiedParentName = attribute.ExpandedItemName;
            }
            else
            {
                AppendErrorMessage(string.Format(CultureInfo.InvariantCulture, "Invalid base class on display info declaration {0}. It should inherit from DisplayInfoExport.", _displayInfoType));
            }
        }

        /// <summary>
        /// Gets a value indicating the fully expanded item name.
        /// </summary>
        public string FullyQualifiedCatalogItemName { get; private set; }

        /// <summary>
        /// Gets or sets the icon view icon path.
        /// </summary>
        public string IconViewIconPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the large icon path.
        /// </summary>
        public string LargeIconPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the palette icon path.
        /// </summary>
        public string PaletteIconPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the parts view icon path.
        /// </summary>
        public string PartsViewIconPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the small icon path.
        /// </summary>
        public string SmallIconPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the identifier (a GUID string) of the example shown for the catalog item.
        /// </summary>
        public string ExampleIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the weight.
        /// </summary>
        public double Weight
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the model definition type local name.
        /// </summary>
        public string ModelDefinitionTypeLocalName
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the model definition type namespace.
        /// </summary>
        public string ModelDefinitionTypeNamespace
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets or sets the context help domain.
        /// </summary>
        /// <value>The context help domain.</value>
        public string ContextHelpDomain
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the context help identifier.
        /// </summary>
        /// <value>The context help identifier.</value>
        public string ContextHelpId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the context help moc.
        /// </summary>
        /// <value>The context help moc.</value>
        public string ContextHelpMoc
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the context help differentiator.
        /// </summary>
        /// <value>The context help differentiator.</value>
        public string ContextHelpDifferentiator
        {
            get;
            set;
        }
    }
}
