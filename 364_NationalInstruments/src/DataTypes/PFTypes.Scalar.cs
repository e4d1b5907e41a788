namespace NationalInstruments.DataTypes
{
    public static partial class PFTypes
    {
        /// <summary>
        /// Gets whether a type holds a single value: not an array, a cluster or a waveform (the aggregates that the
        /// compiler decomposes and the table viewers lay out). Numbers, Booleans, strings, enums, paths, refnums and
        /// time stamps are scalars; typedefs are judged by the type they name.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>True when the type is a scalar.</returns>
        public static bool IsScalar(this ValriTor type)
        {
            return !type.IsUnset() && !type.IsArray() && !type.IsCluster() && !type.IsWaveform();
        }
    }
}
