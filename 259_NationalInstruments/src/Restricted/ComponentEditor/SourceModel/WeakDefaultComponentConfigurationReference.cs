/*
 * Implements a component configuration reference that points at a package-referenced component
 * only by qualified name (Target) and package name (PackageName), and resolves lazily to that
 * component's envoy and its default configuration. Both properties are recorded in transactions;
 * changing either one triggers a new resolve, and changing Target also drops the cached envoy and
 * configuration. TryResolveToComponent searches the element scope for component definition envoys
 * named Target and keeps the one whose holding definition's last name segment equals PackageName.
 * Members that expose configuration data call it first and return empty results when it fails. The
 * configuration cannot be set and comes from the referenced definition's DefaultConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Envoys = NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// A <see cref="ComponentConfigurationReference"/> of a weak reference component.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("\"WeakDefaultComponentConfigurationReference\" Target={Target,nq} Package={PackageName}")]
    internal sealed class WeakDefaultComponentConfigurationReference : ComponentConfigurationReference
    {
        /// <summary>
        /// Null until set; the PackageName getter turns null into an empty string, both for callers
        /// and for matching during resolution.
        /// </summary>
        private string _packageName;
        private QualifiedName _target;

        // Cached values
        private Envoys.Envoy _componentEnvoy;
        /// <summary>
        /// Both caches are filled by TryResolveToComponent and cleared together when Target changes
        /// or is empty; changing only PackageName leaves an envoy that is already cached in place.
        /// </summary>
        private ComponentConfiguration _componentConfiguration;

        private const string ElementName = "WeakDefaultComponentConfigurationReference";
        private const string ElementNamespace = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// The xml element name of this MOC.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, ElementNamespace);

        #region Constructors

        private WeakDefaultComponentConfigurationReference()
        {
            // Don't add logic here. Use Init().
        }

        /// <summary>
        /// The Xml parser factory method for this mechanism.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, ElementNamespace)]
        static WeakDefaultComponentConfigurationReference CreateWeakDefaultComponentConfigurationReferenceForParse(IElementCreateInfo elementCreateInfo)
        {
            WeakDefaultComponentConfigurationReference weakDefaultComponentConfigurationReference = new WeakDefaultComponentConfigurationReference();
            // Parse path: construction does nothing and all setup is left to Init.
            weakDefaultComponentConfigurationReference.Init(elementCreateInfo);
            return weakDefaultComponentConfigurationReference;
        }

        /// <summary>
        /// Create a <see cref="WeakDefaultComponentConfigurationReference"/> for a referenced component definition <paramref name="componentEnvoy"/>.
        /// </summary>
        /// <param name="componentEnvoy">Envoy the root is a referenced component in package.</param>
        /// <param name="packageName">The target package name.</param>
        /// <returns>The <see cref="WeakDefaultComponentConfigurationReference"/>.</returns>
        public static WeakDefaultComponentConfigurationReference CreateWeakDefaultComponentConfigurationReference(Envoys.Envoy componentEnvoy, string packageName = "")
        {
            // All arguments are checked before anything is built; the envoy must be rooted, must
            // be a component definition envoy and must be a package reference member, otherwise an
            // ArgumentException names the envoy.
            packageName.VerifyArgumentIsNotNullOrEmpty(nameof(packageName));
            componentEnvoy.VerifyArgumentIsNotNull(nameof(componentEnvoy));
            ValidateEnvoyIsAComponentEnvoy(componentEnvoy);
            ValidateEnvoyIsAReferencedComponentEnvoy(componentEnvoy);
            // Only the envoy's name is stored, so later access goes through name resolution; these
            // initializers run the property setters, so each one enlists a transaction item and
            // attempts a resolve.
            WeakDefaultComponentConfigurationReference weakDefaultComponentConfigurationReference = new WeakDefaultComponentConfigurationReference
            {
                Target = componentEnvoy.Name,
                PackageName = packageName,
                // Don't set Component here, in order not to test equality against package referenced definition. It would cause a cyclic dependency and eventually a deadlock.
            };
            weakDefaultComponentConfigurationReference.Init(ElementCreateInfo.ForNew);
            return weakDefaultComponentConfigurationReference;
        }

        private static void ValidateEnvoyIsAReferencedComponentEnvoy(Envoys.Envoy componentEnvoy)
        {
            if (!componentEnvoy.IsPackageReferenceMember())
            {
                throw new System.ArgumentException("Component envoy must be a referenced component: " + Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentEnvoy), nameof(componentEnvoy));
            }
        }

        private static void ValidateEnvoyIsAComponentEnvoy(Envoys.Envoy componentEnvoy)
        {
            if (!componentEnvoy.Rooted)
            {
                throw new System.ArgumentException("Component envoy must be rooted: " + Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentEnvoy), nameof(componentEnvoy));
            }
            if (!ComponentExtensions.IsComponentDefinitionEnvoy(componentEnvoy))
            {
                throw new System.ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Envoy must be a component envoy: {0}, Definition type: {1}",
                    Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(componentEnvoy),
                    componentEnvoy.OverridingModelDefinitionType),
                    nameof(componentEnvoy));
            }
        }

        /// <summary>
        /// Overload without validation, used where only a name is available, such as
        /// CreateDuplicateReference; an empty name leaves the reference unresolved.
        /// </summary>
        internal static WeakDefaultComponentConfigurationReference CreateWeakDefaultComponentConfigurationReference(QualifiedName componentEnvoyName, string packageName = "")
        {
            WeakDefaultComponentConfigurationReference weakDefaultComponentConfigurationReference = new WeakDefaultComponentConfigurationReference
            {
                Target = componentEnvoyName,
                PackageName = packageName,
                // Don't set Component here, in order not to test equality against package referenced definition. It would cause a cyclic dependency and eventually a deadlock.
            };
            weakDefaultComponentConfigurationReference.Init(ElementCreateInfo.ForNew);
            return weakDefaultComponentConfigurationReference;
        }

        #endregion

        #region DuplicateReference

        internal override ComponentConfigurationReference CreateDuplicateReference(BuildSpecificationDefinition buildSpecificationToCloneTo)
        {
            // The duplicate ignores buildSpecificationToCloneTo: it copies only Target and
            // PackageName and resolves on its own.
            return CreateWeakDefaultComponentConfigurationReference(Target, PackageName);
        }
        #endregion

        /// <summary>
        /// The xml name of package.
        /// </summary>
        public string PackageName
        {
            get { return _packageName ?? string.Empty; }
            private set
            {
                // An equal value is ignored, so no transaction item is recorded and no resolve
                // happens.
                if (value != _packageName)
                {
                    string beforePackageName = _packageName;
                    _packageName = value;
                    // The transaction callback writes the field directly, so applying a recorded
                    // value skips this setter's resolve.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(PackageName), beforePackageName, value, (name, reason) => _packageName = name, TransactionHints.Semantic);
                    TryResolveToComponent();
                }
            }
        }

        /// <summary>
        /// The target envoy name of component envoy that reference config is referencing.
        /// </summary>
        public QualifiedName Target
        {
            get { return _target; }
            private set
            {
                if (value != _target)
                {
                    QualifiedName beforeTarget = _target;
                    _target = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Target), beforeTarget, value, (name, reason) => _target = name, TransactionHints.Semantic);
                    // The previous target's envoy and configuration no longer apply, so both
                    // caches are cleared before resolving again.
                    _componentEnvoy = null;
                    _componentConfiguration = null;
                    TryResolveToComponent();
                }
            }
        }

        /// <inheritdoc/>
        public override QualifiedName ComponentName => Target;

        /// <inheritdoc/>
        public override Envoys.Envoy ComponentEnvoy
        {
            get
            {
                // Resolves lazily on first access; the result can still be null when resolution
                // fails.
                if (_componentEnvoy == null)
                {
                    TryResolveToComponent();
                }

                return _componentEnvoy;
            }
            // The envoy comes only from resolution, so any attempt to set it throws.
            protected set => throw new System.InvalidOperationException("ComponentEnvoy should never be set.");
        }

        /// <inheritdoc/>
        public override ComponentConfiguration Configuration
        {
            get
            {
                // Same lazy pattern as ComponentEnvoy; the configuration is filled only when the
                // envoy has a loaded ReferenceDefinition.
                if (_componentConfiguration == null)
                {
                    TryResolveToComponent();
                }

                return _componentConfiguration;
            }

            set => throw new System.InvalidOperationException("Configuration for WeakDefaultComponentConfigurationReference is not settable. WeakDefaultComponentConfigurationReference should only be used to reference immutable reference components' default configuration.");
        }

        /// <inheritdoc/>
        public override string ConfigurationName => TryResolveToComponent() ? Configuration.Name : string.Empty;

        /// <inheritdoc/>
        public override System.Collections.Generic.IEnumerable<Envoys.EnvoyInformation> GetTopLevelMembers()
            => TryResolveToComponent() ? Configuration.TopLevelMembers : System.Linq.Enumerable.Empty<Envoys.EnvoyInformation>();

        /// <inheritdoc/>
        public override System.Collections.Generic.IEnumerable<Envoys.EnvoyInformation> GetExportedMembers()
            => TryResolveToComponent() ? Configuration.ExportedMembers : System.Linq.Enumerable.Empty<Envoys.EnvoyInformation>();

        /// <inheritdoc/>
        public override System.Collections.Generic.IEnumerable<Envoys.EnvoyInformation> GetAlwaysIncludedMembers()
            => TryResolveToComponent() ? Configuration.AlwaysIncludedMembers : System.Linq.Enumerable.Empty<Envoys.EnvoyInformation>();

        /// <summary>
        /// Resolve the <see cref="ComponentConfigurationReference"/> to a referenced component in package.
        /// </summary>
        /// <returns>True if resolved to referenced component. False otherwise.</returns>
        private bool TryResolveToComponent()
        {
            // Takes the model read lock because it reads the scope and the referenced definition;
            // ConfigurationName and the Get...Members methods read Configuration only after this
            // returns true.
            using (AcquireModelReadLock())
            {
                // The only reason target is empty is because of upgraders don't populate component yet.
                if (Target.IsEmpty)
                {
                    // An empty target clears both caches and reports failure without querying the
                    // scope.
                    _componentEnvoy = null;
                    _componentConfiguration = null;
                    return false;
                }

                // resolve to a component definition, cache till target changes.
                if (_componentEnvoy == null && ElementServices.Scope != null)
                {
                    // Runs only when nothing is cached and an element scope exists; without a
                    // scope, an uncached reference stays unresolved.
                    IEnumerable<Envoys.Envoy> result = GetResolvedEnvoys();
                    foreach (var envoy in result)
                    {
                        // Several packages can hold a component with the same qualified name, so
                        // the match uses the last name segment of the definition holding each
                        // candidate; for example, with candidates in packages A and B and
                        // PackageName B, the envoy from B is cached.
                        if (envoy.Definition.Name.Last == PackageName)
                        {
                            _componentEnvoy = envoy;
                            break;
                        }
                    }

                    if (_componentEnvoy == null)
                    {
                        // No candidate matched PackageName; the helper below decides between
                        // staying silent and logging.
                        ReportInternalErrorBecauseOfFailedResolve(result);
                    }
                }

                // Resolution counts as successful only when the cached envoy's referenced
                // definition is loaded; the cast relies on GetResolvedEnvoys keeping only
                // component definition envoys.
                if (_componentEnvoy?.ReferenceDefinition != null)
                {
                    ComponentDefinition componentDefinition = (ComponentDefinition)_componentEnvoy.ReferenceDefinition;
                    // Always the default configuration, which matches the Configuration setter
                    // that always throws.
                    _componentConfiguration = componentDefinition.DefaultConfiguration;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Handles cases by candidate count: zero candidates log nothing; the out argument writes
        /// into _componentEnvoy, so a single candidate found here becomes the cached envoy even
        /// though its package name did not match; two or more candidates log an internal error that
        /// lists them.
        /// </summary>
        private void ReportInternalErrorBecauseOfFailedResolve(IEnumerable<Envoys.Envoy> resolvedEnvoys)
        {
            // Do not report error if resolvedEnvoys is empty, because the failure is caused by unresolved dependency.
            // This state quite commonly happens in migration.
            if (resolvedEnvoys.TryGetSingleElement(out _componentEnvoy) == false && resolvedEnvoys.IsEmpty() == false)
            {
                NationalInstruments.Core.Log.ReportErrorInternal(0x43D34BC0u, GetAmbiguousResolveErrorString(resolvedEnvoys));
            }
        }

        private IEnumerable<Envoys.Envoy> GetResolvedEnvoys()
        {
            // The filter keeps only component definition envoys, so elements of other kinds that
            // share Target's name are never candidates.
            return ElementServices.Scope.Resolve(Target, new ResolveOptions(AutoResolveModes.None)).Where(envoy => ComponentExtensions.IsComponentDefinitionEnvoy(envoy));
        }

        private string GetAmbiguousResolveErrorString(IEnumerable<Envoys.Envoy> resolvedEnvoys)
        {
            System.Text.StringBuilder errorStringBuilder = new System.Text.StringBuilder();
            // Enumerates resolvedEnvoys again for the count and the listing; each line gives the
            // envoy and the envoy that references its envoy manager, showing where each ambiguous
            // match came from.
            errorStringBuilder.AppendLine(FormattableString.Invariant($"Expect exactly one resolved envoy for weak CCR but {resolvedEnvoys.Count()} envoys were found. The resolved envoys are:"));
            foreach (Envoys.Envoy envoy in resolvedEnvoys)
            {
                errorStringBuilder.AppendLine(FormattableString.Invariant($"Envoy = \"{Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy)}\", EnvoyManager = \"{Envoys.EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy.EnvoyManager.ReferencingEnvoy)}\""));
            }
            return errorStringBuilder.ToString();
        }

        #region PropertySymbols
        /// <summary>
        /// The package name qualifier property symbol. This is part of target envoy name.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol PackageNamePropertySymbol = ExposeStaticProperty<WeakDefaultComponentConfigurationReference>(
            nameof(PackageName),
            obj => obj.PackageName,
            (weakDefaultCcr, value) => weakDefaultCcr.PackageName = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// The lib property symbol.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol TargetPropertySymbol = ExposeStaticProperty<WeakDefaultComponentConfigurationReference>(
            nameof(Target),
            obj => obj.Target,
            (obj, value) => obj.Target = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer,
            QualifiedName.Empty);

        #endregion
    }
}
