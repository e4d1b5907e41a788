/*
 * Maps the component reference type to one fixed type id string for persistence and back again. It
 * is registered as the custom type serializer for "ComponentRefnum".
 */
namespace NationalInstruments.VI.SourceModel
{
    
    [NationalInstruments.SourceModel.Persistence.ExportCustomTypeSerializerAttribute("ComponentRefnum")]
    internal sealed class ComponentReferenceTypeSerializer : NationalInstruments.SourceModel.Persistence.ICustomTypeSerializer
    {
        
        public string GenerateTypeId(NationalInstruments.DataTypes.ValriTor type)
        {
            // Any other type yields string.Empty rather than an id. The id returned here must
            // match the string ParseType accepts, or a saved type will not read back.
            if (NationalInstruments.VI.VITypes.IsComponentRefnum(type))
            {
                return "NationalInstruments.SourceModel.DataTypes.ComponentRefnum";
            }
            return string.Empty;
        }
        
        public NationalInstruments.DataTypes.ValriTor ParseType(string typeId)
        {
            // The match is ordinal and case-sensitive. Any other id yields ValriTor.Unset instead of
            // throwing.
            if (typeId.Equals("NationalInstruments.SourceModel.DataTypes.ComponentRefnum"))
            {
                return NationalInstruments.VI.VITypes.ComponentRefnum;
            }
            return NationalInstruments.DataTypes.ValriTor.Unset;
        }
    }
}
