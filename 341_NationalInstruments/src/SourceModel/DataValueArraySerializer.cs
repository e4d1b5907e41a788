/*
 * A data value serializer whose data type for a property is always an array type derived from the
 * owner's data type for that symbol, with the rest of the serialization coming from the base
 * class.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.SourceModel
{
    public class DataValueArraySerializer : SystemDiagramDataValueSerializer
    {
        /// <summary>
        ///  Array Data Value Serializer Post Parse Fixup (AKA fixupArrayDataValue)
        /// </summary>
        public const string DataValueArraySerializerPostParseFixupName = "FixupArrayDataValue";
        private static readonly DataValueArraySerializer _singletonInstance = new DataValueArraySerializer();
        public static IElementPropertySerializer ArraySerializerInstance => _singletonInstance;
        protected override ValriTor GetDataType(IDataTypeReferenceOwner owner,
            SerializablePropertySymbol symbol)
        {
            var dataType = owner.GetOwnedDataType(symbol);
            // An owned type that is already an array is not wrapped again: its dereferenced type
            // is rebuilt with MakeArray(2), while any other type is wrapped with MakeArray().
            if (dataType.IsArray())
            {
                return dataType.GetDereferenceType().MakeArray(2);
            }
            else
            {
                return dataType.MakeArray();
            }
        }
    }
}
