using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using TPStrings = NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Histogram analysis provider.
    /// </summary>
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    public class HistogramAnalysisProvider : IProvideAnalysis
    {
        #region IProvideAnalysis Members

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        /// <value>The composition host.</value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public string Identifier { get { return "Histogram"; } }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName { get { return TPStrings.HIST_AnalysisTitle; } }

        /// <summary>
        /// Gets whether this provider supports analyzing the specified type of data.
        /// </summary>
        /// <param name="type">Type containing the data.</param>
        /// <returns>True if this provider supports analyzing the specified type of data. False otherwise.</returns>
        public bool CanAnalyze(ValriTor type)
        {
            // Data is accepted if it converts to any type the test panel supports, not only on an
            // exact type match.
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType => DataServices.CanConvertData(type, supportedType));
        }

        /// <summary>
        /// Analyze the provided data element.
        /// </summary>
        /// <param name="dataElement">Data element to analyze based upon its ValriTor.</param>
        /// <returns>Task to await completion of analysis.</returns>
        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            // A fresh method call node is created for each analysis, so launches never share
            // terminal state.
            var node = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            // The panel always opens on the single-shot, single-channel waveform histogram,
            // whatever the shape of the input data.
            node.Target = AnalysisMethodCallNames.HistogramSingleShotWaveformSingleChannel;
            // The data element is wired to the input signal terminal named by the resource string,
            // so that name must match the node's terminal.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, node, channelNode => new VIMethodCallViewModel(node), TPStrings.HIST_InputSignalTerminal, dataElement);
        }

        /// <summary>
        /// Gets the weight that hints as to where to sort the provider in a menu.
        /// </summary>
        /// <value>The weight.</value>
        public double Weight { get { return 0.6; } }

        /// <summary>
        /// Gets the small image.
        /// </summary>
        /// <value>The small image.</value>
        public ImageSource SmallImage { get { return ResourceHelpers.LoadImage(this, "TestPanel/Resources/AnalysisProviderIcons/Histogram_16x16.png"); } }

        /// <summary>
        /// Gets the large image.
        /// </summary>
        /// <value>The large image.</value>
        public ImageSource LargeImage { get { return ResourceHelpers.LoadImage(this, "TestPanel/Resources/AnalysisProviderIcons/Histogram_16x16.png"); } }
        #endregion
    }
}
