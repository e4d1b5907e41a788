namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Extension methods for <see cref="ImproperlyFormedTypes"/>.
    /// </summary>
    public static class ImproperlyFormedTypesHelperExtensions
    {
        /// <summary>
        /// Indicates whether a given <see cref="ValriTor"/> contains improperly formed fields.
        /// </summary>
        /// <param name="type">The given <see cref="ValriTor"/> to test.</param>
        /// <returns>An enum describing the improperly formed structures within the given type.</returns>
        public static ImproperlyFormedTypes ContainsFieldsWithImproperlyFormedType(this ValriTor type)
        {
            return VerifyImproperlyFormedTypesWalker.Check(type);
        }

        /// <summary>
        /// Indicates whether a type is malformed: it is or holds an improperly formed type (<see cref="ImproperlyFormedTypes"/>).
        /// </summary>
        /// <param name="type">The given <see cref="ValriTor"/> to test.</param>
        /// <returns>True if the type is malformed.</returns>
        public static bool IsMalformedType(this ValriTor type)
        {
            return type.ContainsFieldsWithImproperlyFormedType().ContainsAnyImproperlyFormedType();
        }

        /// <summary>
        /// Indicates whether the VoidType has been found in the type.
        /// </summary>
        /// <param name="improperlyFormedTypes"> The improperly formed types.</param>
        /// <returns>Whether void was improperly found in the type.</returns>
        public static bool ContainsVoid(this ImproperlyFormedTypes improperlyFormedTypes)
        {
            // Flags test; true if the Void bit is set whatever other bits are present.
            return (improperlyFormedTypes & ImproperlyFormedTypes.Void) == ImproperlyFormedTypes.Void;
        }

        /// <summary>
        /// Indicates whether the EmptyClusterType has been found in the type.
        /// </summary>
        /// <param name="improperlyFormedTypes">The improperly formed types.</param>
        /// <returns>True if an EmptyClusterType has been found in the type.</returns>
        public static bool ContainsEmptyCluster(this ImproperlyFormedTypes improperlyFormedTypes)
        {
            return (improperlyFormedTypes & ImproperlyFormedTypes.EmptyCluster) == ImproperlyFormedTypes.EmptyCluster;
        }

        /// <summary>
        /// Indicates whether the InvalidExternalDataValueReference has been found in the type.
        /// </summary>
        /// <param name="improperlyFormedTypes">The improperly formed types.</param>
        /// <returns>True if an InvalidExternalDataValueReference has been found in the type.</returns>
        public static bool ContainsInvalidExternalDataValueReference(this ImproperlyFormedTypes improperlyFormedTypes)
        {
            return (improperlyFormedTypes & ImproperlyFormedTypes.InvalidExternalDataValueReference) == ImproperlyFormedTypes.InvalidExternalDataValueReference;
        }

        /// <summary>
        /// Indicates whether an array of elements that carry no data has been found in the type.
        /// </summary>
        /// <param name="improperlyFormedTypes">The improperly formed types.</param>
        /// <returns>True if such an array has been found in the type.</returns>
        public static bool ContainsEmptyArray(this ImproperlyFormedTypes improperlyFormedTypes)
        {
            return (improperlyFormedTypes & ImproperlyFormedTypes.EmptyArray) == ImproperlyFormedTypes.EmptyArray;
        }

        /// <summary>
        /// Indicates whether a fixed-point number wider than 64 bits has been found in the type.
        /// </summary>
        /// <param name="improperlyFormedTypes">The improperly formed types.</param>
        /// <returns>True if such a number has been found in the type.</returns>
        public static bool ContainsOverLengthFixedPoint(this ImproperlyFormedTypes improperlyFormedTypes)
        {
            return (improperlyFormedTypes & ImproperlyFormedTypes.OverLengthFixedPoint) == ImproperlyFormedTypes.OverLengthFixedPoint;
        }

        /// <summary>
        /// Indicates whether any improperly formed types were found.
        /// </summary>
        /// <param name="improperlyFormedTypes"> The improperly formed types.</param>
        /// <returns>Returns true if any improperly formed types were found.</returns>
        public static bool ContainsAnyImproperlyFormedType(this ImproperlyFormedTypes improperlyFormedTypes)
        {
            // Any set bit counts, including bits without a helper here.
            return improperlyFormedTypes != 0;
        }
    }
}
