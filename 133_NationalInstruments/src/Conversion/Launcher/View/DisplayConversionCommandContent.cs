/*
 * A plain enabled flag, defaulting to true, that a feature set can offer as a service. The
 * extension reads the first such service and treats its absence as disabled.
 */
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Launcher.View
{
    public class DisplayConversionCommandContent : IDisplayConversionCommandContent
    {
        public bool IsEnabled { get; }

        public DisplayConversionCommandContent() : this(true)
        { }

        public DisplayConversionCommandContent(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }
    }

    internal static class ConversionApplicationFeatureSetExtensions
    {
        internal static bool SupportsConversionCommandContent(this IApplicationFeatureSet featureSet)
        {
            var displayCommand = featureSet.QueryService<IDisplayConversionCommandContent>().FirstOrDefault();
            // No registered service, or a null first entry, yields false.
            return displayCommand?.IsEnabled ?? false;
        }
    }
}
