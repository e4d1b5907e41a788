using NationalInstruments.Core;

// Written new (declared in no part): the key the hierarchy viewer's usage log keeps an item's record under.
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The path that identifies an envoy, taken once when the path is made: its absolute name (the names of the envoy
    /// and the envoys above it), so that it stays the same key while the envoy is renamed.
    /// </summary>
    public sealed class CachedIdPath
    {
        private readonly QualifiedName _path;

        /// <summary>Initializes a new instance of the <see cref="CachedIdPath"/> class.</summary>
        /// <param name="envoy">The envoy.</param>
        public CachedIdPath(Envoy envoy)
        {
            _path = envoy.MakeAbsoluteQualifiedName();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return _path.ToString();
        }
    }
}
