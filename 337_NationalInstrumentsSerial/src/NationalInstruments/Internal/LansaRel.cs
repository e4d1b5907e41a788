/*
 * Sets assembly-wide resource-language and code-analysis attributes, and holds product and file
 * version values as constants.
 */
[assembly: System.Resources.NeutralResourcesLanguage("en-US")]
[assembly: System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1014:MarkAssembliesWithClsCompliant", Justification = "By design since this is not a public library.")]

#pragma warning disable SA1649
namespace NationalInstruments.Internal
#pragma warning restore SA1649
{
    internal class LansaRel
    {
        /// <summary>
        /// Being const, these values are copied into any code that uses them at compile time, so
        /// that code must be rebuilt to pick up a change.
        /// </summary>
        public const string Version = "9.0.0.0";
        public const string ReadableFileVersion = "9.10.0f685";
        public const string FileVersion = "9.10.0.49837";
        public const string ProductVersion = "2023 Q4";
        public const int FileBuildYear = 2023;
    }
}
