/*
 * Offers statistics as an analysis that can be picked for a data element, reporting the
 * "Statistics" identifier, a localized title, a weight of 0.5 and its icons. CanAnalyze accepts a
 * ValriTor type when DataServices can convert it to at least one of the test panel's supported
 * data types. AnalyzeDataAsync builds a method-call node aimed at the single-channel statistics
 * call and passes it, with the data element, to the test panel launcher. Host must be set by
 * composition before AnalyzeDataAsync runs, because it is used both to create the node and to
 * launch the panel.
 */
using static NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Linq;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [Export(typeof(IProvideAnalysis)), PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    public class StatisticsAnalysisProvider : IProvideAnalysis
    {
        #region Public Methods
        /// <summary>
        /// Filled by MEF composition; it stays null if the part is constructed by hand.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        public string Identifier => "Statistics";

        public string DisplayName => STATS_AnalysisTitle;

        public bool CanAnalyze(ValriTor type)
        {
            // Any returns false when the supported list is empty, so no type would be accepted.
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType => DataServices.CanConvertData(type, supportedType));
        }

        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            var statisticsNode = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            statisticsNode.Target = AnalysisMethodCallNames.StatisticsSingleChannel;
            // The view-model factory ignores its channelNode argument and always wraps the node
            // created above; ConfigureAwait(true) resumes on the captured context.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, statisticsNode, channelNode => new VIMethodCallViewModel(statisticsNode),
                STATS_InputMenuTitle, dataElement).ConfigureAwait(true);

        }

        public double Weight => 0.5;

        public ImageSource SmallImage => ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/StatisticsCalculations_16x16.png");

        public ImageSource LargeImage => ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/StatisticsCalculations_16x16.png");
        #endregion
    }
}
