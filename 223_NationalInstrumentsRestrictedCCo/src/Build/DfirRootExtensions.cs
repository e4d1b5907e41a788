/*
 * Turns a parser error into a DFIR message on a DfirRoot. The descriptor and category depend on
 * the error level and on whether the error came from a library build. The message attributes are
 * stored under the names that CCodeMocReflector reads back when it reports them.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.CCode.Build.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Build
{
    internal static class DfirRootExtensions
    {
        public static void AddDfirError(this DfirRoot targetDfir, IParserError error, QualifiedName compiledFile,
            bool forLibraryBuild)
        {
            // Only ErrorLevel.Error picks an error descriptor; every other level picks a warning
            // descriptor. For example, a Message-level parse error with forLibraryBuild false gets
            // SourceFileSemanticAnalysisWarning, while its severity below becomes Advisory.
            var msgDescriptor = error.Level == ErrorLevel.Error
                                    ? forLibraryBuild
                                        ? DfirMessageIds.LibraryBuildError
                                        : DfirMessageIds.SourceFileSemanticAnalysisError
                                    : forLibraryBuild
                                        ? DfirMessageIds.LibraryBuildWarning
                                        : DfirMessageIds.SourceFileSemanticAnalysisWarning;
            // The LibraryBuild category is the one that CCodeSemanticAnalysisTransform clears;
            // CodeParse messages are not cleared by it.
            var message = new DfirMessage(ToMessageSeverity(error.Level), forLibraryBuild ? "NationalInstruments.Restricted.CCode.Build.Dfir.LibraryBuild" : "NationalInstruments.Restricted.CCode.Build.Dfir.CodeParse",
                msgDescriptor);

            // These names must match the reflector's lookups, and the reflector casts TextRange to
            // PositionRange and CompiledFile to QualifiedName.
            message.AddAttribute("Description", error.ErrorMessage);
            message.AddAttribute("TextRange", error.Range);
            message.AddAttribute("FilePath", error.File);
            message.AddAttribute("CompiledFile", compiledFile);
            targetDfir.SetDfirMessage(message);
        }

        /// <summary>
        /// Maps a parser error level to a message severity.
        /// </summary>
        private static MessageSeverity ToMessageSeverity(ErrorLevel level)
        {
            // Message and any unlisted level both map to Advisory.
            switch (level)
            {
                case ErrorLevel.Error:
                    return MessageSeverity.Error;
                case ErrorLevel.Warning:
                    return MessageSeverity.Warning;
                case ErrorLevel.Message:
                    return MessageSeverity.Advisory;
                default:
                    return MessageSeverity.Advisory;
            }
        }
    }
}
