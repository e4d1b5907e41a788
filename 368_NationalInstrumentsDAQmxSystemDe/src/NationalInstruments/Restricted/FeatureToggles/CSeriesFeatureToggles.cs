using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
   /// <summary>
   /// Contains a list of all feature toggle names available for use under CSeries hardware.
   /// </summary>
   [ExportFeatureToggles]
   [ExposeFeatureToggle("C Series", "Include C Series FPGA content for modules supported in D4T", IncludeCSeriesFpgaSupportD4T, CodeReadiness.Complete, new string[] { })]
   [ExposeFeatureToggle("C Series", "Include C Series FPGA content for other modules", IncludeCSeriesFpgaSupportOther)]
   public class CSeriesFeatureToggles : FeatureTogglesProvider<CSeriesFeatureToggles>
   {
      /// <summary>
      /// Feature prefix for all C-Series feature toggles.
      /// </summary>
      private const string FeaturePrefix = "CSeries.FeatureToggle.";

      /// <summary>
      /// Used to create a group of CSeries feature toggles in the UI.
      /// </summary>
      private const string Category = "C Series";

      /// <summary>
      /// Used for building custom CSeries releases that do not include C Series FPGA content for modules supported in DAQmxForTest
      /// </summary>
      public const string IncludeCSeriesFpgaSupportD4T = FeaturePrefix + "IncludeCSeriesFpgaSupportD4T";

      // Kept next to the toggle name, though the exposed attribute above repeats this text as a
      // literal rather than referencing the constant.
      private const string IncludeCSeriesFpgaSupportD4TDescription = "Include C Series FPGA content for modules supported in D4T";

      /// <summary>
      /// Used for building custom CSeries releases that do not include C Series FPGA content for modules not supported in DAQmxForTest
      /// </summary>
      private const string IncludeCSeriesFpgaSupportOther = FeaturePrefix + "IncludeCSeriesFpgaSupportOther";

      // Kept next to the toggle name, though the exposed attribute above repeats this text as a
      // literal rather than referencing the constant.
      private const string IncludeCSeriesFpgaSupportOtherDescription = "Include C Series FPGA content for other modules";

      /// <summary>
      /// Indicates whether C-Series FPGA support for modules supported in DAQmxForTest is enabled.
      /// </summary>
      public static bool IsCSeriesFpgaSupportD4TEnabled => _cSeriesFpgaD4T.IsEnabled;

      /// <summary>
      /// Indicates whether C-Series FPGA support for modules not supported in DAQmxForTest is enabled.
      /// </summary>
      public static bool IsCSeriesFpgaSupportOtherEnabled => _cSeriesFpgaOther.IsEnabled;

      // The toggle name must be a constant declared before these caches are read, and the same
      // string must appear in the exposed attribute so the UI toggle and this cache refer to one
      // feature.
      private static readonly FeatureToggleValueCache _cSeriesFpgaD4T = CreateFeatureToggleValueCache(IncludeCSeriesFpgaSupportD4T);
      // Private name, so other code can only query this toggle through
      // IsCSeriesFpgaSupportOtherEnabled.
      private static readonly FeatureToggleValueCache _cSeriesFpgaOther = CreateFeatureToggleValueCache(IncludeCSeriesFpgaSupportOther);
   }
}
