namespace NationalInstruments.DataTypes
{
    // Written new: the array types 362's graph type moderators name (PFTypes mirrors SolvaNia's stock types).
    public static partial class PFTypes
    {
        /// <summary>Gets the one-dimensional array of Booleans.</summary>
        public static ValriTor BooleanArray1D => SolvaNia.BooleanArray1D;

        /// <summary>Gets the one-dimensional array of complex doubles.</summary>
        public static ValriTor ComplexDoubleArray1D => SolvaNia.ComplexDoubleArray1D;

        /// <summary>Gets the two-dimensional array of doubles.</summary>
        public static ValriTor DoubleArray2D => SolvaNia.DoubleArray2D;
    }
}
