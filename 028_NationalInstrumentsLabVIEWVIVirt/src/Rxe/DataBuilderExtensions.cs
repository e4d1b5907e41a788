using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe
{
    /// <summary>
    /// RXE methods on a DataBuilder
    /// </summary>
    public static class DataBuilderExtensions
    {
        // Store URT data type sizes here. Do not store <see cref="DataBuilder.SizeInRam"/> for this target, as 
        // some types have different sizes.
        private static readonly Dictionary<TypeCode, ushort> _typeToRXESizeMap = new Dictionary<TypeCode, ushort>()
        {
            { TypeCode.Double, sizeof(float) },
            { TypeCode.Single, sizeof(float) },
            { TypeCode.Int16, sizeof(short) },
            { TypeCode.UInt16, sizeof(ushort) },
            { TypeCode.Int32, sizeof(int) },
            { TypeCode.UInt32, sizeof(uint) },
            { TypeCode.SByte, sizeof(sbyte) },
            { TypeCode.Byte, sizeof(byte) },
            { TypeCode.Boolean, sizeof(byte) },
        };

        // Store RXE data types for each Primitive here
        private static readonly Dictionary<TypeCode, DstocType> _dfirToRXETypeMap = new Dictionary<TypeCode, DstocType>()
        {
            { TypeCode.Double, DstocType.TcFloat32 },         // '10'
            { TypeCode.Single, DstocType.TcFloat32 },         // '10'
            { TypeCode.Int16, DstocType.TcInt16 },            // '4'
            { TypeCode.UInt16, DstocType.TcUInt16 },          // '3'
            { TypeCode.Int32, DstocType.TcInt32 },            // '6'
            { TypeCode.UInt32, DstocType.TcUInt32 },          // '5'
            { TypeCode.SByte, DstocType.TcSByte },             // '2'
            { TypeCode.Byte, DstocType.TcByte },           // '1'
            { TypeCode.Boolean, DstocType.TcByte },        // '1'
            { TypeCode.Empty, DstocType.TcVoid },             // '0'
        };

        /// <summary>
        /// Calculates and returns the size of the data builder. 
        /// Every other individual DataBuilder is represented by its specific number of bytes depending on type.
        /// </summary>
        /// <param name="dataBuilder">DataBuilder to return the static size for.</param>
        /// <param name="globalSize">Global size of the DataBuilder and all DataBuilders processed before it.</param>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RXE", Justification = "TODO")]
        public static int GetRXEStaticSizeInRam(this DataBuilder dataBuilder, int globalSize)
        {
            if (dataBuilder.IsCluster)
            {
                // Round the running offset up to the next multiple of 4 so the cluster starts
                // aligned, e.g. a globalSize of 6 gives 2 bytes of padding. That padding is
                // counted in the returned cluster size.
                int ClusterStaticSize = (globalSize % 4 == 0) ? 0 : (4 - (globalSize % 4));
                globalSize += ClusterStaticSize;

                foreach (DataBuilder dataBuild in dataBuilder.Fields)
                {
                    // Each field is sized at the current running offset, so a nested cluster adds
                    // its own leading alignment from the correct position.
                    int fieldSize = dataBuild.GetRXEStaticSizeInRam(globalSize); // How much memory space the given field needs

                    // If for any datatype but cluster, there needs to be extra padding, add padding.
                    if (fieldSize > 1 && globalSize % fieldSize != 0 && dataBuild.IsCluster == false)
                    {
                        // Could overflow in theoretical sense, but when does a user add 2^32 variables... Doubtful.
                        int diff = fieldSize - (globalSize % fieldSize); // Gives padding to be added
                        // A field wider than one byte is aligned to a multiple of its own size,
                        // e.g. a globalSize of 5 with a 4-byte field adds 3 bytes, so the field
                        // starts at 8. Nested clusters skip this step because they align
                        // themselves to 4.
                        ClusterStaticSize += diff; // Show the diff for padding
                        globalSize += diff;
                    }
                    // The cluster total and the running offset must advance together, or later
                    // fields would be aligned against a stale offset.
                    ClusterStaticSize += fieldSize;
                    globalSize += fieldSize;
                }
                // This includes leading and inner padding, but nothing pads the end of the cluster
                // to a multiple of 4.
                return ClusterStaticSize;
            }

            // Arrays are sized as a 2-byte reference, no matter how many elements they hold.
            if (dataBuilder.IsArray)
            {
                // An array is a pointer to storage, so its size is the size of a pointer.
                return sizeof(ushort);
            }

            // Mutexes are checked before the type-code lookup and always take 4 bytes.
            if (dataBuilder.BuilderType.CompiledType == typeof(RXEMutex))
            {
                return sizeof(int);
            }

            // A type code missing from the map throws KeyNotFoundException, so every primitive
            // that reaches here needs an entry.
            return _typeToRXESizeMap[dataBuilder.BuilderType.TypeCode];
        }

        /// <summary>
        /// Get RXE version of DataBuilder data type. 
        /// There is a similar method called DataTypeId WITHIN DataBuilder.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RXE", Justification = "TODO")]
        public static DstocType GetRXEType(this DataBuilder dataBuilder)
        {
            // Clusters, arrays and mutexes must be tested before the map lookup, since their type
            // codes alone would not identify them.
            if (dataBuilder.IsCluster)
            {
                return DstocType.TcCluster;
            }

            if (dataBuilder.IsArray)
            {
                return DstocType.TcArray;
            }

            if (dataBuilder.BuilderType.CompiledType == typeof(RXEMutex))
            {
                return DstocType.TcMutex;
            }

            // A type code missing from the map throws KeyNotFoundException. TypeCode.Empty maps to
            // DstocType.TcVoid.
            return _dfirToRXETypeMap[dataBuilder.BuilderType.TypeCode];
        }

        /// <summary>
        /// Defines a comparer so that when the DataBuilders are processed, 
        /// they are sorted in the order that is the most optimized for size.
        /// </summary>
        /// <summary>
        /// Gets the dataspace entry's flags: 0 when the entry has default data (a value, or an
        /// array's descriptor index), 1 when it starts zeroed and the default data holds nothing for it.
        /// </summary>
        public static byte GetFlags(this DataBuilder dataBuilder)
        {
            return (byte)(dataBuilder.Value == null && !dataBuilder.IsArray ? 1 : 0);
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RXE", Justification = "TODO")]
        public static IComparer<DataBuilder> RXEDataBuilderComparer()
        {
            return new RXEDataBuilderComparerHelper();
        }

        // It gets confused with IComparer<DataBuilder>, so just plop it in its own class.
        private class RXEDataBuilderComparerHelper : IComparer<DataBuilder>
        {
            // Comparer to follow RXE's required sorting algorithm
            int IComparer<DataBuilder>.Compare(DataBuilder a, DataBuilder b)
            {
                DataBuilder dbA = a;
                DataBuilder dbB = b;
                // Null builders sort after every non-null builder.
                if (dbA == null && dbB == null)
                {
                    return 0; // Equal
                }

                if (dbA == null)
                {
                    return 1;
                }
                if (dbB == null)
                {
                    return -1;
                }

                // Non-array builders sort before all arrays, so arrays end up at the back of the
                // layout.
                if (dbA.IsArray && !dbB.IsArray)
                {
                    return 1;
                }
                if (!dbA.IsArray && dbB.IsArray)
                {
                    return -1;
                }

                // Among arrays, those holding a Value come before those with a null Value. Two
                // arrays that both have values, or both lack them, fall through to the later
                // rules.
                if (dbA.IsArray && dbB.IsArray)
                {
                    // If one is empty, it always goes second.
                    if (dbA.Value != null && dbB.Value == null) { return -1; }
                    if (dbA.Value == null && dbB.Value != null) { return 1; }
                }

                // Always put RXEMutexes at the front
                if (dbA.BuilderType.CompiledType == typeof(RXEMutex) && dbB.BuilderType.CompiledType != typeof(RXEMutex))
                {
                    return -1;
                }
                if (dbA.BuilderType.CompiledType != typeof(RXEMutex) && dbB.BuilderType.CompiledType == typeof(RXEMutex))
                {
                    return 1;
                }

                // If comparing builders of different types (besides the above), 
                // larger types first.
                if (dbA.BuilderType.TypeCode < dbB.BuilderType.TypeCode)
                {
                    return 1;
                }
                if (dbA.BuilderType.TypeCode > dbB.BuilderType.TypeCode)
                {
                    return -1;
                }

                // Performance counters go last
                if (dbA.IsPerformanceCounter && !dbB.IsPerformanceCounter)
                {
                    return 1;
                }
                else if (!dbA.IsPerformanceCounter && dbB.IsPerformanceCounter)
                {
                    return -1;
                }
                return 0; 
            }
        }
    }
}
