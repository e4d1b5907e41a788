namespace NationalInstruments.NativeTarget.Compiler.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// A strongly-typed resource class for looking up the titles of the native target's message attributes
    /// (written new: the user message provider and the VI compile handler name it; its strings are in the .resx beside it).
    /// </summary>
    internal class NativeTargetCategoryAttributeTitles
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NationalInstruments.NativeTarget.Compiler.Resources.NativeTargetCategoryAttributeTitles", typeof(NativeTargetCategoryAttributeTitles).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Missing Type.
        /// </summary>
        internal static string MissingType => ResourceManager.GetString("MissingType", resourceCulture);
    }
}
