/*
 * Offers a signal correlation analysis to the composition container. It accepts any data type that
 * can be converted to one of the test panel's supported types. When asked, it builds a correlation
 * method-call node and opens a test panel on that node for the given data.
 */
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Design;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Analysis.Design
{
    [System.ComponentModel.Composition.Export(typeof(IProvideAnalysis))]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    internal class SignalCorrelationAnalysisProvider : IProvideAnalysis
    {
        /// <summary>
        /// Set by composition; AnalyzeDataAsync needs it both to create the node and to launch the
        /// panel.
        /// </summary>
        [System.ComponentModel.Composition.Import]
        public ICompositionHost Host { get; set; }

        public string Identifier => "SignalCorrelation";

        public string DisplayName => TPStrings.CORR_AnalysisTitle;

        public bool CanAnalyze(ValriTor type)
        {
            // False when no supported type accepts a conversion from the given type, including
            // when the supported list is empty.
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any((ValriTor supportedType) => DataServices.CanConvertData(type, supportedType));
        }

        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            MocCommonMethodCall node = MocCommonMethodCall.Create(new NationalInstruments.SourceModel.ElementCreateInfo(Host));

            node.Target = AnalysisMethodCallNames.SignalCorrelationAutoSingleChannel;

            // The node is always the auto single-channel variant, whatever the data holds, and the
            // view model factory ignores its argument and wraps that same node.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(Host, node, channelNode => new VIMethodCallViewModel(node),
                TPStrings.CORR_CrossCorrelationDataMenuXInput, 
                dataElement);
        }

       
        public double Weight => 1.2;
        public System.Windows.Media.ImageSource SmallImage => null;

        public System.Windows.Media.ImageSource LargeImage => null;
    }
}
