/*
 * Holds string keys for Dfir messages. CNodeDfirNode uses ActionMessage both to clear old messages
 * and to set its informational progress messages, so both calls must use the same key.
 */
#region Using Directives

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

#endregion

namespace NationalInstruments.Restricted.CCode.Build.Dfir
{
    /// <summary>
    /// Dfir message keys
    /// </summary>
    internal static class DfirMessageKeys
    {
        internal const string CodeParse = "NationalInstruments.Restricted.CCode.Build.Dfir.CodeParse";
        internal const string LibraryBuild = "NationalInstruments.Restricted.CCode.Build.Dfir.LibraryBuild";
        internal const string ActionMessage = "NationalInstruments.Restricted.CCode.Build.Dfir.ActionMessage";
        /// <summary>
        /// Unlike the three keys above, these five are bare names without the namespace prefix.
        /// </summary>
        internal const string DocumentErrorMessage = "DocumentErrorMessage";
        internal const string Description = "Description";
        internal const string TextRange = "TextRange";
        internal const string FilePath = "FilePath";
        internal const string CompiledFile = "CompiledFile";
    }
}
