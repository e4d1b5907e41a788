namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Describes the scope from which a member can be accessed.
    /// </summary>
    public enum NIAccessScope
    {
        /// <summary>
        /// Accessible from anywhere.
        /// </summary>
        Public = 0,
        /// <summary>
        /// Accessible from the owner and its community.
        /// </summary>
        Community = 1,
        /// <summary>
        /// Accessible from the owner and derived types.
        /// </summary>
        Protected = 2,
        /// <summary>
        /// Accessible only from the owner.
        /// </summary>
        Private = 3,
        /// <summary>
        /// Accessible from within the same library.
        /// </summary>
        Internal = 4,

        // Named by the common model's type definitions: the scope of an accessor a member property lacks.
        None = 5,
    }
}
