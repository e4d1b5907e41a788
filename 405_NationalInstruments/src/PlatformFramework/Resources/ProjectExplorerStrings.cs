namespace NationalInstruments
{
    /// <summary>
    /// The strings of ProjectExplorerStrings (the table ProjectExplorerStrings.resx beside this file).
    /// </summary>
    public static class ProjectExplorerStrings
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>Gets the resource manager of the table.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new global::System.Resources.ResourceManager("NationalInstruments.PlatformFramework.Resources.ProjectExplorerStrings", typeof(ProjectExplorerStrings).Assembly));

        /// <summary>Gets or sets the culture the strings are looked up in (null: the current UI culture).</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Gets the string DialogTitle_Delete.</summary>
        public static string DialogTitle_Delete => ResourceManager.GetString("DialogTitle_Delete", Culture);

        /// <summary>Gets the string DialogTitle_EditError.</summary>
        public static string DialogTitle_EditError => ResourceManager.GetString("DialogTitle_EditError", Culture);

        /// <summary>Gets the string Error_CannotOpenFile.</summary>
        public static string Error_CannotOpenFile => ResourceManager.GetString("Error_CannotOpenFile", Culture);

        /// <summary>Gets the string Error_ProjectInfoIconSaveFailed.</summary>
        public static string Error_ProjectInfoIconSaveFailed => ResourceManager.GetString("Error_ProjectInfoIconSaveFailed", Culture);

        /// <summary>Gets the string Error_ProjectItem_DeleteFailedLockedByApplication.</summary>
        public static string Error_ProjectItem_DeleteFailedLockedByApplication => ResourceManager.GetString("Error_ProjectItem_DeleteFailedLockedByApplication", Culture);

        /// <summary>Gets the string Error_UnableToSaveFile.</summary>
        public static string Error_UnableToSaveFile => ResourceManager.GetString("Error_UnableToSaveFile", Culture);

        /// <summary>Gets the string ReadOnlySuffix.</summary>
        public static string ReadOnlySuffix => ResourceManager.GetString("ReadOnlySuffix", Culture);

        /// <summary>Gets the string Warning_DeleteItemsAndSendToRecycleBin.</summary>
        public static string Warning_DeleteItemsAndSendToRecycleBin => ResourceManager.GetString("Warning_DeleteItemsAndSendToRecycleBin", Culture);

        /// <summary>Gets the string Warning_DeleteItemsNoRecycleBin.</summary>
        public static string Warning_DeleteItemsNoRecycleBin => ResourceManager.GetString("Warning_DeleteItemsNoRecycleBin", Culture);

        /// <summary>Gets the string Warning_DeleteProjectItems.</summary>
        public static string Warning_DeleteProjectItems => ResourceManager.GetString("Warning_DeleteProjectItems", Culture);
    }
}
