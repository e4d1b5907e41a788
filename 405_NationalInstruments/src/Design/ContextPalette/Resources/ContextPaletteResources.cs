namespace NationalInstruments.Design.ContextPalette.Resources
{
    /// <summary>
    /// The strings of the context palette and favorites (the table ContextPaletteResources.resx beside this file;
    /// written from the names its users read, as no part held it).
    /// </summary>
    public static class ContextPaletteResources
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        /// <summary>Gets the resource manager of the table.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            _resourceManager ?? (_resourceManager = new global::System.Resources.ResourceManager("NationalInstruments.Design.ContextPalette.Resources.ContextPaletteResources", typeof(ContextPaletteResources).Assembly));

        /// <summary>Gets or sets the culture the strings are looked up in (null: the current UI culture).</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Gets the string AddFavoriteContextMenu.</summary>
        public static string AddFavoriteContextMenu => ResourceManager.GetString("AddFavoriteContextMenu", Culture);

        /// <summary>Gets the string RemoveFavoriteContextMenu.</summary>
        public static string RemoveFavoriteContextMenu => ResourceManager.GetString("RemoveFavoriteContextMenu", Culture);

        /// <summary>Gets the string Favorites.</summary>
        public static string Favorites => ResourceManager.GetString("Favorites", Culture);

        /// <summary>Gets the string Create.</summary>
        public static string Create => ResourceManager.GetString("Create", Culture);

        /// <summary>Gets the string Insert.</summary>
        public static string Insert => ResourceManager.GetString("Insert", Culture);

        /// <summary>Gets the string Replace.</summary>
        public static string Replace => ResourceManager.GetString("Replace", Culture);

        /// <summary>Gets the string Home.</summary>
        public static string Home => ResourceManager.GetString("Home", Culture);

        /// <summary>Gets the string RightClick.</summary>
        public static string RightClick => ResourceManager.GetString("RightClick", Culture);
    }
}
