using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Constants associated with DefaultCompiledTarget binding keywords and extension methods.
    /// </summary>
    public static class DefaultCompiledTargetConstants
    {
        /// <summary>
        /// The DefaultCompiledTarget Local name.
        /// </summary>
        public const string DefaultCompiledTargetKeywordLocalName = "DefaultCompiledTarget";

        /// <summary>
        /// The DefaultCompiledTarget Namespace name.
        /// </summary>
        public const string DefaultCompiledTargetKeywordNamespaceName = XmlNamespaces.MocCommon;

        /// <summary>
        /// A convenience method to find the DefaultCompiledTarget Binding Keyword in a project.
        /// </summary>
        /// <param name="project">the project to find the default compiled target</param>
        public static ITargetScopeService FindDefaultCompiledTarget(this Project project)
        {
            // Returns the first target scope in descendant order that carries the keyword, or null
            // when no target has it.
            return project.GetTargets(true).FirstOrDefault((x) => x.Envoy.FullBindingKeywords.Contains(DefaultCompiledTargetKeyword));
        }

        /// <summary>
        /// Determines whether or not the <see cref="DefaultCompiledTargetKeyword"/> is in its envoys
        /// binding keywords.
        /// </summary>
        /// <param name="targetScopeService">the target scope service to check the default compiled target in.</param>
        public static bool IsDefaultCompiledTarget(this ITargetScopeService targetScopeService)
        {
            // A scope with no envoy is never the default compiled target.
            return targetScopeService.Envoy != null && targetScopeService.Envoy.FullBindingKeywords.Contains(DefaultCompiledTargetKeyword);
        }

        /// <summary>
        /// The DefaultCompiledTarget keyword.
        /// </summary>
        public static readonly BindingKeyword DefaultCompiledTargetKeyword = new BindingKeyword(
            DefaultCompiledTargetKeywordLocalName,
            DefaultCompiledTargetKeywordNamespaceName);
    }
}
