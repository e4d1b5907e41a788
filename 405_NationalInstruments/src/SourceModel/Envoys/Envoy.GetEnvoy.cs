namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part of this generation declares it): the envoy of an element, which 309's diagram flags,
    // name control providers and probe data look up.
    public abstract partial class Envoy
    {
        /// <summary>
        /// Gets the envoy an element belongs to: the element itself when it is an envoy, else the envoy that references
        /// the model holding it; null for an element in no model.
        /// </summary>
        /// <param name="element">The element.</param>
        public static Envoy GetEnvoy(Element element) => element as Envoy ?? element?.ElementServices?.ReferencingEnvoy;
    }
}
