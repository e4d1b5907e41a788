using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Finds where a new file of a type can be created (309's type definitions are made beside the control they come from:
    /// under its file's nearest envoy that can hold one). Written new: declared in no part.
    /// </summary>
    public static class EnvoyChildFileTypeExtensions
    {
        /// <summary>
        /// Gets the envoy itself or its nearest ancestor envoy under which a file of the given type can be created: where
        /// the file type names the model definition types it may be created under (its CreationAllowedForModelDefinitionTypes),
        /// an envoy of one of those types; otherwise an envoy that holds other envoys' files (a target or folder without a
        /// file of its own, or an envoy manager such as a component). Without such an envoy, the topmost envoy.
        /// </summary>
        /// <param name="envoy">The envoy to start from.</param>
        /// <param name="childFileType">The model definition type of the file to create.</param>
        /// <returns>The envoy, or null when <paramref name="envoy"/> is null.</returns>
        public static Envoy GetSelfOrAncestorEnvoyWhichSupportsCreationOfChildFileType(this Envoy envoy, BindingKeyword childFileType)
        {
            if (envoy == null)
            {
                return null;
            }
            var fileTypeManager = envoy.Host?.GetSharedExportedValueOrDefault<IFileTypeManager>();
            var allowedParentTypes = fileTypeManager?.GetFileTypeInfo(childFileType)?.CreationAllowedForModelDefinitionTypes.ToList();
            Envoy topmost = envoy;
            foreach (var candidate in envoy.GetSelfAndAncestors().OfType<Envoy>())
            {
                topmost = candidate;
                if (allowedParentTypes != null && allowedParentTypes.Count > 0)
                {
                    if (allowedParentTypes.Contains(candidate.ModelDefinitionType) || allowedParentTypes.Contains(candidate.OverridingModelDefinitionType))
                    {
                        return candidate;
                    }
                    continue;
                }
                if (candidate.ReferenceDefinition is EnvoyManager
                    || candidate.ReferencesSparseEnvoyManager()
                    || fileTypeManager?.GetFileTypeInfo(candidate) == null)
                {
                    return candidate;
                }
            }
            return topmost;
        }
    }
}
