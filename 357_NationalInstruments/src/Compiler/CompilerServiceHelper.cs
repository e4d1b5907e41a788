using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Helper methods for working with compiler service.
    /// </summary>
    public static class CompilerServiceHelper
    {
        /// <summary>
        /// Name of the activity used by the compiler.
        /// </summary>
        public static readonly string SemanticAnalysisActivityName = "NationalInstruments.Compiler.SemanticAnalysis";

        /// <summary>
        /// Name of the activity used by the compiler while its waiting until the file is trusted.
        /// </summary>
        public static readonly string WaitForTrustedActivityName = "NationalInstruments.Compiler.WaitForTrusted";

        /// <summary>
        /// Name of the activity used by the compiler during FrontEndCompile.
        /// </summary>
        public static readonly string FrontEndCompileActivityName = "NationalInstruments.Compiler.FrontEndCompile";

        /// <summary>
        /// Name of the activity used by the compiler during BackEndCompile.
        /// </summary>
        public static readonly string BackEndCompileActivityName = "NationalInstruments.Compiler.BackEndCompile";

        /// <summary>
        /// Gets the compiler service for an envoy.
        /// </summary>
        /// <param name="envoy">The envoy in which the service resides.</param>
        /// <returns>The compiler service, or null if the compiler service is not available.</returns>
        public static CompilerService GetCompilerService(this Envoy envoy)
        {
            // Only the first compiler service the envoy reports is returned; an invalid envoy
            // yields null before any query is made.
            return IsEnvoyValid(envoy) ? envoy.QueryService<CompilerService>().FirstOrDefault() : null;
        }

        /// <summary>
        /// An envoy counts as valid only while it is attached, belongs to a project and that
        /// project is not closing.
        /// </summary>
        private static bool IsEnvoyValid(Envoy envoy)
        {
            // The null checks come first so that the later member accesses never run on a null
            // envoy or project.
            return envoy != null && !envoy.IsDetachedOrDetaching() && envoy.Project != null &&
                !envoy.Project.IsClosing;
        }

        /// <summary>
        /// Gets the compiler service for a source file.
        /// </summary>
        /// <param name="file">The source file for which to return the compiler service.</param>
        /// <returns>The compiler service, or null if the compiler service is not available.</returns>
        public static CompilerService GetCompilerService(this SourceFileBase file)
        {
            // A null file yields null, and so does a file whose referencing envoy fails the envoy
            // checks.
            return file != null ? GetCompilerService(file.ReferencingEnvoy) : null;
        }
    }
}
