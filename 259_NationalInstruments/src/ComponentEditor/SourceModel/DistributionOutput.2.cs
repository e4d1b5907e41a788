using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Persistence.Raw;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents a single distribution output.
    /// </summary>
    public sealed class DistributionOutput : Content
    {
        #region SchemaUri

        /// <summary>
        /// The current schema namespace for the DistributionOutput element.
        /// </summary>
        public const string SchemaUri = "http://www.ni.com/GComponent.xsd";
        #endregion

        #region ElementName

        /// <summary>
        /// Used together with SchemaUri both as the serialized element name and as the parser
        /// factory key, so changing either one stops existing files from loading as
        /// DistributionOutput.
        /// </summary>
        private const string ElementName = "DistributionOutput";
        #endregion

        #region Private Data
        /// <summary>
        /// Set only when the element is created outside of parsing. Otherwise the owner lookup in
        /// DistributionDefinition supplies the value.
        /// </summary>
        private DistributionDefinition _distributionDefinition;
        /// <summary>
        /// Lazily filled cache. It is null until first read and stays null while no composition
        /// host is available.
        /// </summary>
        private IEnumerable<XName> _availableAttachedProperties;
        #endregion

        #region DistributionDefinition

        /// <summary>
        /// Gets the distribution definition that owns this distribution output.
        /// </summary>
        public DistributionDefinition DistributionDefinition => _distributionDefinition ?? Owner as DistributionDefinition;
        #endregion
        #region AvailableAttachedProperties
        /// <summary>
        /// All available attached properties for the current distribution output type. This does not include properties that are already set on this element.
        /// </summary>
        private IEnumerable<XName> AvailableAttachedProperties
        {
            get
            {
                // A null cache gets recomputed on every read. That covers both the
                // not-yet-computed state and the no-host state.
                if (_availableAttachedProperties == null)
                {
                    _availableAttachedProperties = GetAvailableProperties(Host, OutputTypeIdentifier);
                }

                return _availableAttachedProperties;
            }
            set
            {
                // The change is enlisted as a non-persisted element change. An undo therefore
                // restores the cache so it matches the restored output type, and nothing is
                // written to the file.
                var oldValue = _availableAttachedProperties;
                // Sequences are compared by content, so recomputing an identical set does not add
                // an undo entry.
                if (!EnumerableHelper.NullSafeSequenceEqual(oldValue, value))
                {
                    _availableAttachedProperties = value;
                    TransactionRecruiter.EnlistNonPersistedElementChange(
                        this,
                        nameof(AvailableAttachedProperties),
                        oldValue,
                        value,
                        (v, _) => _availableAttachedProperties = v,
                        TransactionHints.None);
                }
            }
        }
        #endregion
        #region Distribution Output Type

        /// <summary>
        /// Identifies the behavior that installing this distribution item should have.
        /// </summary>
        public string OutputTypeIdentifier
        {
            get => _outputTypeIdentifier;
            private set
            {
                var oldValue = _outputTypeIdentifier;
                // Reassigning the current identifier does nothing: no uninitialize/initialize
                // cycle and no transaction entry.
                if (oldValue != value)
                {
                    // This already stores the new value and runs the type switch. As a result,
                    // _outputTypeIdentifier below is the new value when it is enlisted.
                    UpdateOutputType(Host, oldValue, value);
                    // The undo callback only restores the field. It does not call
                    // Uninitialize/Initialize on the output types again.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        OutputTypeIdentifierPropertyName,
                        oldValue,
                        _outputTypeIdentifier,
                        (v, _) => _outputTypeIdentifier = v,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// XML property name for the cached display name.
        /// </summary>
        public const string CachedDisplayNamePropertyName = "CachedDisplayName";

        /// <summary>
        /// The cached display name.
        /// </summary>
        public string CachedDisplayName
        {
            get => _cachedDisplayName;

            private set
            {
                var oldValue = _cachedDisplayName;
                // Only a real change is enlisted, so restoring the same name during a type switch
                // leaves undo history alone.
                if (oldValue != value)
                {
                    _cachedDisplayName = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        CachedDisplayNamePropertyName,
                        oldValue,
                        _cachedDisplayName,
                        (v, _) => _cachedDisplayName = v,
                        TransactionHints.None);
                }
            }
        }

        /// <summary>
        /// Sets the distribution output type for this distribution.
        /// </summary>
        /// <remarks>Available distribution identifiers can be retrieved from the design time composition catalog, such as <see cref="IDistributionOutputTypeInfo.OutputTypeIdentifier"/>.</remarks>
        /// <param name="distributionOutputTypeIdentifier">The identifier of the distribution output type to use for this distribution output.</param>
        public void SetOutputType(string distributionOutputTypeIdentifier) => OutputTypeIdentifier = distributionOutputTypeIdentifier;

        /// <summary>
        /// The default output type identifier.
        /// </summary>
        internal const string OutputTypeIdentifierDefaultValue = "DistributionOutputType:NiPackageInstaller";

        /// <summary>
        /// XML property name for the output type.
        /// </summary>
        public const string OutputTypeIdentifierPropertyName = "OutputTypeIdentifier";

        /// <summary>
        /// Read access to PropertySymbol
        /// </summary>
        /// <remarks>
        /// WARNING:
        /// During Monitored Load (for error flagging) the PropertySymbol.DefaultValue will be returned.
        /// </remarks>
        public static readonly PropertySymbol OutputTypePropertySymbol = ExposeStaticProperty<DistributionOutput>(OutputTypeIdentifierPropertyName, obj => obj.OutputTypeIdentifier, (obj, value) => { obj.OutputTypeIdentifier = (string)value; }, PropertySerializers.StringSerializer, OutputTypeIdentifierDefaultValue);

        /// <summary>
        /// An empty default lets an element that never resolved a display name serialize without a
        /// value.
        /// </summary>
        private static readonly string CachedDisplayNameDefaultValue = string.Empty;

        /// <summary>
        /// Read access to PropertySymbol
        /// </summary>
        public static readonly PropertySymbol CachedDisplayNamePropertySymbol = ExposeStaticProperty<DistributionOutput>(CachedDisplayNamePropertyName, e => e.CachedDisplayName, (e, s) => e.CachedDisplayName = (string) s, PropertySerializers.StringSerializer, CachedDisplayNameDefaultValue);

        #endregion

        #region Distribution Level overrides

        /// <summary>
        /// Gets the non-localized name of the element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, SchemaUri);

        /// <summary>
        /// The distribution output cannot be deleted.
        /// </summary>
        public override bool CanDelete => false;
        #endregion

        #region OutputType

        /// <summary>
        /// Gets the <see cref="IDistributionOutputType"/> for this distribution output.
        /// </summary>
        public IDistributionOutputType OutputType => DistributionOutputTypeHelpers.GetOutputType(Host, OutputTypeIdentifier);
        #endregion

        #region OutputTypeInfo

        /// <summary>
        /// Gets the <see cref="IDistributionOutputTypeInfo"/> for this distribution output.
        /// </summary>
        public IDistributionOutputTypeInfo OutputTypeInfo => DistributionOutputTypeHelpers.GetOutputTypeInfo(Host, OutputTypeIdentifier);
        #endregion

        #region Create Parsed Entity Methods

        /// <summary>
        /// This method is called by the parser to create a new DistributionOutput instance from the XML.
        /// </summary>
        /// <param name="elementCreateInfo">Info provided by the parser.</param>
        /// <returns>Returns a new instance of DistributionOutput.</returns>
        [XmlParserFactoryMethod(ElementName, SchemaUri)]
        public static DistributionOutput CreateDistributionOutput(IElementCreateInfo elementCreateInfo)
        {
            // Parser entry point: Init sees ForParse here, so the output-type initialization in
            // Init is skipped.
            var distributionOutput = new DistributionOutput();
            distributionOutput.Init(elementCreateInfo);
            return distributionOutput;
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Must stay equal to OutputTypeIdentifierDefaultValue, because the property symbol reports
        /// that constant as the default.
        /// </summary>
        private string _outputTypeIdentifier = "DistributionOutputType:NiPackageInstaller";
        private string _cachedDisplayName;

        /// <summary>
        /// Order matters. The field is stored first so later lookups see the new type. The old type
        /// is uninitialized before the new one initializes, and attached properties are recomputed
        /// before Initialize can set any of them.
        /// </summary>
        private void UpdateOutputType(ICompositionHost host, string oldOutputTypeIdentifier, string newOutputTypeIdentifier)
        {
            _outputTypeIdentifier = newOutputTypeIdentifier;

            var oldOutputType = DistributionOutputTypeHelpers.GetOutputType(host, oldOutputTypeIdentifier);
            // The old type is null on first initialization, and also when the identifier is not
            // registered in the catalog. Both cases are skipped.
            oldOutputType?.Uninitialize(this);

            AvailableAttachedProperties = GetAvailableProperties(host, newOutputTypeIdentifier);

            var newOutputType = DistributionOutputTypeHelpers.GetOutputType(host, newOutputTypeIdentifier);
            newOutputType?.Initialize(this);

            // Without a host, or with an unregistered type, the last cached name is kept. That way
            // the UI can still show a name for a type it cannot load.
            var displayName = DistributionOutputTypeHelpers.GetOutputTypeDisplayName(host, newOutputTypeIdentifier);
            if (host != null && (!string.IsNullOrEmpty(displayName)))
            {
                CachedDisplayName = displayName;
            }
        }

        #endregion

        #region Attached Properties
        /// <summary>
        /// Gets the value of the specified attached property symbol.
        /// </summary>
        /// <typeparam name="T">The type of the value of the specified attached property.</typeparam>
        /// <param name="propertySymbol">The attached property symbol for which to get the value.</param>
        /// <returns>The value of the specified attached property.</returns>
        public T GetAttachedPropertyValue<T>(PropertySymbol propertySymbol)
        {
            // This check only throws when global sanity checks are enabled. Otherwise any symbol
            // passes through.
            VerifyDistributionOutput(propertySymbol);

            return (T)this.GetPropertyValue(propertySymbol);
        }

        /// <summary>
        /// Sets the value of the specified attached property symbol.
        /// </summary>
        /// <typeparam name="T">The type of the value of the specified attached property.</typeparam>
        /// <param name="propertySymbol">The attached property symbol for which to set the value.</param>
        /// <param name="newValue">The new value of the attached property.</param>
        public void SetAttachedPropertyValue<T>(PropertySymbol propertySymbol, T newValue)
        {
            VerifyDistributionOutput(propertySymbol);

            this.SetPropertyValue(propertySymbol, newValue);
        }

        /// <summary>
        /// Determines whether the current <see cref="DistributionOutput"/> is allowed to have the value of the specified attached property symbol assigned.
        /// </summary>
        /// <param name="propertySymbol">The attached property symbol to check.</param>
        /// <returns>A boolean-valued expression indicating whether the specified attached property symbol is allowed to be assigned.</returns>
        public bool IsAttachedPropertyAllowed(PropertySymbol propertySymbol)
        {
            // Reading the property may trigger the lazy catalog scan.
            var availableProperties = AvailableAttachedProperties;
            if (availableProperties == null)
            {
                // Without a host nothing is allowed, because the allowed set cannot be determined.
                return false;
            }

            return availableProperties.Contains(propertySymbol.FullyQualifiedName);
        }

        #region Private methods

        private void VerifyDistributionOutput(PropertySymbol propertySymbol)
        {
            // With sanity checks off this is always valid, so disallowed properties are only
            // caught in checked runs.
            var isValid = !GlobalTestingState.AllSanityChecksEnabled || IsAttachedPropertyAllowed(propertySymbol);
            Verifier.Verify(
                this,
                isValid,
                ExceptionGenerator.ArgumentMessage,
                nameof(propertySymbol),
                $"IDistributionOutputType: {OutputTypeIdentifier} does not support property: {propertySymbol.FullyQualifiedName}"
                );
        }
        #endregion
        #endregion
        #region Private methods
        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization has to run first, because Host is needed below.
            base.Init(info);

            // Only perform these extra steps if the element is not being parsed.
            if (!info.ForParse)
            {
                // When parsing, the owner is taken from Owner later, after the element has been
                // attached.
                _distributionDefinition = info.NewOwner as DistributionDefinition;
                // Passing null as the old identifier skips Uninitialize and runs Initialize for
                // the current, possibly default, type.
                UpdateOutputType(((IParsableCreateInfo)info).Host, null, OutputTypeIdentifier);
            }
        }

        /// <summary>
        /// Returns null when there is no host, which callers treat as "nothing allowed". With a
        /// host it returns a possibly empty set.
        /// </summary>
        private static IEnumerable<XName> GetAvailableProperties(ICompositionHost host, string distributionOutputTypeIdentifier)
        {
            IEnumerable<XName> availableAttachedProperties = null;
            if (host != null)
            {
                var attachedProperties = new HashSet<XName>();
                // Matches exports whose binding keywords include this output type identifier. One
                // export can serve several identifiers.
                foreach (var properties in host.GetExports<object, ExposeExportedPropertySymbolMetadata>(ExposeExportedPropertySymbolsHelpers.ExportContract)
                    .Where(x => x.Metadata.BindingKeywords.IsSupersetOf(EnumerableHelper.ToEnumerable(distributionOutputTypeIdentifier))))
                {
                    // Only public static PropertySymbol fields flagged RequiresEnlisting count.
                    // That is exactly what ExposeEnlistedDistributionOutputProperty produces.
                    var propertiesForComponent = ReflectionHelpers.GetStaticFields<PropertySymbol>(Type.GetType(properties.Metadata.AssemblyQualifiedTypeName), BindingFlags.Public)
                        .Where(p => p.GetAttributes(typeof(DistributionOutput)).HasFlag(PropertySymbolAttributes.RequiresEnlisting));
                    // The HashSet drops names that are exported by more than one type.
                    attachedProperties.AddRange(propertiesForComponent.Select(p => p.FullyQualifiedName));
                }
                availableAttachedProperties = attachedProperties;
            }
            return availableAttachedProperties;
        }
        #endregion
    }
}
