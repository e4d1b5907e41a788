namespace NationalInstruments.Restricted.UsageDataLogging.Resources
{
    /// <summary>
    /// The strings of the CEIP preferences page (the table LocalizedStrings.resx beside this file).
    /// </summary>
    public static class LocalizedStrings
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>Gets the resource manager of the table.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new global::System.Resources.ResourceManager("NationalInstruments.Restricted.UsageDataLogging.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly));

        /// <summary>Gets or sets the culture the strings are looked up in (null: the current UI culture).</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Gets the name of the preferences page.</summary>
        public static string CeipPreferences_DisplayName => ResourceManager.GetString("CeipPreferences_DisplayName", Culture);

        /// <summary>Gets the status text shown while the user takes part.</summary>
        public static string CeipPreferences_CeipEnabledText => ResourceManager.GetString("CeipPreferences_CeipEnabledText", Culture);

        /// <summary>Gets the status text shown while the user does not take part.</summary>
        public static string CeipPreferences_CeipDisabledText => ResourceManager.GetString("CeipPreferences_CeipDisabledText", Culture);
    }
}
