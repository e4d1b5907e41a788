namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interface implemented by Dfir node that support layering and scoping analysis.
    /// </summary>
    public interface INodeLayer
    {
        /// <summary>
        /// Function used to determine if a node supports a specified layer.
        /// </summary>
        /// <param name="layer">The layer being tested.</param>
        /// <returns>Returns a boolean indicating if the layer is supported or not.</returns>
        bool SupportsLayer(DefinedLayers layer);
    }
}
