using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters
{
    ///<summary>Extensions related to qualified names and qualified name maps</summary>
    internal static class QualifiedNameMapExtensions
    {
        /// <summary>
        /// Gets the convertible resource of a specified type for a qualified name, or <c>null</c> if one does not exist.
        /// </summary>
        /// <param name="qualifiedNameMap">The qualified name map</param>
        /// <param name="host">The composition host</param>
        /// <param name="qualifiedName">The qualified name</param>
        /// <param name="versionNumber">The version</param>
        /// <param name="convertibleFilePath">If <c>true</c>, the output is set to the convertible file path associated with the qualified name</param>
        /// <returns><c>true</c> if the qualified name is convertible, <c>false</c> otherwise</returns>
        internal static bool TryGetConvertibleFilePathFromQualifiedName(this QualifiedNameMap qualifiedNameMap, ICompositionHost host, QualifiedName qualifiedName, int versionNumber, out LVPath convertibleFilePath)
        {
            // Resolution is tried only for convertible names; any other intent returns false with
            // a null path.
            if (NameTranslationIntentExtensions.GetQualifiedNameTranslationIntent(host, qualifiedNameMap, qualifiedName, versionNumber) == NameTranslationIntent.Convertible)
            {
                return qualifiedNameMap.TryResolveQualifiedName(qualifiedName, out convertibleFilePath) == QualifiedNameResolutionResult.Resolved;
            }
            convertibleFilePath = null;
            return false;
        }

        /// <summary>
        /// Tries to get the mapped file path specified by a qualified name and a version.
        /// </summary>
        /// <param name="qualifiedNameMap">The input qualified name map</param>
        /// <param name="host">The host composition host</param>
        /// <param name="qualifiedName">The qualified name</param>
        /// <param name="versionNumber">The version</param>
        /// <param name="pseudopath">The mapped file path</param>
        /// <returns>Returns true if the pseudopath can be resolved and mapped, and false otherwise</returns>
        internal static bool TryGetMappedPseudopathFromQualifiedName(this QualifiedNameMap qualifiedNameMap, ICompositionHost host, QualifiedName qualifiedName, int versionNumber, out LVPath pseudopath)
        {
            // Both checks must hold: the pseudopath resolves and its translation intent is mapped.
            return qualifiedNameMap.TryGetQualifiedNamePseudopath(qualifiedName, out pseudopath) == QualifiedNameResolutionResult.Resolved
                    && NameTranslationIntentExtensions.IsMapped(NameTranslationIntentExtensions.GetPseudopathTranslationIntent(host, pseudopath, versionNumber));
        }
    }
}
