using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Helper methods related to <see cref="IXamlScope"/>
    /// </summary>
    public static class XamlScopeHelpers
    {
        /// <summary>
        /// Picks a unique name based on the current element list.
        /// </summary>
        /// <param name="scope">The scope to make a unique name in.</param>
        /// <param name="baseName">The base name to generate a unique name off of.</param>
        /// <returns>The name found that is not in use in this scope.</returns>
        public static string MakeUniqueName(this IXamlScope scope, string baseName)
        {
            // The bare base name is tried first. After that, numbering starts at the current
            // element count rather than 1, which tends to skip suffixes that are probably taken.
            // First always succeeds because the sequence never ends.
            return (from str in GenerateNames(baseName, scope.ScopedElements.Count())
                    where scope.FindName(str) == null
                    select str).First();
        }

        /// <summary>
        /// The sequence is infinite, so callers must stop it, as First does.
        /// </summary>
        private static IEnumerable<string> GenerateNames(string baseName, int startIndex)
        {
            yield return baseName;
            int salt = startIndex;
            while (true)
            {
                yield return baseName + salt.ToString();
                salt++;
            }
        }

        /// <summary>
        /// Gets the next unique value based on a set of entries first checking the base name for uniqueness,
        /// then running down the list of values (baseName+n) and trying each one till it finds one that isn't there.
        /// </summary>
        /// <param name="xamlScope">The IXamlScope to inspect</param>
        /// <param name="baseName">The base name to start with</param>
        /// <returns>
        /// An integer corresponding to the next n+1 value that can be used to construct a unique name
        /// based of of baseName and a number.
        /// </returns>
        public static int GetNextUniqueValue(this IXamlScope xamlScope, string baseName)
        {
            // This compares against the XamlName values of the scoped elements, whereas
            // MakeUniqueName checks with FindName.
            var nameList = xamlScope.ScopedElements.Select(scopedElement => scopedElement.XamlName);
            return nameList.GetNextUniqueValue(baseName);
        }
    }
}
