using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// This class provides helper methods for converting palette content items.
    /// </summary>
    public static class PaletteConverterHelpers
    {
        /// <summary>
        /// Get a unique ID for for the target category (path) referenced in the original VI file.
        /// </summary>
        /// <remarks>
        /// The "path" (in the sense of the category path property) for the pure category items is partial and
        /// needs to be rooted under the pseudo-path associated with the pallet file that owns it, in order
        /// to be fully qualified and unique.
        /// </remarks>
        internal static string GetCategoryUniqueId(PaletteContentCategory category)
        {
            // The hash only makes an ID that is stable for the same input; the algorithm is
            // created through a helper and disposed after one use.
            using (SHA512 sha512 = HashAlgorithmHelper.CreateSHA512())
            {
                // Concatenating the absolute definition name with the display texts of the
                // category and its parent categories roots the partial category path under its
                // owning palette. UTF-16 encoding keeps the ID stable across machines.
                string path = string.Join(":", category.GetSelfAndAncestors().OfType<PaletteContentCategory>().Reverse().Select(c => c.Display));
                byte[] bytes = new UnicodeEncoding().GetBytes(string.Concat(category.Definition.AbsoluteName, path));
                // Base64 of a 64-byte SHA-512 digest is always an 88-character string.
                return Convert.ToBase64String(sha512.ComputeHash(bytes));
            }
        }
    }
}
