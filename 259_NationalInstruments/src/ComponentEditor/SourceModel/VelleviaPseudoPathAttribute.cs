using System;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Provides association between a <see cref="VelleviaRootLocation"/> value
    /// and the pseudo path string that it represents in a VELLEVIA definition.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class VelleviaPseudoPathAttribute : Attribute
    {
        /// <summary>
        /// Initializes an instance of <see cref="VelleviaPseudoPathAttribute"/>
        /// </summary>
        /// <param name="pseudoPath">Root location pseudo path string represented by the enumeration value.</param>
        public VelleviaPseudoPathAttribute(string pseudoPath)
        {
            // The path is stored as given. A null or empty path is accepted here, but
            // GetPseudoPathString later rejects it with ArgumentOutOfRangeException.
            PseudoPath = pseudoPath;
        }

        /// <summary>
        /// Gets the pseudo path associated with a <see cref="VelleviaRootLocation"/> enumeration value.
        /// </summary>
        public string PseudoPath { get; }
    }
}
