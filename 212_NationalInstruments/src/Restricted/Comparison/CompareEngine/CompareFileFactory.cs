using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// Factory class used to create SourceFile for the given document type.
    /// </summary>
    public static class CompareFileFactory
    {
        /// <summary>
        /// Create a <see cref="ICompareFile"/> for a given envoy for Get and Set.
        /// </summary>
        public static ICompareFile CreateCompareFileForEnvoy(Envoy envoyToCompare)
        {
            // Fails fast on a null envoy before its model type or project is read.
            Verifier.VerifyArgumentIsNotNull(envoyToCompare, nameof(envoyToCompare));

            // Project settings documents are compared through their owning project; every other
            // model type goes through its referenced file service.
            if (envoyToCompare.ModelDefinitionType.Equals((BindingKeyword)"ProjectSettings"))
            {
                return new ProjectCompareFile(envoyToCompare.Project);
            }

            return ReferencedFileServiceWrapper.Create(ReferencedFileServiceHelpers.GetReferencedFileService(envoyToCompare));
        }
    }
}
