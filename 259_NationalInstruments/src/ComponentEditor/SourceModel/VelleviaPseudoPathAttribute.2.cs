using System;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Specifies what pseudo path a <see cref="VelleviaRootLocation"/> corresponds to
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class VelleviaPseudoPathAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VelleviaPseudoPathAttribute"/> class.
        /// </summary>
        /// <param name="pseudoPath">The pseudo path corresponding with an enum value.</param>
        public VelleviaPseudoPathAttribute(string pseudoPath)
        {
            // The value is stored as given. An empty or null value is treated as invalid only
            // later, when the pseudo path is read.
            PseudoPath = pseudoPath;
        }

        /// <summary>
        /// Gets the pseudo path.
        /// </summary>
        /// <value>
        /// The pseudo path.
        /// </value>
        public string PseudoPath { get; }
    }
}
