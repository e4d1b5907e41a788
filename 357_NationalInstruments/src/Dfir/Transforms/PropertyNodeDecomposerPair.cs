namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// A pairing of the decomposer that will be used in decomposition with
    /// a processed property node that it can process.
    /// </summary>
    /// <seealso cref="NationalInstruments.Dfir.Transforms.IPropertyNodeDecomposition" />
    internal struct PropertyNodeDecomposerPair
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyNodeDecomposerPair"/> struct.
        /// </summary>
        /// <param name="propertyNode">The property node.</param>
        /// <param name="decomposer">The decomposer.</param>
        public PropertyNodeDecomposerPair(PropertyNode propertyNode, IPropertyNodeDecomposition decomposer)
        {
            PropertyNode = propertyNode;
            Decomposer = decomposer;
        }

        /// <summary>
        /// Gets the property node.
        /// </summary>
        public PropertyNode PropertyNode { get; }

        /// <summary>
        /// Gets the decomposer.
        /// </summary>
        public IPropertyNodeDecomposition Decomposer { get; }
    }
}
