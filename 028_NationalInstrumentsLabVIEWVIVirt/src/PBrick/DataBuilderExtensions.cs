using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick
{
    /// <summary>
    /// Extensions that are used for the LVRT code
    /// </summary>
    public static class DataBuilderExtensions
    {
        /// <summary>
        /// Byte size of each scalar kind in brick RAM; Double is stored in 4 bytes like Single, so
        /// a diagram double takes the same room as a float. Any type code not listed here throws
        /// KeyNotFoundException when sized.
        /// </summary>
        private static Dictionary<System.TypeCode, ushort> _typeToPBRSizeMap = new Dictionary<System.TypeCode, ushort>
        {
            {System.TypeCode.Double, 4},
            {System.TypeCode.Single, 4},
            {System.TypeCode.Int16, 2},
            {System.TypeCode.UInt16, 2},
            {System.TypeCode.Int32, 4},
            {System.TypeCode.UInt32, 4},
            {System.TypeCode.SByte, 1},
            {System.TypeCode.Byte, 1},
            {System.TypeCode.Boolean, 1},
        };
        /// <summary>
        /// Returns the static size for a given databuilder type
        /// <param name="globalSize"> Size of the global, in bytes </param>

        /// </summary>
        /// <param name="dataBuilder"> The databuilder that we are working with</param>
        /// <returns> The size, in bytes, of the databuilder</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PBR", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "globalSize", Justification = "TODO")]
        public static int GetPBRStaticSizeInRam(this DataBuilder dataBuilder, int globalSize)
        {
            // Array data builders are sized as a 2-byte slot whatever their element type, so they
            // never reach the map lookup.
            if (dataBuilder.IsArray)
            {
                return 2;
            }
            // If this fails, you are probably using a top level resource type with having added it to the map
            return _typeToPBRSizeMap[dataBuilder.BuilderType.TypeCode];
        }

        /// <summary>
        /// Returns a comparer that allows databuilders to be sorted from the largest type to the smallest type
        /// </summary>
        /// <returns> A comparer that will allow comparing databuilders </returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PBR", Justification = "TODO")]
        public static System.Collections.Generic.IComparer<DataBuilder> PBRDataBuilderComparer()
        {
            // Each call hands out a new comparer; it keeps no state, so sharing one instance would
            // behave the same.
            return new PBRDataBuilderComparerHelper();
        } 

        /// <summary>
        /// Helper class for comparing databuilders based off of type
        /// </summary>
        private class PBRDataBuilderComparerHelper : IComparer<DataBuilder>
        {
            /// <summary>
            /// This function allows us to see which databuilders should be together in memory
            /// We are putting larger databuilders earlier than less significant ones
            /// </summary>
            /// <param name="a"> The first databuilder </param>
            /// <param name="b"> The second databuilder </param>
            /// <returns> A value indicating the sorting order</returns>
            int IComparer<DataBuilder>.Compare(DataBuilder a, DataBuilder b)
            {
                // Sort order: nulls go last, then builders are ranked by descending TypeCode
                // value, so Double and Single come before the 4-byte, 2-byte and 1-byte integers,
                // and Boolean comes last.
                DataBuilder first = a;
                DataBuilder second = b;
                if (first == null && second == null)
                {
                    return 0;
                }

                if (first == null)
                {
                    return 1;
                }

                if (second == null)
                {
                    return -1;
                }

                // Arrays are ranked as Int16, matching the 2 bytes that GetPBRStaticSizeInRam
                // gives them. This ranks by enum value, not by byte size, so equal-size types such
                // as Int32 and UInt32 are still ordered against each other.
                int type1 = first.IsArray ? (int)System.TypeCode.Int16 : (int)first.BuilderType.TypeCode;
                int type2 = second.IsArray ? (int)System.TypeCode.Int16 : (int)second.BuilderType.TypeCode;
                // A higher TypeCode returns -1 here so it sorts earlier; swapping the two return
                // values would reverse the layout to smallest-first.
                if (type1 < type2)
                {
                    return 1;
                }

                if (type1 > type2)
                {
                    return -1;
                }

                return 0;
            }
        } 
    }
}
