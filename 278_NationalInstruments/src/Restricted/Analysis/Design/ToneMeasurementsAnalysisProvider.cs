/*
 * Exposes tone measurement as an analysis option that a composition container finds through the
 * IProvideAnalysis export. CanAnalyze accepts a type when DataServices.CanConvertData succeeds for
 * it against any type in BaseAnalysisTestPanelViewModel.SupportedDataTypes. AnalyzeDataAsync
 * builds a method call node targeting the single-tone single-channel function and opens a test
 * panel on it for the given data element.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]

    /// <summary>
    ///     Provides tone measurement analysis. See: NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.ToneMeasurementsSingleToneSingleChannel
    /// </summary>
    public class ToneMeasurementsAnalysisProvider : IProvideAnalysis
    {
        /// <summary>
        /// Set by the composition container on import; it must be set before AnalyzeDataAsync runs,
        /// because node creation and the launcher both use it.
        /// </summary>
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        public string Identifier => "ToneMeasurements";

        public string DisplayName => TPStrings.TM_AnalysisTitle;

        public bool CanAnalyze(ValriTor type)
        {
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType =>
                DataServices.CanConvertData(type, supportedType));
        }

        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            // A new node is created on each call, and the view model factory ignores its channel
            // argument and wraps this same node.
            var node = NationalInstruments.MocCommon.SourceModel.MocCommonMethodCall.Create(new NationalInstruments.SourceModel.ElementCreateInfo(Host));
            node.Target = NationalInstruments.Analysis.SourceModel.AnalysisMethodCallNames.ToneMeasurementsSingleToneSingleChannel;
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, node, 
                channelNode => new VIMethodCallViewModel(node), //All supported channel types map to the same single-channel code.
                TPStrings.TM_InputMenuTitle, 
                dataElement);
        }

        public double Weight => 0.8;

        public ImageSource SmallImage => ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/ToneMeasurements_16x16.png");

        public ImageSource LargeImage => ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/ToneMeasurements_16x16.png");
    }
}
