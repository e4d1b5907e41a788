using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Written new (ConversionFeatureSetProviderExtensions names them): the wizard's feature set for the classic
    /// readiness, titled as the conversion tool.
    /// </summary>
    public class ConvertFeatureSetProvider : IConversionFeatureSetProvider
    {
        public CodeReadiness CodeReadiness => CodeReadiness.Classic;

        public string ApplicationTitle => ConversionWizardHelpers.GetConversionToolTitle();
    }

    /// <summary>
    /// The wizard's feature set for the next readiness (and every other), titled as the conversion tool.
    /// </summary>
    public class ConvertNextFeatureSetProvider : IConversionFeatureSetProvider
    {
        public CodeReadiness CodeReadiness => CodeReadiness.Next;

        public string ApplicationTitle => ConversionWizardHelpers.GetConversionToolTitle();
    }
}
