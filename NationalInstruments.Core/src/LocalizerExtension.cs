// Interim for NationalInstruments.Core.LocalizerExtension, whose full copy stands in 364_NationalInstruments
// (not in the build yet): only the members that X3Localizer (039) uses. X3Localizer supplies ProvideValue.
// When 364 comes into the build this file goes and 039 references 364 instead.
using System.Windows.Markup;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Markup extension that provides a localized string for a key.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public abstract class LocalizerExtension : MarkupExtension
    {
        /// <summary>
        /// The key of the string to look up.
        /// </summary>
        public string Key { get; set; }
    }
}
