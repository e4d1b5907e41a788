/*
 * Exposes the plug-in's localized texts as static properties. Each property looks up the resource
 * key equal to its own name, through a ResourceManager created on first use over this assembly's
 * LocalizedStrings table.
 */
using System.Globalization;
using System.Resources;

namespace NationalInstruments.Digital.SystemDesign.Resources
{
    /// <summary>
    /// Written new: the plug-in's string table (LocalizedStrings.resx beside it), with the strings its files read; the texts
    /// are written from their names.
    /// </summary>
    internal static class LocalizedStrings
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new ResourceManager("NationalInstruments.Digital.SystemDesign.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly));

        /// <summary>
        /// When left null, GetString uses the current UI culture; setting it fixes every lookup
        /// below to one culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// nameof ties the key to the property name, so renaming the property changes the key it
        /// reads; a key missing from the table yields null.
        /// </summary>
        internal static string DigitalSystemDesignpluginSystemModelFeatureName => ResourceManager.GetString(nameof(DigitalSystemDesignpluginSystemModelFeatureName), Culture);

        internal static string PXI_Digital_Pattern_Instrument => ResourceManager.GetString(nameof(PXI_Digital_Pattern_Instrument), Culture);

        internal static string Digital_Pattern_Editor => ResourceManager.GetString(nameof(Digital_Pattern_Editor), Culture);

        internal static string StandardDriverPackageDisplayName => ResourceManager.GetString(nameof(StandardDriverPackageDisplayName), Culture);

        internal static string DriverPackageWith657xDisplayName => ResourceManager.GetString(nameof(DriverPackageWith657xDisplayName), Culture);
    }
}
