/*
 * Holds the assembly's version values as constants: four-part Version and FileVersion strings plus
 * readable, product and build-year forms. Being const, each value is copied into any code that
 * uses it when that code is built.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// The three suppressions turn off code-analysis warnings for unused locals, unused private
    /// fields and uncalled private code on this class.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1804:RemoveUnusedLocals", Justification = "This class should not be called.")]
    [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "This class should not be called.")]
    [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This class should not be called.")]
    internal class LansaRel
    {
        // The version strings format is "<major>.<minor>.<build>.<revision>".
        public const string Version = "23.0.0.0";
        public const string ReadableFileVersion = "23.8.0f779";       // This version string is for user readability.
        public const string FileVersion = "23.8.0.49931";
        public const string ProductVersion = "2023 Q4";
        public const int FileBuildYear = 2023;
    }
}
