using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Binding keywords for RCX repositories and namespaces.</summary>
    public static class RcxKeywords
    {
        /// <summary>
        /// Keyword that marks an RCX repository.
        /// </summary>
        public const string RcxRepositoryKeyword = "RcxRepositoryManagerDefinition";

        /// <summary>
        /// Keyword that causes the RcxReferencedFileService to be instantiated.
        /// </summary>
        public const string RcxNamespaceKeyword = nameof(RcxNamespaceKeyword);

        /// <summary>
        /// True if the main definition of the envoy's file is referenced by an envoy bound to the RCX namespace keyword.
        /// </summary>
        public static bool IsUnderRcxRepository(this Envoy classEnvoy)
        {
            // Every link in this chain must be non-null; there is no null check here.
            return classEnvoy.File.MainDefinition.ReferencingEnvoy.BindingKeywords.Contains(RcxKeywords.RcxNamespaceKeyword);
        }
    }
}
