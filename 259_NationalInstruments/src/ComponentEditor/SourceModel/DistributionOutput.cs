using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents an options configuration for a distribution.
    /// </summary>
    public sealed class DistributionOutput : Content
    {
        /// <summary>
        /// Identifies the schema for <see cref="DistributionOutput"/> that verifies its contents when
        /// loaded from disk.
        /// </summary>
        public const string SchemaUri = ComponentNamespaceSchema.ParsableNamespaceName;

        const string ElementName = "DistributionOutput";

        // Defaults to distribution definition's owner. Set on creation when not parsing. Assumes the
        // owner is the definition.
        DistributionDefinition _distributionDefinition;

        // This is a list of the attached properties that are available based on the
        // current DistributionOutput type. This list should be updated whenever a new
        // distribution output type is selected.
        IEnumerable<XName> _availableAttachedProperties;

        /// <summary>
        /// Property symbol corresponding to <see cref="OutputTypeIdentifier" />.
        /// </summary>
        public static readonly PropertySymbol OutputTypePropertySymbol =
            ExposeStaticProperty<DistributionOutput>(
                "OutputTypeIdentifier",
                obj => obj.OutputTypeIdentifier,
                (obj, value) => obj.OutputTypeIdentifier = (string)value,
                PropertySerializers.StringSerializer,
                defaultValue: OutputTypeIdentifierDefaultValue);

        /// <summary>
        /// Name of the <see cref="OutputTypeIdentifier" /> property.
        /// </summary>
        public const string OutputTypeIdentifierPropertyName = "OutputTypeIdentifier";

        internal const string OutputTypeIdentifierDefaultValue = "DistributionOutputType:NiPackageInstaller";

        /// <summary>
        /// A new instance starts with the package installer type. That type is initialized only
        /// through UpdateOutputType, which Init calls when the element is not being parsed.
        /// </summary>
        string _outputTypeIdentifier = OutputTypeIdentifierDefaultValue;

        static readonly string CachedDisplayNameDefaultValue = string.Empty;

        string _cachedDisplayName;

        /// <summary>
        /// Name of the <see cref="CachedDisplayName" /> property.
        /// </summary>
        public const string CachedDisplayNamePropertyName = "CachedDisplayName";

        /// <summary>
        /// Property symbol corresponding to <see cref="CachedDisplayName" />.
        /// </summary>
        public static readonly PropertySymbol CachedDisplayNamePropertySymbol =
            ExposeStaticProperty<DistributionOutput>(
                "CachedDisplayName",
                obj => obj.CachedDisplayName,
                (obj, value) => obj.CachedDisplayName = (string) value,
                PropertySerializers.StringSerializer,
                defaultValue: CachedDisplayNameDefaultValue);

        /// <summary>
        /// Gets the <see cref="DistributionDefinition" /> to which this <see cref="DistributionOutput" /> belongs.
        /// </summary>
        public DistributionDefinition DistributionDefinition => _distributionDefinition ?? Owner as DistributionDefinition;

        // IEnumerable<XName>.
        IEnumerable<XName> AvailableAttachedProperties
        {
            get
            {
                // The list is computed lazily on first read. Without a host it stays null, so it
                // is computed again on later reads.
                if (_availableAttachedProperties == null)
                {
                    _availableAttachedProperties = GetAvailableProperties(Host, OutputTypeIdentifier);
                }
                return _availableAttachedProperties;
            }
            set
            {
                var oldAvailableAttachedProperties = _availableAttachedProperties;
                // Assigning an equal sequence records nothing. A change is enlisted as
                // non-persisted, so undo restores the previous list without marking it as saved
                // content.
                if (!oldAvailableAttachedProperties.NullSafeSequenceEqual(value))
                {
                    _availableAttachedProperties = value;
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(AvailableAttachedProperties), oldAvailableAttachedProperties, value,
                        delegate(IEnumerable<XName> v, TransactionItemCallbackReason _) { _availableAttachedProperties = v; });
                }
            }
        }

        /// <summary>
        /// Gets or sets the distribution output type identifier for this <see cref="DistributionOutput" />.
        /// </summary>
        /// <value>The distribution output type identifier for this <see cref="DistributionOutput" />.</value>
        /// <remarks>The value of this property is used to lookup the <see cref="IDistributionOutputTypeInfo" />,
        /// <see cref="IDistributionOutputType" />, and property metadata exposed by extenders.</remarks>
        public string OutputTypeIdentifier
        {
            get
            {
                return _outputTypeIdentifier;
            }
            private set
            {
                var oldOutputTypeIdentifier = _outputTypeIdentifier;
                if (oldOutputTypeIdentifier != value)
                {
                    // UpdateOutputType stores the new identifier itself and runs the old type's
                    // uninitialize and the new type's initialize. The transaction item enlisted
                    // afterwards records the old and new values, and its undo/redo callback sets
                    // only the field.
                    UpdateOutputType(Host, oldOutputTypeIdentifier, value);

                    TransactionRecruiter.EnlistPropertyItem(this, OutputTypeIdentifierPropertyName, oldOutputTypeIdentifier,
                    _outputTypeIdentifier, delegate(string v, TransactionItemCallbackReason _)
                    { _outputTypeIdentifier = v; }, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the cached <see cref="IDistributionOutputTypeInfo.DisplayName" /> for this <see cref="DistributionOutput" />.
        /// </summary>
        /// <value>The caching display name for this <see cref="DistributionOutput" />.</value>
        public string CachedDisplayName
        {
            get
            {
                return _cachedDisplayName;
            }
            private set
            {
                var oldCachedDisplayName = _cachedDisplayName;
                // A change is enlisted only when the value differs. Undo and redo restore just the
                // field.
                if (oldCachedDisplayName != value)
                {
                    _cachedDisplayName = value;

                    TransactionRecruiter.EnlistPropertyItem(this, CachedDisplayNamePropertyName, oldCachedDisplayName,
                        _cachedDisplayName, delegate (string b, TransactionItemCallbackReason _)
                        { _cachedDisplayName = b; });
                }
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, SchemaUri);

        /// <inheritdoc />
        public override bool CanDelete => false;

        /// <summary>
        /// Gets the output type for this <see cref="DistributionOutput" />.
        /// </summary>
        public IDistributionOutputType OutputType => DistributionOutputTypeHelpers.GetOutputType(Host, OutputTypeIdentifier);

        /// <summary>
        /// Gets the output type info for this <see cref="DistributionOutput" />.
        /// </summary>
        public IDistributionOutputTypeInfo OutputTypeInfo => DistributionOutputTypeHelpers.GetOutputTypeInfo(Host, OutputTypeIdentifier);

        /// <summary>
        /// Instantiates a new DistributionOutput instance.
        /// </summary>
        public DistributionOutput()
        { }

        [XmlParserFactoryMethod(ElementName, SchemaUri)]
        public static DistributionOutput CreateDistributionOutput(IElementCreateInfo elementCreateInfo)
        {
            var element = new DistributionOutput();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Sets the output type for this <see cref="DistributionOutput" />.
        /// </summary>
        /// <param name="distributionOutputTypeIdentifier">The distribution type's unique identifier, as found in the type's
        /// <see cref="DistributionOutputTypeAttribute" />.</param>
        public void SetOutputType(string distributionOutputTypeIdentifier)
        {
            OutputTypeIdentifier = distributionOutputTypeIdentifier;
        }

        /// <summary>
        /// The order matters. The new identifier is stored first, so both Uninitialize and
        /// Initialize see it. The property list is recomputed before Initialize, so the new type
        /// can already use its own attached properties. A type that cannot be resolved is skipped.
        /// </summary>
        void UpdateOutputType(ICompositionHost host, string oldOutputTypeIdentifier, string newOutputTypeIdentifier)
        {
            // Tell the service to un-init the definition
            _outputTypeIdentifier = newOutputTypeIdentifier;
            DistributionOutputTypeHelpers.GetOutputType(host, oldOutputTypeIdentifier)?.Uninitialize(this);

            AvailableAttachedProperties = GetAvailableProperties(host, newOutputTypeIdentifier);

            // Tell the service to init the definition
            DistributionOutputTypeHelpers.GetOutputType(host, newOutputTypeIdentifier)?.Initialize(this);

            // The display name is cached only with a host and a non-empty name. Otherwise the last
            // cached name is kept.
            var outputTypeDisplayName = DistributionOutputTypeHelpers.GetOutputTypeDisplayName(host, newOutputTypeIdentifier);
            if (host != null && !string.IsNullOrEmpty(outputTypeDisplayName))
            {
                CachedDisplayName = outputTypeDisplayName;
            }
        }

        /// <summary>
        /// Gets the value of an attached property supported by the current output type.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="propertySymbol">The property to read.</param>
        /// <returns>The value of the property.</returns>
        public T GetAttachedPropertyValue<T>(PropertySymbol propertySymbol)
        {
            // The property is checked against the current output type only when all sanity checks
            // are enabled. A value of another type than T makes the cast throw.
            VerifyDistributionOutput(propertySymbol);
            return (T)this.GetPropertyValue(propertySymbol);
        }

        /// <summary>
        /// Sets the value of an attached property supported by the current output type.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="propertySymbol">The property to set.</param>
        /// <param name="newValue">The new value.</param>
        public void SetAttachedPropertyValue<T>(PropertySymbol propertySymbol, T newValue)
        {
            VerifyDistributionOutput(propertySymbol);
            this.SetPropertyValue(propertySymbol, newValue);
        }

        /// <summary>
        /// Gets a value indicating whether the given attached property is available for the current output type.
        /// </summary>
        /// <param name="propertySymbol">The property to check.</param>
        /// <returns><see langword="true"/> if the property is available; otherwise, <see langword="false"/>.</returns>
        public bool IsAttachedPropertyAllowed(PropertySymbol propertySymbol)
        {
            var availableProperties = AvailableAttachedProperties;
            // Without a host the list is null, and then no attached property counts as allowed.
            if (availableProperties == null)
                return false;
            return availableProperties.Contains(propertySymbol.FullyQualifiedName);
        }

        private void VerifyDistributionOutput(PropertySymbol propertySymbol)
        {
            // If static sanity checks are enabled, verify that the property is actually supported
            bool shouldValidate = GlobalTestingState.AllSanityChecksEnabled ? IsAttachedPropertyAllowed(propertySymbol) : true;
            // When sanity checks are off, shouldValidate is true and this always passes.
            Verifier.Verify(this, shouldValidate, ExceptionGenerator.ArgumentMessage, "propertySymbol",
                string.Format("IDistributionOutputType: {0} does not support property: {1}", OutputTypeIdentifier, propertySymbol.FullyQualifiedName));
        }

        /// <inheritdoc/>
        protected override void Init( IElementCreateInfo info )
        {
            base.Init( info );
            if (info.ForParse)
            {
                // A source model feature set is assumed to be present. The component schema is
                // located to learn which version wrote the file.
                var componentSchema = info.QueryService<SourceModelFeatureSet>().FirstOrDefault().Components
                    .OfType<IParsableNamespaceSchema>()
                    .FirstOrDefault(n => n.FeatureSetName == ComponentNamespaceSchema.ComponentFeatureSetName &&
                        n.NamespaceName == SchemaUri);

                Debug.Assert(componentSchema != null);

                // Files whose schema version is at or below 6.3.0d2171 may lack the strict-version
                // flag. Where it is not set, it is derived as the opposite of
                // include-dependencies: including dependencies gives false, excluding them gives
                // true. This runs post-parse, so the file's values are already applied.
                if (componentSchema.AssemblyFileVersion <= VersionExtensions.Parse("6.3.0d2171"))
                {
                    info.FixupRegistrar.RegisterPostParseFixup(this, (e, es) =>
                    {
                        if (!e.IsPropertySet(VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol))
                        {
                            var value = (bool)e.GetPropertyValue(VelleviaPackageInstallerDistributionOutputType.IncludeDependenciesInInstallerPropertySymbol);
                            e.SetPropertyValue(
                                VelleviaPackageInstallerDistributionOutputType.ForceStrictVersionInInstallerPropertySymbol,
                                !value);
                        }
                    });
                }

                // Distribution Document UX Improvements - all task updates like missing source file handling and detected files are evaluated at parse-complete
                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled && componentSchema.AssemblyFileVersion <= VersionExtensions.Parse("6.3.0d2172"))
                {
                    // For files at or below 6.3.0d2172, with the feature enabled, the definition
                    // is initialized again once parsing completes. This is deferred until the
                    // background load of source files finishes.
                    info.FixupRegistrar.RegisterParseCompleteFixup(this, (e, es) =>
                    {
                        var initializer = OutputType.QueryService<IDistributionDefinitionInitializer>().FirstOrDefault();
                        // There are cases where the distribution definition for the distribution output might not be available (for eg - dev time copy).
                        // In these cases, the initializer would return null and it is safe to skip these initializer updates.
                        if (initializer != null)
                        {
                            DistributionDefinition.AddSourceFileBackgroundLoadCompleteCallback(() =>
                            {
                                initializer.InitializeDefinition(DistributionDefinition, initializeLiveDescendants:false);
                            });
                        }
                    });
                }
            }
            else
            {
                // The owner is captured from the create info here. Outside parsing, the Owner
                // property is not relied on to be the definition yet.
                _distributionDefinition = info.NewOwner as DistributionDefinition;
                // If this happens during copy, for example, we need to manually trigger the initializing
                // of the new output type.
                var outputTypeInfo = info.QueryService<IDistributionOutputTypeInfo>().FirstOrDefault();
                var host = info.Host;
                // A null old type means nothing is uninitialized. A type supplied through the
                // create info, as on copy, wins over the current identifier.
                UpdateOutputType(host, null, outputTypeInfo?.OutputTypeIdentifier ?? OutputTypeIdentifier);
            }
        }

        static IEnumerable<XName> GetAvailableProperties(ICompositionHost host, string distributionOutputTypeIdentifier)
        {
            IEnumerable<XName> supportedPropertySymbols = null;
            // Without a host this returns null rather than an empty set, which
            // IsAttachedPropertyAllowed treats as nothing allowed.
            if (host != null)
            {
                var availableAttachedProperties = new HashSet<XName>();
                // Only providers whose binding keywords include this output type's identifier
                // contribute properties.
                foreach (var provider in host.GetExports<object, ExposeExportedPropertySymbolMetadata>(ExposeExportedPropertySymbolsHelpers.ExportContract)
                    .Where(x => x.Metadata.BindingKeywords.IsSupersetOf(distributionOutputTypeIdentifier.ToEnumerable())))
                {
                    // Only public static PropertySymbol fields in the user's category for
                    // DistributionOutput count (PropertySymbolAttributes has no bit left for an
                    // IsCategoryUser flag: the user's category is the one not hidden from the user).
                    // The HashSet drops names that several providers expose.
                    var propertySymbols = ReflectionHelpers
                        .GetStaticFields<PropertySymbol>(Type.GetType(provider.Metadata.AssemblyQualifiedTypeName), System.Reflection.BindingFlags.Public)
                        .Where(p => !p.GetAttributes(typeof(DistributionOutput)).HasFlag(PropertySymbolAttributes.CategoryHidden));
                    // Register all the supported static properties from the provider to add a mapping between property name and
                    // the attached static properties available.
                    availableAttachedProperties.AddRange(propertySymbols.Select(p => p.FullyQualifiedName));
                }
                supportedPropertySymbols = availableAttachedProperties;
            }
            return supportedPropertySymbols;
        }
    }
}
