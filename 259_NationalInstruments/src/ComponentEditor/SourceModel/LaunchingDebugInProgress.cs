using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Property symbol attached to component envoys that tracks whether a debug launch is in progress.
    /// </summary>
    internal static class LaunchingDebugInProgress
    {
        /// <summary>
        /// Defines the <see cref="PropertySymbol"/> which stores the value for whether
        /// the envoy is launching from debug.
        /// </summary>
        public static readonly PropertySymbol LaunchingDebugInProgressPropertySymbol =
            new PropertySymbol(XName.Get(LaunchingDebugInProgressPropertyName, ComponentDefinition.XmlNamespace),
                false, typeof(bool), typeof(LaunchingDebugInProgress), (PropertySymbolAttributes)34);

        /// <summary>
        /// Because this is a const, it is set before the symbol above is initialized, even though
        /// it is declared after it.
        /// </summary>
        private const string LaunchingDebugInProgressPropertyName = "LaunchingDebugInProgress";

        /// <summary>
        /// For a given envoy, return the value of the LaunchingDebugInProgress property.
        /// </summary>
        /// <param name="componentEnvoy">Envoy to read the property from.</param>
        /// <returns>The value of the LaunchingDebugInProgress property</returns>
        public static bool IsLaunchingDebugInProgress(this Envoy componentEnvoy)
        {
            // A null envoy is rejected here, before any property access.
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");

            // The unboxing cast relies on the symbol being typed bool. An envoy that was never set
            // reads the default, false.
            return (bool)componentEnvoy.GetPropertyValue(LaunchingDebugInProgressPropertySymbol);
        }

        /// <summary>
        /// Save the value of the LaunchingDebugInProgress property onto the envoy.
        /// </summary>
        /// <param name="componentEnvoy">Envoy to save the property to.</param>
        /// <param name="isLaunchingDebugInProgress">The new value to save to the envoy.</param>
        public static void SetLaunchingDebugInProgress(this Envoy componentEnvoy, bool isLaunchingDebugInProgress)
        {
            // A null envoy is rejected here, before any property access.
            Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");

            componentEnvoy.SetPropertyValue(LaunchingDebugInProgressPropertySymbol, isLaunchingDebugInProgress);
        }
    }
}
