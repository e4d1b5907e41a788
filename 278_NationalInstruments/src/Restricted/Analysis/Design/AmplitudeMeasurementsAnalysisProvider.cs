/*
 * Exposes peak amplitude analysis as an analysis provider that the composition container can
 * discover through its export. CanAnalyze accepts a data type when it can be converted to at least
 * one of the types that the analysis test panel supports. AnalyzeDataAsync builds a method-call
 * node aimed at the single-channel peak amplitude call. It then passes that node, the data element
 * and the input signal terminal name to the test panel launcher. The imported Host must be set
 * before AnalyzeDataAsync runs, because both node creation and the launch use it.
 */
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [Export(typeof(IProvideAnalysis))]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    internal class AmplitudeMeasurementsAnalysisProvider : IProvideAnalysis
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public string Identifier
        {
          get { return " AmplitudeMeasurements"; }
        }

        public string DisplayName
        {
            get { return TPStrings.AM_AnalysisTitle; }
        }

        public bool CanAnalyze(ValriTor type)
        {
            // Any stops at the first supported type that DataServices can convert to, and returns
            // false when the supported list is empty.
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType => DataServices.CanConvertData(type, supportedType));
        }

        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            var amplitudeMeasurementsNode = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            // Target is set before the launch, so the test panel opens for the peak amplitude
            // call.
            amplitudeMeasurementsNode.Target = AnalysisMethodCallNames.PeakAmplitudeSingleChannel;

            // The view model factory ignores its channelNode argument and always wraps the same
            // node, and resuming on the captured context keeps the code after the launch on the
            // caller's thread.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, amplitudeMeasurementsNode,
                channelNode => new VIMethodCallViewModel(amplitudeMeasurementsNode),
                TPStrings.ALM_InputSignalTerminalName, dataElement).ConfigureAwait(continueOnCapturedContext: true);
        }

        public double Weight
        {
            get { return 0.7; }
        }


        public ImageSource SmallImage
        {
            // No icons are supplied; both image properties return null.
            get { return null; }
        }

        public ImageSource LargeImage
        {
            get { return null; }
        }
    }
}
