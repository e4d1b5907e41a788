using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What a palette's content is asked for by: the palette's base name (such as "Panel" or a palette identifier),
    /// the binding keywords its merge scripts are looked up with, and the envoy the palette is shown for (null for a
    /// palette of no document). Written new (declared in no part) from its callers in 259, 307, 341, 351, 381, 390.
    /// </summary>
    public sealed class PaletteKey : IEquatable<PaletteKey>
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteKey"/> class.</summary>
        /// <param name="baseName">The palette's base name.</param>
        /// <param name="bindingKeywords">The binding keywords of the palette's merge scripts.</param>
        /// <param name="envoy">The envoy the palette is for, or null.</param>
        public PaletteKey(string baseName, IEnumerable<string> bindingKeywords, Envoy envoy = null)
        {
            BaseName = baseName ?? string.Empty;
            BindingKeywords = (bindingKeywords ?? Enumerable.Empty<string>()).ToList();
            Envoy = envoy;
        }

        /// <summary>Gets the palette's base name.</summary>
        public string BaseName { get; }

        /// <summary>Gets the binding keywords of the palette's merge scripts.</summary>
        public IEnumerable<string> BindingKeywords { get; }

        /// <summary>Gets the envoy the palette is for, or null.</summary>
        public Envoy Envoy { get; }

        /// <inheritdoc />
        public bool Equals(PaletteKey other)
        {
            return other != null && BaseName == other.BaseName && ReferenceEquals(Envoy, other.Envoy) &&
                BindingKeywords.SequenceEqual(other.BindingKeywords);
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as PaletteKey);

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return BindingKeywords.Aggregate(BaseName.GetHashCode() ^ (Envoy?.GetHashCode() ?? 0), (hash, keyword) => (hash * 31) ^ (keyword?.GetHashCode() ?? 0));
        }

        /// <inheritdoc />
        public override string ToString() => BaseName + "[" + string.Join(",", BindingKeywords) + "]";
    }
}
