using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.SourceModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides utility functions for file VIs.
    /// </summary>
    public static class FileSourceModelUtility
    {

        /// <summary>
        /// Gets the dictionary that maps the file IO data type to the file variable type.
        /// </summary>
        /// <returns>The mapping of <see cref="FileIODataType"/> to <see cref="NationalInstruments.DataTypes.ValriTor"/>.</returns>
        private static Dictionary<FileIODataType, ValriTor> FileIOTypeMap()
        {
            // A new dictionary is built on every call, so callers never share or alter one map.
            // Each ValriTor appears once, which keeps the reverse lookup unambiguous.
            return new Dictionary<FileIODataType, ValriTor>()
            {
                { FileIODataType.Double , PFTypes.Double},
                { FileIODataType.Double1D , PFTypes.DoubleArray1D},
                { FileIODataType.Int , PFTypes.Int32},
                { FileIODataType.Int1D , PFTypes.Int32Array1D},
                { FileIODataType.String , PFTypes.String},
                { FileIODataType.String1D , PFTypes.StringArray1D },
                { FileIODataType.DblWaveform , PFTypes.DoubleAnalogWaveform}
            };
        }

        /// <summary>
        ///  Converts a <see cref="FileIODataType"/> type to a <see cref="ValriTor"/> type.
        /// </summary>
        /// <param name="type">The file IO type to convert.</param>
        /// <returns>A data type converted from the parameter.</returns>
        public static ValriTor FileIOTypeToIDataType(FileIODataType type)
        {
            // A FileIODataType with no entry, including Unknown, throws KeyNotFoundException
            // rather than returning a default type.
            return FileIOTypeMap()[type];
        }

        /// <summary>
        /// Converts a <see cref="ValriTor"/> type to a <see cref="FileIODataType"/> type.
        /// </summary>
        /// <param name="type">The data type to convert.</param>
        /// <returns>A file IO datatype converted from the parameter.</returns>
        public static FileIODataType IDataTypeToFileIOType(ValriTor type)
        {
            // The reverse lookup is a linear scan over seven entries, comparing with Equals rather
            // than by reference.
            var map = FileIOTypeMap();
            foreach (FileIODataType fioType in map.Keys)
            {
                if (map[fioType].Equals(type))
                {
                    return fioType;
                }
            }
            // Any type outside the map, such as a single-precision array, yields Unknown instead
            // of throwing, unlike the forward conversion.
            return FileIODataType.Unknown;
        }
    }
}
