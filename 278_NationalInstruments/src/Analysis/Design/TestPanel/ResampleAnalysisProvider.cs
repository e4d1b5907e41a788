/*
 * Offers resampling as an analysis for any data element whose type converts to one of the base
 * analysis view model's supported types. Analyzing creates a fresh method-call node that targets
 * the single-channel continuous constant-to-constant resample. It then passes that node, the
 * "Input" name and the data element to the shared test panel launcher. Both image properties load
 * the same 16x16 icon from the resource path on each get.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Analysis.Design.TestPanel
{
    /// <summary>
    /// Exported as IProvideAnalysis so composition can hand it to importers of that contract.
    /// </summary>
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    public class ResampleAnalysisProvider : IProvideAnalysis
    {
        /// <summary>
        /// Set by composition, and AnalyzeDataAsync relies on it to create the node and launch the
        /// panel.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Returned unchanged by Identifier.
        /// </summary>
        private static readonly string AnalysisProviderIdentifier = "Resample";

        private static readonly string SmallImagePath = "TestPanel/Resources/AnalysisProviderIcons/Resample_16x16.png";

        // 32 x 32 small Resample image currently doesn't exist, so browse view will use 16 x 16 image
        private static readonly string LargeImagePath = "TestPanel/Resources/AnalysisProviderIcons/Resample_16x16.png";
        /// <inheritdoc />
        public string Identifier
            => AnalysisProviderIdentifier;

        /// <inheritdoc />
        public string DisplayName
           => Resources.TPStrings.Resample_TestPanelName;

        /// <inheritdoc />
        public bool CanAnalyze(ValriTor type)
           => BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType => DataTypes.DataServices.CanConvertData(type, supportedType));

        /// <inheritdoc />
        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            // Create a new Node to be used in the ChannelChoice dialog and the TestPanel
            var node = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            // The target is fixed here, so every analyzed data element gets the single-channel
            // continuous resample routine.
            node.Target = AnalysisMethodCallNames.ResampleConstantToConstantContinuousSingleChannel;

            // The view model factory ignores its channelNode argument and always wraps the node
            // created above.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, node, channelNode => new VI.Design.VIMethodCallViewModel(node), "Input", dataElement);
        }

        /// <summary>
        /// Gets the weight of the provider.
        /// </summary>
        public double Weight => 1.1;

        /// <inheritdoc />
        public ImageSource SmallImage => ResourceHelpers.LoadImage(this, SmallImagePath);

        /// <inheritdoc />
        public ImageSource LargeImage => ResourceHelpers.LoadImage(this, LargeImagePath);
    }
}
