using TypeCode = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.TypeCode;
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types
{
    /// <summary>
    /// This class represents a LabVIEW type for which the DataValueConverter mechanism can't read the actual data.
    /// This happens if the typeCode is not supported by the DataReader parsing mechanism.
    /// The AcceptVisitor methods is not implemented, but the class is still needed for specific use cases.
    /// </summary>
    public class TypeWithMissingParser : BaseType
    {
        /// <summary>
        /// Keeps only the type code, which is used solely to build the error message when the type
        /// is visited.
        /// </summary>
        public TypeWithMissingParser(TypeCode typeCode)
        {
            _typeCode = typeCode;
        }
        private TypeCode _typeCode;

        /// <summary>
        /// Any traverser reaching this node throws, so a description holding it cannot be walked or
        /// checked with the traversers in this module.
        /// </summary>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            throw new NotImplementedException(String.Format(CultureInfo.CurrentCulture,
                "Attempting to unflatten a type with TypeCode={0}, for which parsing is not implemented", _typeCode));
        }

        /// <summary>
        /// The generic visitor fails the same way, so no result can be produced for a description
        /// that includes this type.
        /// </summary>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            throw new NotImplementedException(String.Format(CultureInfo.CurrentCulture,
                "Attempting to unflatten a type with TypeCode={0}, for which parsing is not implemented", _typeCode));
        }
    }
    /// <summary>
    /// Pairs a type list with integer attributes read alongside it.
    /// </summary>
    public class TypeListAndAttributes
    {
        public TypeList TypeList { get; private set; }
        public IEnumerable<int> Attributes { get; private set; }

       public TypeListAndAttributes(TypeList typeList, int[] attributes)
       {
            TypeList = typeList;
            // The array is stored as given, so later changes to it by the caller are seen through
            // Attributes; null is accepted.
            Attributes = attributes;
        }
    }
}
