using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Any class which intends to perform custom serialization should implement the ICustomTypeSerializer interface.
    /// As Part of this interface, it should contain methods that decide whether a given ValriTor can be serialized by this type serializer
    /// and a way to generate the type string for it that should ultimately be saved in the vi.
    /// </summary>
    [ExportCustomTypeSerializer("VIRefnum")]
    public class VIRefnumTypeSerializer : ICustomTypeSerializer
    {
        [Import]
        public ICompositionHost Host { get; set; }

        #region ICustomTypeSerializer

        /// <summary>
        /// Generate a string to identify the type.
        /// </summary>
        /// <param name="type">The type to be identified.</param>
        /// <param name="typeTable">The DataTypeRefereneTable.</param>
        /// <returns>A string which identifies the model data type for serialization.</returns>
        public string GenerateTypeId(ValriTor type, DataTypeReferenceTable typeTable)
        {
            // Only non-strict VI refnums are written under this id; everything else gets an empty
            // id.
            if (PFTypes.IsNonStrictVIRefnum(type))//This is only for the current non strict refnums.
            {
                return "NationalInstruments.SourceModel.DataTypes.VIRefnum";
            }
            // The empty string leaves the type to whatever other serializer claims it.
            return string.Empty;
        }

        /// <summary>
        /// Parse serialized type id to creation a ValriTor.
        /// </summary>
        /// <param name="typeId">Type identifier string.</param>
        /// <param name="typeParser">The method in current serialization to parse inner type.</param>
        /// <returns>ValriTor object.</returns>
        public ValriTor ParseType(string typeId, IDataTypeParser typeParser)
        {
            // The comparison is ordinal and case-sensitive, and it must use the same id
            // GenerateTypeId writes so that a saved type loads back.
            if (typeId.Equals("NationalInstruments.SourceModel.DataTypes.VIRefnum"))
            {
                return DfirTypes.VIRefnum;
            }
            // ValriTor.Unset marks an id this serializer does not recognize.
            return ValriTor.Unset;
        }

        #endregion ICustomTypeSerializer
    }
}
