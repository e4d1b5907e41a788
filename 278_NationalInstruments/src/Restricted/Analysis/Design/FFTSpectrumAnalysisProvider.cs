using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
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
    public class FFTSpectrumAnalysisProvider : IProvideAnalysis
    {
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets an identifier for this analysis, guaranteed to be unique with respect to
        /// all other analyses in the system.
        /// </summary>
        public string Identifier
        {
            // The value is matched against other analyses' identifiers, so keep its spelling as
            // is; changing it breaks anything that keys on this string.
            get { return "SprectralMeasurements"; }
        }

        /// <summary>
        /// Gets a human-readable name for this analysis.
        /// </summary>
        public string DisplayName
        {
            get { return TPStrings.SM_AnalysisTitle; }
        }

        /// <summary>
        /// Determines whether or not this instance supports analyzing data
        /// of the specified type.
        /// </summary>
        /// <param name="type">An <see cref="ValriTor"/> to test</param>
        public bool CanAnalyze(ValriTor type)
        {
            // The data is accepted when it converts to any one supported type, so no exact type
            // match is needed; an empty supported list rejects everything.
            return BaseAnalysisTestPanelViewModel.SupportedDataTypes.Any(supportedType => DataServices.CanConvertData(type, supportedType));
        }

        /// <summary>
        /// Performs an analysis for the given <see cref="IDataElement"/>.
        /// </summary>
        /// <param name="dataElement"> The <see cref="IDataElement"/> on which the analysis is to be performed. </param>
        public async Task AnalyzeDataAsync(IDataElement dataElement)
        {
            // A fresh method call is built on every invocation, so each launched panel owns its
            // own node.
            var vi = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
            vi.Target = AnalysisMethodCallNames.FFTSpectrumMagPhaseContinuousSingleChannel;
            // The view model factory ignores its argument and always wraps the outer node, so it
            // binds to the call created above.
            await AnalysisTestPanelLauncher.LaunchTestPanelAsync(
                Host,
                vi,
                channelNode => // Node is passed in but isn't actually used.
                    new VIMethodCallViewModel(vi),
                TPStrings.SM_InputMenuTitle,
                dataElement);
        }

        /// <summary>
        /// Gets a double value representing the relative weight of this provider.
        /// Lower values will sort earlier in the list of matching providers.
        /// </summary>
        public double Weight
        {
            // Sorts ahead of the filter provider, which weighs 0.4, in the list of matching
            // providers.
            get { return 0.1; }
        }

        /// <summary>
        /// Gets an icon for this provider.
        /// </summary>
        public ImageSource SmallImage
        {
            get { return (ImageSource)ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/SpectralMeasurements_16x16.png"); }
        }

        /// <summary>
        /// Gets an icon for this provider.
        /// </summary>
        public ImageSource LargeImage
        {
            // Both icon sizes load the same 16x16 resource, and each get loads it again.
            get { return (ImageSource)ResourceHelpers.LoadImage(this, @"TestPanel/Resources/AnalysisProviderIcons/SpectralMeasurements_16x16.png"); }
        }
    }
}
