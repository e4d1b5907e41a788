using System.Globalization;
using System.Resources;

namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Resources
{
    /// <summary>
    /// The real-time system diagram's string table: the display names of the software packages a real-time target
    /// requires (LocalizedStrings.resx beside this file).
    /// </summary>
    internal static class LocalizedStrings
    {
        private static readonly ResourceManager _resourceManager =
            new ResourceManager("NationalInstruments.Restricted.RealTime.SystemDiagram.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly);

        /// <summary>Gets the display name of the real-time module package.</summary>
        internal static string RealTimeModuleName => _resourceManager.GetString(nameof(RealTimeModuleName), CultureInfo.CurrentUICulture);

        /// <summary>Gets the display name of the real-time runtime package a target requires.</summary>
        internal static string RealTimeRuntimePackageName => _resourceManager.GetString(nameof(RealTimeRuntimePackageName), CultureInfo.CurrentUICulture);

        /// <summary>Gets the display name of the current real-time runtime package a target may have.</summary>
        internal static string CurrentRealTimeRuntimePackageName => _resourceManager.GetString(nameof(CurrentRealTimeRuntimePackageName), CultureInfo.CurrentUICulture);
    }
}
