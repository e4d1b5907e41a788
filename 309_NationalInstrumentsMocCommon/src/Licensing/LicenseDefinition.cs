using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.Licensing;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.Licensing
{
    /// <summary>
    /// Defined license that wraps a package license enabling a Moc type to determine whether or not the packageLicense is valid.
    /// </summary>
    public class LicenseDefinition : Definition
    {
        /// <summary>
        /// The moc Xml element name
        /// </summary>
        public const string ElementName = "LicenseDefinition";

        /// <summary>
        /// Property symbol for the license name
        /// </summary>
        public static readonly PropertySymbol LicenseNamePropertySymbol = Element.ExposeStaticProperty<LicenseDefinition>("LicenseName",
            obj => obj.LicenseName,
            (obj, value) => obj.LicenseName = (string)value,
            PropertySerializers.StringSerializer);

        /// <summary>
        /// Property symbol for the license version
        /// </summary>
        public static readonly PropertySymbol LicenseVersionPropertySymbol = Element.ExposeStaticProperty<LicenseDefinition>("LicenseVersion",
            obj => obj.LicenseVersion,
            (obj, value) => obj.LicenseVersion = (string)value,
            PropertySerializers.StringSerializer);

        /// <summary>
        /// The type qualifiedName for LicenseDefinition
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ElementName, XmlNamespaces.MocCommon);

        private string _licenseName;
        private string _licenseVersion;

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, XmlNamespaces.MocCommon);
            }
        }

        /// <summary>
        /// Gets envoy for this type definition
        /// </summary>
        public Envoy Envoy
        {
            get { return ElementServices.ReferencingEnvoy; }
        }

        /// <summary>
        /// Gets or sets the name of the license definition.
        /// </summary>
        public string LicenseName
        {
            get { return _licenseName; }
            private set
            {
                // Setting an equal value enlists no transaction item, so no-op assignments do not
                // create undo entries.
                if (!string.Equals(_licenseName, value))
                {
                    // The undo callback writes the field directly, bypassing this setter, so undo
                    // and redo enlist no further items.
                    TransactionRecruiter.EnlistPropertyItem(this, "LicenseName", _licenseName, value, (name, reason) => _licenseName = name, TransactionHints.Semantic);
                    _licenseName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the version of the license definition
        /// </summary>
        public string LicenseVersion
        {
            get { return _licenseVersion; }
            private set
            {
                if (!string.Equals(_licenseVersion, value))
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "LicenseVersion", _licenseVersion, value, (version, reason) => _licenseVersion = version, TransactionHints.Semantic);
                    _licenseVersion = value;
                }
            }
        }

        private LicenseDefinition()
        {
        }

        /// <summary>
        /// Used to manually set the license name and license version
        /// </summary>
        /// <param name="licenseName">name of the license</param>
        /// <param name="licenseVersion">version of the license</param>
        public void SetLicenseDetails(string licenseName, string licenseVersion)
        {
            // Each setter enlists its own transaction item, so name and version are recorded as
            // two separate changes.
            LicenseName = licenseName;
            LicenseVersion = licenseVersion;
        }

        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon), ExportDefinitionFactory(ElementName, XmlNamespaces.MocCommon)]
        public static LicenseDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var def = new LicenseDefinition();
            def.Init(elementCreateInfo);
            return def;
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            // Falls back to the raw license name when no licensing provider is exported.
            var instanceName = LicenseName;
            var licensingProvider = Host.GetSharedExportedValueOrDefault<ILicensingProvider>();
            if (licensingProvider != null)
            {
                instanceName = licensingProvider.GetDisplayNameForLicense(LicenseName, LicenseVersion);
            }

            return new Documentation(base.CreateDocumentation())
            {
                InstanceName = instanceName
            };
        }

        /// <summary>
        /// Checks licensing for this license definition
        /// </summary>
        /// <returns>true- if the license is available</returns>
        public bool AreLicenseRequirementsMet()
        {
            // Only the license name is checked; the version plays no part in activation here.
            var licenseInfo = new FeatureInfo(LicenseName);
            // GetSharedExportedValue is used without a null check here, unlike the optional
            // provider in CreateDocumentation.
            var appFeatureSet = Host.GetSharedExportedValue<NationalInstruments.Core.IApplicationFeatureSet>();
            return appFeatureSet.IsFeatureActivated(licenseInfo);
        }

        /// <inheritdoc/>
        protected override bool UsesUniqueIdentifier
        {
            // Definitions are identified by unique identifier, unlike the definition panel which
            // opts out.
            get { return true; }
        }
    }
}
