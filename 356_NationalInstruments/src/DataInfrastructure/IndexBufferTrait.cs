using System;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents an index buffer trait for a specified data set.
    /// </summary>
    [Serializable]
    public sealed class IndexBufferTrait : Trait
    {
        /// <summary>
        /// Represents an index buffer trait for a specified data set.
        /// </summary>
        public static readonly IndexBufferTrait Instance = new IndexBufferTrait();

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexBufferTrait"/> class.
        /// </summary>
        private IndexBufferTrait()
            : base(TraitScope.BufferScope)
        {
        }

        /// <summary>
        /// When overridden in a derived class, gets a <see cref="Trait"/> resulting from applying
        /// a <paramref name="offset" /> value to the current instance.
        /// </summary>
        /// <param name="newScope">The scope of the new instance after modification.</param>
        /// <param name="offset">The offset to apply to the <see cref="Trait" />.</param>
        /// <returns>Returns a <see cref="Trait" />.</returns>
        protected override Trait? SliceCore(TraitScope newScope, int offset)
        {
            // The trait is not carried into slices.
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, determines whether the current instance is equal to
        /// another <see cref="Trait" />.
        /// </summary>
        /// <param name="other">A <see cref="Trait" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true </c>if the <paramref name="other" /> is equal to the current instance; otherwise,
        /// <c>false</c>.
        /// </returns>
        protected override bool LocalEquals(Trait other)
        {
            return other is IndexBufferTrait;
        }

        /// <summary>
        /// When overridden in a derived class, gets the trait object's hash code.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        protected override int GetLocalHashCode()
        {
            // All instances are equal, so a constant hash keeps equality and hashing consistent.
            return 0;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return "Index Buffer";
        }
    }
}
