using System;
using System.ComponentModel.Composition;
using TypeCode = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.TypeCode;
using Foundation;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An attribute to indicate the supported TypeCode for a given part.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = false)]
    public sealed class TypeCodeAttribute : Attribute
    {
        // Do not use a string argument because it prevents TypeCodes from being
        // validated at compile time (feature).
        public TypeCodeAttribute(TypeCode typeCode)
        {
            this.TypeCode = typeCode;
        }

        /// <summary>
        /// The type code for which this part provides a new concrete type or parser.
        /// </summary>
        public TypeCode TypeCode { get; private set; }
    }
}
