namespace NationalInstruments.PlatformFramework.Resources
{
    /// <summary>
    /// The strings of ExceptionStrings (the table ExceptionStrings.resx beside this file).
    /// </summary>
    public static class ExceptionStrings
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>Gets the resource manager of the table.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new global::System.Resources.ResourceManager("NationalInstruments.PlatformFramework.Resources.ExceptionStrings", typeof(ExceptionStrings).Assembly));

        /// <summary>Gets or sets the culture the strings are looked up in (null: the current UI culture).</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Gets the string EmptySourceFile.</summary>
        public static string EmptySourceFile => ResourceManager.GetString("EmptySourceFile", Culture);

        /// <summary>Gets the string FindViewModelElementNotInDocument (format: the document's title).</summary>
        public static string FindViewModelElementNotInDocument => ResourceManager.GetString("FindViewModelElementNotInDocument", Culture);

        /// <summary>Gets the string FindViewModelFileNotFound (format: the file's name).</summary>
        public static string FindViewModelFileNotFound => ResourceManager.GetString("FindViewModelFileNotFound", Culture);

        /// <summary>Gets the string InvalidSourceFile.</summary>
        public static string InvalidSourceFile => ResourceManager.GetString("InvalidSourceFile", Culture);

        /// <summary>Gets the string RootNotSourceFile.</summary>
        public static string RootNotSourceFile => ResourceManager.GetString("RootNotSourceFile", Culture);
    }
}
