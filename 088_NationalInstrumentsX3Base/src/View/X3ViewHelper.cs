namespace NationalInstruments.X3.Base.View
{
    using System;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Help for Views.
    /// </summary>
    public static class X3ViewHelper
    {
        /// <summary>
        /// Turns a string into an ImageSource.
        /// </summary>
        public static ImageSource NameToImageSource(string name)
        {
            return new BitmapImage(NameToUri(name));
        }

        private static string GetNamePlusFolderAndExtension(string name)
        {
            // Example: "Save" becomes "Resources/Save.png".
            return "Resources/" + name + ".png";
        }

        /// <summary>
        /// Turns a string into a Relative Uri.
        /// </summary>
        public static Uri NameToUri(string name)
        {
            return new Uri(GetNamePlusFolderAndExtension(name), UriKind.Relative);
        }

        /// <summary>
        /// Turns a string into a Uri.
        /// </summary>
        public static Uri AssemblyLocationAndNameToUri(string assemblyLocation, string name)
        {
            // The assembly location is prepended unchanged, so it must already end with a
            // separator; the result is still a relative URI.
            return new Uri(assemblyLocation + GetNamePlusFolderAndExtension(name), UriKind.Relative);
        }

        /// <summary>
        /// Appends the suffix only if true.
        /// </summary>
        public static string AppendIfTrue(string baseString, string suffix, bool doAppend)
        {
            // Example: ("Icon", "_Selected", true) gives "Icon_Selected"; with false it gives
            // "Icon".
            return baseString + (doAppend ? suffix : string.Empty);
        }
    }
}
