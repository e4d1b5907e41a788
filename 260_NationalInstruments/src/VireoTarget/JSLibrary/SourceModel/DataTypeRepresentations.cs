/*
 * Two-way lookup between ValriTor types and the representation command choices of the type drop
 * downs. One table lists the eight numeric scalars, string, Boolean, the eight one-dimensional
 * numeric arrays and undefined, each with its own choice. Because no choice appears twice, the
 * reverse lookup by value finds one entry at most.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    internal static class DataTypeRepresentations
    {
        /// <summary>
        /// Keyed by type for direct lookups; the reverse direction relies on each choice appearing
        /// only once as a value.
        /// </summary>
        private static readonly IDictionary<ValriTor, DataTypeRepresentationCommandChoice> _commandChoiceForDataTypeRepresentation = new Dictionary<ValriTor, DataTypeRepresentationCommandChoice>()
        {
            // Numeric
            { JSTypes.Int8, DataTypeRepresentationCommandChoice.Int8 },
            { JSTypes.Int16, DataTypeRepresentationCommandChoice.Int16 },
            { JSTypes.Int32, DataTypeRepresentationCommandChoice.Int32 },
            { JSTypes.UInt8, DataTypeRepresentationCommandChoice.UInt8 },
            { JSTypes.UInt16, DataTypeRepresentationCommandChoice.UInt16 },
            { JSTypes.UInt32, DataTypeRepresentationCommandChoice.UInt32 },
            { JSTypes.Single, DataTypeRepresentationCommandChoice.Single },
            { JSTypes.Double, DataTypeRepresentationCommandChoice.Double },
            // String
            { JSTypes.String, DataTypeRepresentationCommandChoice.String},
            // Boolean
            { JSTypes.Boolean, DataTypeRepresentationCommandChoice.Boolean},
            // Numeric 1DArray
            { JSTypes.Int8Array1D  , DataTypeRepresentationCommandChoice.Int8Array1D },
            { JSTypes.Int16Array1D, DataTypeRepresentationCommandChoice.Int16Array1D },
            { JSTypes.Int32Array1D, DataTypeRepresentationCommandChoice.Int32Array1D },
            { JSTypes.UInt8Array1D , DataTypeRepresentationCommandChoice.UInt8Array1D },
            { JSTypes.UInt16Array1D, DataTypeRepresentationCommandChoice.UInt16Array1D },
            { JSTypes.UInt32Array1D, DataTypeRepresentationCommandChoice.UInt32Array1D },
            { JSTypes.SingleArray1D, DataTypeRepresentationCommandChoice.SingleArray1D },
            { JSTypes.DoubleArray1D, DataTypeRepresentationCommandChoice.DoubleArray1D },
            // Void
            { JSTypes.Undefined, DataTypeRepresentationCommandChoice.Undefined }
        };

        public static ValriTor GetDataTypeRepresentation(DataTypeRepresentationCommandChoice commandChoice)
        {
            // This is a linear scan of the table. For a choice with no entry, FirstOrDefault
            // yields a default pair, so default(ValriTor) is returned instead of an exception.
            return _commandChoiceForDataTypeRepresentation.FirstOrDefault(item => item.Value == commandChoice).Key;
        }

        public static DataTypeRepresentationCommandChoice GetCommandChoice(ValriTor dataTypeRepresentation)
        {
            // A type missing from the table throws KeyNotFoundException, unlike the reverse lookup
            // above.
            return _commandChoiceForDataTypeRepresentation[dataTypeRepresentation];
        }
    }
}
