namespace NationalInstruments.Desktop.Resources
{
    /// <summary>
    /// The string table of NationalInstruments.Desktop.SystemDesign (written new: its resource class is not in the tree; the
    /// members are the names the code reads; LocalizedStrings.resx beside it holds the table).
    /// </summary>
    public static class LocalizedStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>Returns the cached ResourceManager instance used by this class.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager(
                "NationalInstruments.Desktop.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly));

        /// <summary>Overrides the current thread's CurrentUICulture for lookups through this class.</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string DesktopCatalogBuilder_PCDesktopDefaultModelName => ResourceManager.GetString("DesktopCatalogBuilder_PCDesktopDefaultModelName", Culture);
        public static string DesktopComputerDisplayName => ResourceManager.GetString("DesktopComputerDisplayName", Culture);
        public static string DevSystemCommands_ShowDevSystem => ResourceManager.GetString("DevSystemCommands_ShowDevSystem", Culture);
        public static string DevSystemDisplayName => ResourceManager.GetString("DevSystemDisplayName", Culture);
        public static string LiveView_TargetSelectorSection_DisplayName => ResourceManager.GetString("LiveView_TargetSelectorSection_DisplayName", Culture);
    }
}
