/*
 * Registers a scaling and mapping analysis entry through composition export: it reports whether a
 * data type can be analyzed and launches a test panel for a chosen data element. CanAnalyze
 * accepts any type convertible to one of the base view model's supported types. AnalyzeDataAsync
 * builds a method call node targeting single-channel linear scaling and hands it, the data element
 * and the "Input" terminal name to the test panel launcher.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.Design.TestPanel;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Design;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Analysis.SourceModel;
using System.Linq;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Exported as IProvideAnalysis with product-level part metadata, so composition can discover
    /// it; Host is filled by import.
    /// </summary>
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    public class ScalingAndMappingAnalysisProvider : IProvideAnalysis
    {
        private static readonly string AnalysisProviderIdentifier = "ScalingAndMapping";
        private static readonly string SmallImagePath = "TestPanel/Resources/AnalysisProviderIcons/ScalingAndMapping_16x16.png";
        private static readonly string LargeImagePath = "TestPanel/Resources/AnalysisProviderIcons/ScalingAndMapping_16x16.png";

        [Import]
        public ICompositionHost Host { get; set; }

        public string Identifier
        {
            get { return AnalysisProviderIdentifier; }
        }

        public string DisplayName
        {
            get { return TPStrings.SAM_TestPanelName; }
        }

        /// <summary>
        /// True if the type converts to at least one supported data type, and false when
        /// SupportedDataTypes is empty.
        /// </summary>
        public bool CanAnalyze(ValriTor type)
        {
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(
                supportedType => NationalInstruments.DataTypes.DataServices.CanConvertData(type, supportedType));
        }

        /// <summary>
        /// The node is created through the imported Host, so Host must be set before this call.
        /// </summary>
        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            MocCommonMethodCall node = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            node.Target = AnalysisMethodCallNames.LinearScaleSingleChannel;

            // The view model factory wraps the node created above, and the data element is bound
            // to the "Input" terminal.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, node,
                (MocCommonMethodCall channelNode) => new VIMethodCallViewModel(node), "Input", dataElement);
        }

        /// <summary>
        /// A fixed weight of 0.3 is reported to whatever ranks the analysis providers.
        /// </summary>
        public double Weight
        {
            get { return 0.3; }
        }

        public ImageSource SmallImage
        {
            get { return (ImageSource)ResourceHelpers.LoadImage(this, SmallImagePath); }
        }

        public ImageSource LargeImage
        {
            get { return (ImageSource)ResourceHelpers.LoadImage(this, LargeImagePath); }
        }
    }
}
