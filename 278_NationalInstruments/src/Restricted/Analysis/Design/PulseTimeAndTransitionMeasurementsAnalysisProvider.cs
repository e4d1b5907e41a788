/*
 * Exposes pulse time and transition measurements as an analysis option through MEF export as
 * IProvideAnalysis, with the composition host supplied by property import. CanAnalyze accepts any
 * type that converts to one of the base test panel's supported data types. AnalyzeDataAsync builds
 * a method call node aimed at the single-channel pulse measurements call and hands it, with the
 * chosen data element, to the shared test panel launcher.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.Design.TestPanel;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// This class exports Pulse Time and Transition Measurements analysis so that the feature can be accessed from the shell.
    /// </summary>
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    public class PulseTimeAndTransitionMeasurementsAnalysisProvider : IProvideAnalysis
    {
        /// <summary>
        /// Set by MEF after construction, so it is only available once composition has finished;
        /// AnalyzeDataAsync depends on it.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public string Identifier
        {
            get { return "PulseTimeAndTransitionMeasurements"; }
        }

        /// <inheritdoc />
        public string DisplayName
        {
            get { return TPStrings.PTM_TestPanelName; }
        }
        
        /// <inheritdoc />
        public bool CanAnalyze(ValriTor type)
        {
            // True if the type converts to at least one supported type; an empty supported list
            // makes Any return false.
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType => DataServices.CanConvertData(type, supportedType));
        }       

        /// <inheritdoc />
        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            // The node is created within the imported host, so Host must already be set when this
            // runs.
            var node = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            node.Target = AnalysisMethodCallNames.PulseMeasurementsSingleChannel;
            // The data element is bound to the "Signal" input; the view model factory ignores its
            // channelNode argument and always wraps the node created above.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, node, channelNode => new VIMethodCallViewModel(node), "Signal", dataElement);
        }

        /// <summary>
        /// Gets the weighting used by DataView to sort the analysis options offered to the user for a given variable
        /// </summary>      
        public double Weight
        {
            get
            {
                return 0.9;
            }
        }

        /// <inheritdoc />
        public ImageSource SmallImage
        {
            get { return ResourceHelpers.LoadImage(this,"TestPanel/Resources/AnalysisProviderIcons/PulseAndTransition_16x16.png"); }
        }

        /// <inheritdoc />
        public ImageSource LargeImage
        {
            get { return ResourceHelpers.LoadImage(this,"TestPanel/Resources/AnalysisProviderIcons/PulseAndTransition_16x16.png"); }
        }
    }
}
