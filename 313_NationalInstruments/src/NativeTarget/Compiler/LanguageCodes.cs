/*
 * Builds 16-bit language identifiers: a neutral one packed from primary and sub-language codes,
 * and one taken from the current thread's UI culture LCID.
 */
using System.Threading;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Language codes map to the FRow.h file.
    /// </summary>
    internal static class LanguageCodes
    {
        const ushort LANG_NEUTRAL = 0;
        const ushort SUBLANG_NEUTRAL = 0;

        static ushort MakeLanguageId(ushort primaryLanhuage, ushort subLanguage)
        {
            // The sub-language goes in bits 10 and up and the primary language in the low 10 bits;
            // for example, primary 9 and sub 1 give (1 << 10) | 9 = 1033, and two zeros give 0.
            return (ushort)((subLanguage << 10) | primaryLanhuage);
        }

        internal static ushort NeutralLanguageIdentifier
        {
            get
            {
                return MakeLanguageId(LANG_NEUTRAL, SUBLANG_NEUTRAL);
            }
        }

        internal static ushort CurrentUiCultureLanguageIdentifier
        {
            get
            {
                var id = Thread.CurrentThread.CurrentUICulture.LCID;

                // The cast keeps only the low 16 bits of the LCID and drops any higher bits.
                return (ushort)id;
            }
        }
    }
}
