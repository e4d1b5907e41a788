using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml;
using NationalInstruments.Licensing;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Represents the license for a component.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Nothing to dispose")]
    internal class LicenseDefinition : Definition
    {
        /// <summary>
        /// Element name
        /// </summary>
        public const string ElementName = "LicenseDefinition";

        /// <summary>
        /// LicenseName property symbol.
        /// </summary>
        public static readonly PropertySymbol LicenseNamePropertySymbol = Element.ExposeStaticProperty<LicenseDefinition>(
            "LicenseName",
            obj => obj.LicenseName,
            (obj, value) => obj.LicenseName = (string)value,
            PropertySerializers.StringSerializer,
            null);

        /// <summary>
        /// LicenseVersion property symbol.
        /// </summary>
        public static readonly PropertySymbol LicenseVersionPropertySymbol = Element.ExposeStaticProperty<LicenseDefinition>(
            "LicenseVersion",
            obj => obj.LicenseVersion,
            (obj, value) => obj.LicenseVersion = (string)value,
            PropertySerializers.StringSerializer,
            null);

        /// <summary>The keyword for the model definition type.</summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ElementName, ComponentDefinition.ComponentCompleteName.NamespaceName);

        private string _licenseName;
        private string _licenseVersion;

        /// <summary>
        /// Gets the model definition type.
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, ComponentDefinition.ComponentCompleteName.NamespaceName); }
        }

        /// <summary>
        /// Gets the envoy associated with this instance.
        /// </summary>
        public NationalInstruments.SourceModel.Envoys.Envoy Envoy
        {
            get { return ElementServices.ReferencingEnvoy; }
        }

        /// <summary>
        /// Gets the name of the license.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public string LicenseName
        {
            get
            {
                return _licenseName;
            }

            private set
            {
                // The value comparison keeps an unchanged assignment from enlisting a transaction
                // item; the field is written right after enlisting because the lambda only
                // restores it on undo or redo.
                if (!string.Equals(_licenseName, value))
                {
                    // The old value is captured before the field changes so an undo can put it
                    // back; the Semantic hint marks this as a model change rather than a view-only
                    // one.
                    TransactionRecruiter.EnlistPropertyItem(this, "LicenseName", _licenseName, value, (name, reason) => _licenseName = name, TransactionHints.Semantic);
                    _licenseName = value;
                }
            }
        }

        /// <summary>
        /// Gets the license version.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public string LicenseVersion
        {
            get
            {
                return _licenseVersion;
            }

            private set
            {
                // Same rule as LicenseName: equal values, including null to null, skip the enlist
                // and leave the transaction untouched.
                if (!string.Equals(_licenseVersion, value))
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "LicenseVersion", _licenseVersion, value, (version, reason) => _licenseVersion = version, TransactionHints.Semantic);
                    _licenseVersion = value;
                }
            }
        }

        /// <summary>
        /// Sets the license details.
        /// </summary>
        /// <param name="licenseName">Name of license.</param>
        /// <param name="licenseVersion">License version.</param>
        public void SetLicenseDetails(string licenseName, string licenseVersion)
        {
            // Each property enlists its own item, so setting both in one transaction undoes them
            // together, while setting the same values again records nothing.
            LicenseName = licenseName;
            LicenseVersion = licenseVersion;
        }

        #region Create methods
        /// <summary>
        /// Construction is private so every instance goes through Create, which runs Initialize
        /// with the parsed or exported properties.
        /// </summary>
        private LicenseDefinition()
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="LicenseDefinition"/> class from the given <see cref="IElementCreateInfo"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The info containing the properties of this instance.</param>
        [XmlParserFactoryMethod(ElementName, GComponentSchema.NamespaceName)]
        [ExportDefinitionFactory(ElementName, GComponentSchema.NamespaceName)]
        public static LicenseDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            LicenseDefinition licenseDefinition = new LicenseDefinition();
            licenseDefinition.Initialize(elementCreateInfo);
            return licenseDefinition;
        }
        #endregion

        #region Element overrides

        /// <see cref="Element.CreateDocumentation()"/>
        protected override IDocumentation CreateDocumentation()
        {
            // The raw license name is the fallback shown when no licensing provider is registered
            // or it knows no package for this name and version.
            string displayName = LicenseName;

            var environment = this.Host.GetSharedExportedValueOrDefault<ILicensingProvider>();
            if (environment != null)
            {
                // Only the first matching package supplies the display name; any further packages
                // for the same license are ignored.
                var package = environment.GetPackageInfosForLicense(LicenseName, LicenseVersion).FirstOrDefault();
                if (package != null)
                {
                    displayName = package.DisplayName;
                }
            }

            // Only the instance name is replaced; everything else comes from the base
            // documentation.
            return new Documentation(base.CreateDocumentation()) { InstanceName = displayName};
        }
        #endregion

        #region APIs

        /// <summary>
        /// Checks if the license required to instantiate this instance of the component has a valid license.
        /// </summary>
        /// <returns>Status of the license.</returns>
        public LicenseStatus CheckLicenseStatus()
        {
            // A missing or empty license name is reported as not installed instead of being passed
            // on to the feature set.
            if (String.IsNullOrEmpty(LicenseName))
            {
                return LicenseStatus.NotInstalled;
            }

            // The version is not part of this check; only the name goes into the FeatureInfo. The
            // Host is expected to export IApplicationFeatureSet, since the non-default getter is
            // used here.
            return Host.GetSharedExportedValue<IApplicationFeatureSet>().CheckFeatureLicenseStatus(new FeatureInfo(LicenseName));
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this element allows creation of only one instance per parent.
        /// </summary>
        protected override bool UsesUniqueIdentifier
        {
            // True keeps a parent to a single license definition.
            get { return true; }
        }
    }
}
