using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;

using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Represents a mapping between a data type and supported
    /// calculations for that type.
    /// </summary>
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    public class FilterAnalysisProvider : IProvideAnalysis
    {
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets an identifier for this analysis, guaranteed to be unique with respect to
        /// all other analyses in the system.
        /// </summary>
        public string Identifier
        {
            get { return "Filter"; }
        }

        /// <summary>
        /// Gets a human-readable name for this analysis.
        /// </summary>
        public string DisplayName
        {
            get { return TPStrings.Filter_AnalysisTitle; }
        }

        /// <summary>
        /// Determines whether or not this instance supports analyzing data
        /// of the specified type.
        /// </summary>
        /// <param name="type">An <see cref="ValriTor"/> to test</param>
        public bool CanAnalyze(ValriTor type)
        {
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType => DataServices.CanConvertData(type, supportedType));
        }

        /// <summary>
        /// Performs an analysis for the given <see cref="IDataElement"/>.
        /// </summary>
        /// <param name="dataElement"> The <see cref="IDataElement"/> on which the analysis is to be performed. </param>
        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            // Each call creates its own node, so panels launched twice do not share settings.
            MocCommonMethodCall vi = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            vi.Target = AnalysisMethodCallNames.ButterworthLowpassFilterSingleChannel;

            // Unlike the spectrum provider, this wraps the node passed in by the launcher, not the
            // captured one.
            NodeViewModel InputViewModelFunction(MocCommonMethodCall inputNode)
            {
                return new VIMethodCallViewModel(inputNode);
            }

            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(
                Host,
                vi,
                InputViewModelFunction,
                TPStrings.Filter_InputMenuTitle,
                dataElement);
        }

        /// <summary>
        /// Gets a double value representing the relative weight of this provider.
        /// Lower values will sort earlier in the list of matching providers.
        /// </summary>
        public double Weight
        {
            // Weight 0.4 places this after the spectrum analysis, which weighs 0.1.
            get { return 0.4; }
        }

        /// <summary>
        /// Gets an icon for this provider.
        /// </summary>
        public ImageSource SmallImage
        {
            get { return (ImageSource)ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/FilterLowpass_16x16.png"); }
        }

        /// <summary>
        /// Gets an icon for this provider.
        /// </summary>
        public ImageSource LargeImage
        {
            get { return (ImageSource)ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/FilterLowpass_16x16.png"); }
        }

        private static bool HasMultipleChannels(ValriTor type)
        {
            // True only for a one-dimensional array of double analog waveforms.
            return type.IsArrayOfType(t => t.IsDoubleAnalogWaveform(), 1);
        }
    }
}
