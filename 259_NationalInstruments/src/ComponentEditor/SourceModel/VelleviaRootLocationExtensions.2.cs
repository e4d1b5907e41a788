using System;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Extension methods for <see cref="VelleviaRootLocation"/>
    /// </summary>
    public static class VelleviaRootLocationExtensions
    {
        /// <summary>
        /// Converts the root location into a pseudo path string component.
        /// </summary>
        /// <param name="rootLocation">the rootLocation to convert into a component.</param>
        /// <returns>The pseudo path associated with the given rootLocation</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">The value has no pseudo path attribute or the pseudo path is empty</exception>
        public static string GetPseudoPathString(this VelleviaRootLocation rootLocation)
        {
            // A field without the attribute yields null here instead of throwing, so both a
            // missing attribute and an empty path reach the same check below.
            string pseudoPath = rootLocation.GetAttribute<VelleviaPseudoPathAttribute>()?.PseudoPath;
            if (string.IsNullOrEmpty(pseudoPath))
            {
                // The message uses invariant formatting so the text does not depend on the current
                // culture.
                string message = FormattableString.Invariant($"Location value {rootLocation} is invalid or missing pseudo path attribute");
                throw new ArgumentOutOfRangeException(nameof(rootLocation), message);
            }
            return pseudoPath;
        }
    }
}
