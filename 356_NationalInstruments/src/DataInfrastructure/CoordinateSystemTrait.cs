using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents the coordinate system of the specified data.
    /// </summary>
    [Serializable]
    public sealed class CoordinateSystemTrait : Trait
    {
        /// <summary>
        /// Represents a <see cref="CoordinateSystemTrait"/> of Cartesian coordinates.
        /// </summary>
        public static readonly CoordinateSystemTrait Cartesian = new CoordinateSystemTrait("Cartesian");

        /// <summary>
        /// Represents a <see cref="CoordinateSystemTrait"/> of Polar coordinates.
        /// </summary>
        public static readonly CoordinateSystemTrait Polar = new CoordinateSystemTrait("Polar");

        private readonly string _coordinateSystem;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemTrait"/> class.
        /// </summary>
        /// <param name="coordinateSystem">The coordinate system.</param>
        public CoordinateSystemTrait(string coordinateSystem)
            : base(TraitScope.BufferScope)
        {
            // Null and empty names are rejected because the name is the trait's whole identity.
            coordinateSystem.GuardParam(nameof(coordinateSystem)).NotNull().NotEmpty();
            _coordinateSystem = coordinateSystem;
        }

        /// <summary>
        /// Gets the coordinate system this <see cref="CoordinateSystemTrait"/> represents.
        /// </summary>
        /// <value>
        /// The coordinate system.
        /// </value>
        public string CoordinateSystem => _coordinateSystem;

        /// <summary>
        /// Returns a <see cref="String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// Returns a <see cref="String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return CoordinateSystem + " Coordinate System";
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
            // Slicing drops this trait; it does not carry into sliced views.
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
            CoordinateSystemTrait coordinateSystem = other.AssertType<CoordinateSystemTrait>();
            // Names compare case-insensitively; the hash below uses the same comparer so equal
            // traits hash alike.
            return StringComparer.OrdinalIgnoreCase.Equals(CoordinateSystem, coordinateSystem.CoordinateSystem);
        }

        /// <summary>
        /// When overridden in a derived class, gets the trait object's hash code.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        protected override int GetLocalHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(CoordinateSystem);
        }
    }
}
