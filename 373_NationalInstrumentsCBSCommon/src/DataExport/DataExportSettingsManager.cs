using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Persistence.Serializers;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// These settings are persisted so user preferences are stored between application launches.
    /// </summary>
    public class DataExportSettingsManager : UserSetting
    {
        /// <summary>
        /// Gets the default sample rate.
        /// </summary>
        public static readonly Double DefaultSampleRate = 100d;

        /// <summary>
        /// Gets the min sample rate.
        /// </summary>
        public static readonly Double MinSampleRate = 5e-3;

        /// <summary>
        /// Gets the max sample rate.
        /// </summary>
        public static readonly Double MaxSampleRate = 1000d;


        private const string ElementName = "DataFileExport";
        private const string SampleRateName = "SampleRate";

        /// <summary>
        /// Gets the property symbol.
        /// </summary>
        public static readonly PropertySymbol SampleRatePropertySymbol = Element.ExposeStaticProperty<DataExportSettingsManager>(SampleRateName,
            obj => obj.SampleRate,
            (obj, value) => obj.SampleRate = (double)value,
            PropertySerializers.DoubleSerializer,
            DefaultSampleRate);

        /// <summary>
        /// Both constructors set the default rate first, so an instance starts at 100 until a
        /// stored value replaces it.
        /// </summary>
        protected DataExportSettingsManager()
        {
            InitialValues();
        }

        private void InitialValues()
        {
            SampleRate = DefaultSampleRate;
        }

        protected DataExportSettingsManager(Element element) : base(element)
        {
            InitialValues();
        }

        /// <summary>
        /// Gets or sets the sample rate.
        /// </summary>
        public Double SampleRate { get; set; }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, ConfigurationBasedSoftwareNamespace);

        /// <summary>
        /// Create the export setting manager.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns>The created <see cref="DataExportSettingsManager"/>..</returns>
        [XmlParserFactoryMethod(ElementName, ConfigurationBasedSoftwareNamespace)]
        public static DataExportSettingsManager CreateExportSettingManager(IElementCreateInfo info)
        {
            // Init runs after the default is assigned, so a stored SampleRate read by Init
            // replaces the 100.
            var data = new DataExportSettingsManager();
            data.Init(info);
            return data;
        }

        /// <summary>
        /// Gets the export setting manager.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The <see cref="DataExportSettingsManager"/></returns>
        public static DataExportSettingsManager GetDataExportSettingManager(Envoy envoy)
        {
            // A null envoy returns null, so callers must check before using the result.
            if (envoy == null)
            {
                return null;
            }

            // The lookup uses ElementName, so the setting is found under the same name it is saved
            // with.
            var exportSettingsManager = envoy.GetUserSetting(ElementName) as DataExportSettingsManager;
            if (exportSettingsManager == null)
            {
                // The new setting is attached to the envoy, so later calls for the same envoy
                // return this same instance and its remembered rate.
                exportSettingsManager = new DataExportSettingsManager(envoy);
                envoy.SetUserSetting(exportSettingsManager);
            }
            return exportSettingsManager;
        }
    }
}
