/*
 * Names the elements and attributes used when property bags are serialized: the wrapping sequence,
 * each indexed bag, and each property's tag, type and changed markers.
 */
using System;

namespace NationalInstruments.SystemApi.SystemManagement
{
    internal static class PropertyBagSerializationConstants
    {
        public const string PropertyBagSequenceElementName = "CombinedItems";

        public const string PropertyBagElementName = "PropertyBag";
        public const string PropertyBagIndexAttributeName = "Index";
        public const string PropertyElementName = "Property";
        public const string PropertyTagAttributeName = "tag";
        public const string PropertyTypeAttributeName = "type";
        public const string PropertyChangedAttributeName = "changed";
    }
}
