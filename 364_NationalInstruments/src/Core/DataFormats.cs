namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides predefined core clipboard format names and standard clipboard formats.
    /// </summary>
    public sealed class DataFormats
    {
        /// <summary>
        /// The private constructor leaves only the static format names usable.
        /// </summary>
        private DataFormats()
        {
        }
        
        /// <summary>
        /// Specifies the system type CLR string.
        /// </summary>
        public static readonly string StringFormat = LocalizationHelpers.NotLocalized("System.String");

        /// <summary>
        /// Specifies the standard clipboard Text format.
        /// </summary>
        public static readonly string Text = LocalizationHelpers.NotLocalized("Text");

        /// <summary>
        /// Specifies the standard clipboard FileDrop format.
        /// </summary>
        public static readonly string FileDrop = LocalizationHelpers.NotLocalized("FileDrop");

        /// <summary>
        /// Specifies the standard clipboard Bitmap format.
        /// </summary>
        public static readonly string Bitmap = LocalizationHelpers.NotLocalized("Bitmap");
    }
}
