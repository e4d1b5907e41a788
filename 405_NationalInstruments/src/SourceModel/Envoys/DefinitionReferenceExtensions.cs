namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Envoys that stand for definitions.
    /// </summary>
    public static class DefinitionReferenceExtensions
    {
        /// <summary>
        /// Gets whether an envoy stands for a definition.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsDefinitionReferenceEnvoy(this Envoy envoy)
        {
            return envoy is DefinitionReference;
        }

        /// <summary>
        /// Gets whether an envoy stands for content of another item (an element inside a definition) rather than for a
        /// definition.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsContentReference(this Envoy envoy)
        {
            return envoy is NationalInstruments.Restricted.SourceModel.Envoys.ContentReference;
        }

        /// <summary>Gets whether an element is an envoy that refers to content of another definition (390 asks of any element).</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsContentReference(this Element element)
        {
            return element is NationalInstruments.Restricted.SourceModel.Envoys.ContentReference;
        }

        /// <summary>
        /// Gets an element as the envoy of a reference (to content of another definition, or to a definition), or null when
        /// it is no such envoy (341's compiler service watches a project's references so).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The envoy, or null.</returns>
        public static Envoy AsContentReference(this Element element)
        {
            return element is NationalInstruments.Restricted.SourceModel.Envoys.ContentReference || element is DefinitionReference ? (Envoy)element : null;
        }
    }
}
