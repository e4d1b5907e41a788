namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents a class that holds the keying information for a type safe sparse attribute.
    /// </summary>
    /// <typeparam name="T">The general type for which the sparse attribute token is tracking keying information.</typeparam>
    public sealed class SparseAttributeToken<T> : BaseAttributeTokenCore where T : new()
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every reader of Data shares the
        /// same map.
        /// </summary>
        private AttributeMapPair<T> _data;

        internal SparseAttributeToken(VirtualInstrument vi, string name) : base(vi, name)
        {
            _data = new AttributeMapPair<T>();
        }

        internal AttributeMapPair<T> Data
        {
            get
            {
                return _data;
            }
        }
    }
}
