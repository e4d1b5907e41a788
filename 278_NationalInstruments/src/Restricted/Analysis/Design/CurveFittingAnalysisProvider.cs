using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
   /// <summary>
   /// Curve fitting analysis provider
   /// </summary>
   [Export(typeof(IProvideAnalysis))]
   [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
   public class CurveFittingAnalysisProvider : IProvideAnalysis
   {
      /// <summary>
      /// Gets the host.
      /// </summary>
      /// <value>
      /// The host.
      /// </value>
      [Import]
      public ICompositionHost Host
      {
          get;
          set;
      }

      /// <summary>
      /// Gets the id for this Analysis Provider.
      /// </summary>
      public string Identifier
      {
         get
         {
            // Fixed identifier for this analysis; changing it breaks anything that looks the
            // provider up by this string.
            return "CurveFit";
         }
      }

      /// <summary>
      /// Gets the name to display for the associated analysis.
      /// </summary>
      public string DisplayName
      {
         get
         {
            return TPStrings.CF_Title;
         }
      }

      /// <summary>
      /// Gets whether this analysis can operate on the given type of data.
      /// </summary>
      /// <param name="type">The type of data.</param>
      /// <returns>Returns true if that data type can be analyzed; otherwise, false.</returns>
      public bool CanAnalyze(ValriTor type)
      {
         // The data is accepted if it converts to any one of the shared supported types, so this
         // stays in step with the base test panel view model.
         foreach (
             ValriTor supportedType in BaseAnalysisTestPanelViewModel.SupportedDataTypes
             )
         {
            if (NationalInstruments.DataTypes.DataServices.CanConvertData(type, supportedType))
            {
               return true;
            }
         }

         return false;
      }

      /// <summary>
      /// Analyzes the data using the Test Panel.
      /// </summary>
      /// <param name="dataElement">The data element to analyze.</param>
      /// <returns>Asynchronous task.</returns>
      public async Task AnalyzeDataAsync(IDataElement dataElement)
      {
         // A fresh method call node is created per launch and starts as the single-channel linear
         // fit; the panel lets the user switch methods afterwards.
         MocCommonMethodCall node = MocCommonMethodCall.Create(new ElementCreateInfo(Host));
         node.Target = AnalysisMethodCallNames.LinearFitWaveformSingleChannel;

         // The view model factory ignores its argument and always wraps the node created above;
         // "Signal" names the terminal that receives the data element.
         await AnalysisTestPanelLauncher.LaunchTestPanelAsync<MocCommonMethodCall>(Host,
             node,
             channelNode => new VIMethodCallViewModel(node),
             "Signal",
             dataElement);
      }

      public double Weight
      {
         // Fixed ordering weight reported to the host among analysis providers.
         get { return 0.2; }
      }

      public ImageSource SmallImage
      {
         get
         {
            return ResourceHelpers.LoadImage(this,
               "TestPanel/Resources/AnalysisProviderIcons/CurveFittingLinear_16x16.png");
         }
      }

      public ImageSource LargeImage
      {
         // Uses the same 16x16 image as SmallImage.
         get { return ResourceHelpers.LoadImage(this, "TestPanel/Resources/AnalysisProviderIcons/CurveFittingLinear_16x16.png"); }
      }
   }
}
