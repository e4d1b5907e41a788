using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represents a manager for the data export configuration settings
    /// </summary>
    public class DataExportSettingsManager : UserSetting
    {
        /// <summary>
        /// The name of the element
        /// </summary>
        private const string ElementName = "DataFileExport";

        /// <summary>
        /// The xml namespace of the element
        /// </summary>
        private const string CoreNamespace = "http://www.vendor.example/ConfigurationBasedSoftware.Core";

        /// <summary>
        /// The sample rate name
        /// </summary>
        private const string SampleRateName = "SampleRate";

        /// <summary>
        /// The default sample rate
        /// </summary>
        public const double DefaultSampleRate = 100;

        /// <summary>
        /// The min sample rate
        /// </summary>
        public const double MinSampleRate = 0.005;

        /// <summary>
        /// The max sample rate
        /// </summary>
        public const double MaxSampleRate = 1000000;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExportSettingsManager"/> class
        /// </summary>
        protected DataExportSettingsManager()
        { 
            // Both constructors start SampleRate at 100 Hz, so a new manager always holds a usable
            // rate.
            InitialValues();
        }
        
        private void InitialValues()
        {
            SampleRate = DefaultSampleRate;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataExportSettingsManager"/> class.
        /// </summary>
        /// <param name="element">The parent element.</param>
        protected DataExportSettingsManager(Element element)
            : base(element)
        {
            InitialValues();
        }
        
        /// <summary>
        /// Gets or sets the sample rate for exporting file.
        /// </summary>
        public double SampleRate
        {
            get;
            // Not clamped here; MinSampleRate and MaxSampleRate are applied only by the editing
            // control.
            set;
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Must use the same name and namespace as the XmlParserFactoryMethod attribute so that
            // a saved element is read back through CreateExportSettingManager.
            get { return XName.Get(ElementName, CoreNamespace); }
        }
        
        /// <summary>
        /// Creates the export setting manager.
        /// </summary>
        /// <param name="info">The information.</param>
        [XmlParserFactoryMethod(ElementName, CoreNamespace)]
        public static DataExportSettingsManager CreateExportSettingManager(IElementCreateInfo info)
        {
            // The parameterless constructor sets the default rate before Initialize(info) runs.
            var manager = new DataExportSettingsManager();
            manager.Initialize(info);
            return manager;
        }

        /// <summary>
        /// Gets the data export setting manager from the envoy, create one if not found
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public static DataExportSettingsManager GetDataExportSettingManager(Envoy envoy)
        {
            if (envoy == null)
            {
                // A null envoy gives null rather than a manager, so callers must check.
                return null;
            }

            // Looked up by element name. When none exists, a new manager is attached to the envoy
            // so that later calls return that same instance.
            DataExportSettingsManager manager = envoy.GetUserSetting(ElementName) as DataExportSettingsManager;
            if (manager == null)
            {
                manager = new DataExportSettingsManager(envoy);
                envoy.SetUserSetting(manager);
            }

            return manager;
        }

        /// <summary>
        /// Sample Rate Property Symbol.
        /// </summary>
        public static readonly PropertySymbol SampleRatePropertySymbol = ExposeStaticProperty(SampleRateName, (DataExportSettingsManager obj) => obj.SampleRate, (DataExportSettingsManager obj, object value) => obj.SampleRate = (double)value, PropertySerializers.DoubleSerializer, DefaultSampleRate);
    }
}
