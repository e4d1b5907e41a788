using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;


namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Holds information about whether or not a debug launch is in progress
    /// </summary>
    internal static class LaunchingDebugInProgress
    {
        /// <summary>
        /// The name for the property that stores whether or not the launching debug is in progress
        /// </summary>
        private const string LaunchingDebugInProgressPropertyName = "LaunchingDebugInProgress";

        /// <summary>
        /// The symbol for the property that stores whether or not the launching debug is in progress
        /// </summary>
        public static readonly PropertySymbol LaunchingDebugInProgressPropertySymbol =
            new PropertySymbol(XName.Get(LaunchingDebugInProgressPropertyName, "http://www.vendor.example/GComponent.xsd"), false, typeof(bool), typeof(LaunchingDebugInProgress), PropertySymbolAttributes.PreferRawCompareExchangeSet);

        /// <summary>
        /// Gets whether or not the code is currently launching debug
        /// </summary>
        /// <param name="componentEnvoy">The component envoy</param>
        /// <returns>True if the code is currently launching debug, otherwise False.</returns>
        public static bool IsLaunchingDebugInProgress(this Envoy componentEnvoy)
        {
            // A null envoy is rejected here rather than surfacing as a failure inside the property
            // lookup.
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");
            // The symbol declares false as its default, so an envoy that never had the flag set
            // reads as not launching.
            return componentEnvoy.GetPropertyValue<bool>(LaunchingDebugInProgressPropertySymbol);
        }

        /// <summary>
        /// Sets whether or not the code is currently launching debug
        /// </summary>
        /// <param name="componentEnvoy">The component envoy</param>
        /// <param name="isLaunchingDebugInProgress">True if the code is currently launching debug, otherwise False.</param>
        public static void SetLaunchingDebugInProgress(this Envoy componentEnvoy, bool isLaunchingDebugInProgress)
        {
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");
            // The symbol is declared with PreferRawCompareExchangeSet, so this write follows that
            // set mode for the boolean flag.
            componentEnvoy.SetPropertyValue(LaunchingDebugInProgressPropertySymbol, isLaunchingDebugInProgress);
        }
    }
}
