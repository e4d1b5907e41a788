/*
 * Supplies a conversion feature set marked with internal code readiness. Its application title is
 * the futures conversion tool's title-bar text from the wizard resources.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    internal class ConvertFuturesFeatureSetProvider : IConversionFeatureSetProvider
    {
        public CodeReadiness CodeReadiness => CodeReadiness.Internal;

        public string ApplicationTitle => ConversionWizardResources.ConversionFutureToolTitleBar;
    }
}
