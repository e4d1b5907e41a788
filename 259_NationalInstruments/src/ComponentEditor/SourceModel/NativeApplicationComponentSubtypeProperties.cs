using System.Xml.Linq;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents native application distribution output properties
    /// </summary>
    internal class NativeApplicationComponentSubtypeProperties : Content, IProvideComponentProperties
    {
        /// <summary>
        /// Get IsPersisted of the element
        /// </summary>
        public bool IsPersisted => true;

        /// <summary>
        /// Returns the name to use when serializing this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(XmlElementNameString, DistributionOutput.SchemaUri);

        /// <summary>
        /// Shares DistributionOutput's schema namespace, so both serialize under the same XML
        /// namespace.
        /// </summary>
        private const string XmlElementNameString = "NativeApplicationOutputTypeProperties";

        /// <summary>
        /// Get/Set IconFileEnvoy
        /// </summary>
        public Envoy IconFileEnvoy
        {
            get => _iconFileEnvoy;
            set
            {
                var oldValue = _iconFileEnvoy;
                // Reference comparison: a different envoy for the same target still counts as a
                // change and is enlisted.
                if (!ReferenceEquals(oldValue, value))
                {
                    _iconFileEnvoy = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(IconFileEnvoy),
                        oldValue,
                        _iconFileEnvoy,
                        (v, _) => _iconFileEnvoy = v,
                        TransactionHints.Semantic);
                }
            }
        }
        private Envoy _iconFileEnvoy;

        /// <summary>
        /// Accessor for the PropertySymbol of <see cref="IconFileEnvoy" />.
        /// </summary>
        public static readonly PropertySymbol IconFileEnvoyPropertySymbol = ExposeNonObservingIdReferenceProperty<NativeApplicationComponentSubtypeProperties>(
            nameof(IconFileEnvoy),
            p => p.IconFileEnvoy,
            (p, v) => { p.IconFileEnvoy = (Envoy)v; });

        /// <summary>
        /// Defaults to true. This must match the default passed to its property symbol below, or
        /// serialization misreports the default.
        /// </summary>
        private bool _enableBackgroundExecutionWarning = true;

        /// <summary>
        /// Gets or sets whether background execution is enabled.
        /// </summary>
        public bool EnableBackgroundExecutionWarning
        {
            get => _enableBackgroundExecutionWarning;
            set
            {
                var oldValue = _enableBackgroundExecutionWarning;
                if (oldValue != value)
                {
                    _enableBackgroundExecutionWarning = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(EnableBackgroundExecutionWarning),
                        oldValue,
                        _enableBackgroundExecutionWarning,
                        (v, _) => _enableBackgroundExecutionWarning = v,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a splash screen should be shown on launch of the distribution item.
        /// </summary>
        private bool _enableSplashScreenOnLaunch = true;

        /// <summary>
        /// Gets or sets whether a splash screen should be shown on launch of the distribution item.
        /// </summary>
        public bool EnableSplashScreenOnLaunch
        {
            get => _enableSplashScreenOnLaunch;
            set
            {
                var oldValue = _enableSplashScreenOnLaunch;
                if (oldValue != value)
                {
                    _enableSplashScreenOnLaunch = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(EnableSplashScreenOnLaunch),
                        oldValue,
                        _enableSplashScreenOnLaunch,
                        (v, _) => _enableSplashScreenOnLaunch = v,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Read access to property symbol
        /// </summary>
        public static readonly PropertySymbol EnableBackgroundExecutionWarningPropertySymbol = ExposeStaticProperty<NativeApplicationComponentSubtypeProperties>(
            nameof(EnableBackgroundExecutionWarning),
            p => p._enableBackgroundExecutionWarning,
            (p, v) => p._enableBackgroundExecutionWarning = (bool)v,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Read access to property symbol
        /// </summary>
        public static readonly PropertySymbol EnableSplashScreenOnLaunchPropertySymbol = ExposeStaticProperty<NativeApplicationComponentSubtypeProperties>(
            nameof(EnableSplashScreenOnLaunch),
            p => p._enableSplashScreenOnLaunch,
            (p, v) => p._enableSplashScreenOnLaunch = (bool)v,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Factory method to create the component
        /// </summary>
        [XmlParserFactoryMethod(XmlElementNameString, DistributionOutput.SchemaUri)]
        public static NativeApplicationComponentSubtypeProperties Create(IElementCreateInfo createInfo)
        {
            var nativeApplication = new NativeApplicationComponentSubtypeProperties();
            nativeApplication.Init(createInfo);
            return nativeApplication;
        }
    }
}
