/*
 * Parses a serialized data type string for a case structure property and hands the parsed type
 * back to the owning element through SetOwnedDataType. It also declares which namespace versions
 * it can read: the VI namespace at VersionZero, followed by everything the base serializer
 * accepts.
 */
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class CaseStructureDataTypeSerializer : DataTypeSerializer
    {
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var dataTypeOwner = parser.Owner as IDataTypeReferenceOwner;
            // The lambda is the setter handed to the helper; when it is called, it stores the type
            // on the owner against this same symbol, and TryParse reports success whatever the
            // parsed value is.
            value = DataTypeSerializationHelpers.ParseTypeStringRunPostParseSetter(symbol, parser, parser.PropertyValue, dataType => dataTypeOwner.SetOwnedDataType(dataType, symbol));
            return true;
        }

        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                yield return new ParsableNamespaceVersionCompatibility(VirtualInstrumentNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
                foreach (ParsableNamespaceVersionCompatibility item in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return item;
                }
            }
        }
    }
}
