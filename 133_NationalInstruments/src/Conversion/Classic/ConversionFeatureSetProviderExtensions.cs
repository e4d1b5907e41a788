/*
 * Turns a CodeReadiness value into a conversion feature set provider, creating a new instance on
 * every call.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Extensions to CodeReadiness
    /// </summary>
    public static class ConversionFeatureSetProviderExtensions
    {
        /// <summary>
        /// Creates the feature set provider.
        /// </summary>
        /// <param name="codeReadiness"></param>
        /// <returns></returns>
        public static IConversionFeatureSetProvider CreateFeatureSetProvider(this CodeReadiness codeReadiness)
        {
            switch (codeReadiness)
            {
                case CodeReadiness.Classic:
                    return new ConvertFeatureSetProvider();
                case CodeReadiness.Next:
                    return new ConvertNextFeatureSetProvider();
                // Any value other than Classic or Next also gets the Next provider, so the method
                // never falls through without a provider.
                default:
                    return new ConvertNextFeatureSetProvider();
            }
        }
    }
}
