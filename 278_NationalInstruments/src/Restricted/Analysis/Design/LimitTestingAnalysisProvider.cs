using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Provide limit testing as analysis in the DFR.
    /// </summary>
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    internal class LimitTestingAnalysisProvider : IProvideAnalysis
    {
        /// <summary>
        /// Gets or sets the composition host to use to get services.
        /// </summary>
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the string that uniquely identifies the analysis provider.
        /// </summary>
        public string Identifier { get { return @"LimitTesting"; } }

        /// <summary>
        /// Gets the string that will be displayed to the user as the name of this provider.
        /// </summary>
        public string DisplayName { get { return TPStrings.LT_AnalysisTitle; } }

        /// <summary>
        /// Determines if the provider can analyze data of the attached type.
        /// </summary>
        /// <param name="type">The type of the array sent to AnalyzeData.</param>
        /// <returns>True if the type can be sent to AnalyzeData, false if it would not be valid to pass in values of this type.</returns>
        public bool CanAnalyze(ValriTor type)
        {
            // Data is accepted when it converts to any of the supported types of the shared test
            // panel view model.
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(delegate(ValriTor supportedType)
            {
                return DataServices.CanConvertData(type, supportedType);
            });
        }

        /// <summary>
        /// Starts analysis on the data element.
        /// </summary>
        /// <param name="dataElement">The data element on which to perform the analysis..</param>
        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            // The node targets constant-time single-channel limit testing; the target must be set
            // before the panel is launched.
            var node = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            node.Target = AnalysisMethodCallNames.LimitTestingConstantTimeSingleChannel;

            // The test panel is launched with the data element, and the view model wraps this same
            // node.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(
                Host, node, channelNode => new VIMethodCallViewModel(node), TPStrings.LT_DataMenuTitle, dataElement);
        }

        /// <summary>
        /// Gets the weight this analysis provider has in the DFR
        /// </summary>
        public double Weight
        {
            // Fixed weight of 1 for this provider.
            get { return 1; }
        }

        /// <summary>
        /// Gets the small image that represents this provider in the UI.
        /// </summary>
        public ImageSource SmallImage
        {
            // No images are provided, so both return null.
            get { return null; }
        }

        /// <summary>
        /// Gets the large image that represents this provider in the UI.
        /// </summary>
        public ImageSource LargeImage
        {
            get { return null; }
        }
    }
}
