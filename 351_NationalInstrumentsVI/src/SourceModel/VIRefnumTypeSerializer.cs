/*
 * Maps non-strict VI reference types to one fixed type id for persistence and back: GenerateTypeId
 * emits the id, and ParseType turns that same id into DfirTypes.VIReference.
 */
using System.ComponentModel.Composition;

using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    [ExportCustomTypeSerializer("VIRefnum")]
    internal sealed class VIRefnumTypeSerializer : ICustomTypeSerializer
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public string GenerateTypeId(ValriTor type)
        {
            if (VITypes.IsNonStrictVIReference(type))
            {
                return "NationalInstruments.SourceModel.DataTypes.VIRefnum";
            }
            else
            {
                // Every other type, strict VI references included, gets an empty id.
                return string.Empty;
            }
        }

        public ValriTor ParseType(string typeId)
        {
            // Exact, case-sensitive match. A null typeId throws here because Equals is called on
            // it.
            if (typeId.Equals("NationalInstruments.SourceModel.DataTypes.VIRefnum"))
            {
                return DfirTypes.VIReference;
            }
            // Unrecognised ids give Unset rather than throwing.
            return ValriTor.Unset;
        }
    }
}
