using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The localized strings of a file for the current UI culture, attached to its envoy (or its envoy manager) once they
    /// are loaded, so later asks reuse them. Written new (declared in no part): 309's type definition view models read
    /// the localized values of a type definition's controls from them.
    /// </summary>
    public static class LocalizedStringsAttachment
    {
        private static readonly ConditionalWeakTable<object, Dictionary<string, LocalizedStringsDictionary>> _attached =
            new ConditionalWeakTable<object, Dictionary<string, LocalizedStringsDictionary>>();

        /// <summary>
        /// Gets the localized strings of the envoy's file for the current UI culture: the ones attached already, else those
        /// loaded from the culture folder beside the file (364's GetLocalizedStringsDictionaryFromCultureFolder), attached.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The strings; null when the file has none (or the envoy no file).</returns>
        public static LocalizedStringsDictionary GetLocalizedStringsDictionaryAttachIfNecessary(this Envoy envoy)
        {
            return GetOrLoad(envoy, envoy?.GetFilePath());
        }

        /// <summary>
        /// Gets the localized strings of the envoy manager's file (a project's own file) for the current UI culture, as
        /// <see cref="GetLocalizedStringsDictionaryAttachIfNecessary(Envoy)"/> does for an envoy.
        /// </summary>
        /// <param name="envoyManager">The envoy manager.</param>
        /// <returns>The strings; null when the file has none.</returns>
        public static LocalizedStringsDictionary GetLocalizedStringsDictionaryAttachIfNecessary(this EnvoyManager envoyManager)
        {
            return GetOrLoad(envoyManager, envoyManager?.StoragePath);
        }

        /// <summary>
        /// Attaches localized strings to the envoy for the current UI culture, in place of any attached or loaded before
        /// (351's test panel preview gives its clone of a VI, read from a stream and so without a file, the original's).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="dictionary">The strings.</param>
        public static void SetLocalizedStringsDictionary(this Envoy envoy, LocalizedStringsDictionary dictionary)
        {
            var byCulture = _attached.GetOrCreateValue(envoy);
            lock (byCulture)
            {
                byCulture[CultureInfo.CurrentUICulture.Name] = dictionary;
            }
        }

        private static LocalizedStringsDictionary GetOrLoad(object owner, string filePath)
        {
            if (owner == null)
            {
                return null;
            }
            var culture = CultureInfo.CurrentUICulture;
            var byCulture = _attached.GetOrCreateValue(owner);
            lock (byCulture)
            {
                LocalizedStringsDictionary dictionary;
                if (!byCulture.TryGetValue(culture.Name, out dictionary) && !string.IsNullOrEmpty(filePath))
                {
                    dictionary = filePath.GetLocalizedStringsDictionaryFromCultureFolder(culture);
                    byCulture[culture.Name] = dictionary;
                }
                return dictionary;
            }
        }
    }
}
