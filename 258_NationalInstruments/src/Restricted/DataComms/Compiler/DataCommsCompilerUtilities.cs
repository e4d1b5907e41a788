/*
 * Adds an extension that reports whether semantic analysis targets a native desktop or native
 * remote target, matching the target kind by exact string.
 */
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.DataComms.Compiler
{
    static class DataCommsCompilerUtilities
    {
        public static bool IsDesktopOrRealtimeCompiler(this ISemanticAnalysisTargetInfo info)
        {
            switch (info.TargetKind)
            {
                case "NationalInstruments.Target.NativeDesktop":
                case "NationalInstruments.Target.NativeRemote":
                    return true;
                // Any other kind falls through to false, including a null TargetKind string.
                default:
                    return false;
            }
        }
    }
}
