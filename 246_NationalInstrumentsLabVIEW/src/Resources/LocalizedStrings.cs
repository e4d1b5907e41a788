namespace NationalInstruments.LabVIEW.Resources
{
    /// <summary>
    /// The string table of NationalInstruments.LabVIEW.Core (written new: its resource class is not in the tree; the members
    /// are the names the code reads, the market segment texts are read by name; LocalizedStrings.resx beside it holds the table).
    /// </summary>
    public static class LocalizedStrings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>Returns the cached ResourceManager instance used by this class.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager(
                "NationalInstruments.LabVIEW.Resources.LocalizedStrings", typeof(LocalizedStrings).Assembly));

        /// <summary>Overrides the current thread's CurrentUICulture for lookups through this class.</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        public static string Error_MissingFeatures => ResourceManager.GetString("Error_MissingFeatures", Culture);
        public static string MissingFeature_KB_Text => ResourceManager.GetString("MissingFeature_KB_Text", Culture);
        public static string MarketSegmentChooser_CommsRecommendedTitle => ResourceManager.GetString("MarketSegmentChooser_CommsRecommendedTitle", Culture);
        public static string MarketSegmentChooser_CommsRecommendedBody => ResourceManager.GetString("MarketSegmentChooser_CommsRecommendedBody", Culture);
        public static string MarketSegmentChooser_NxgNotRecommendedForSmartMachinesTitle => ResourceManager.GetString("MarketSegmentChooser_NxgNotRecommendedForSmartMachinesTitle", Culture);
        public static string MarketSegmentChooser_NxgNotRecommendedForSmartMachinesBody => ResourceManager.GetString("MarketSegmentChooser_NxgNotRecommendedForSmartMachinesBody", Culture);
        public static string MarketSegmentChooser_NxgNotRecommendedForTeachingTitle => ResourceManager.GetString("MarketSegmentChooser_NxgNotRecommendedForTeachingTitle", Culture);
        public static string MarketSegmentChooser_NxgNotRecommendedForTeachingBody => ResourceManager.GetString("MarketSegmentChooser_NxgNotRecommendedForTeachingBody", Culture);
        public static string MarketSegmentChooser_WelcomeMessageWithUserName => ResourceManager.GetString("MarketSegmentChooser_WelcomeMessageWithUserName", Culture);
        public static string MarketSegmentChooser_WelcomeMessageWithoutUserName => ResourceManager.GetString("MarketSegmentChooser_WelcomeMessageWithoutUserName", Culture);
        public static string UserAccountSettingsPreferencePage_PageTitle => ResourceManager.GetString("UserAccountSettingsPreferencePage_PageTitle", Culture);
    }
}
