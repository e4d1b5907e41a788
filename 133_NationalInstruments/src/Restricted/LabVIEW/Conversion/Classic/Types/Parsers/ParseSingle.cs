using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of single precision floating-point LabVIEW
    /// data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Single)]
    public class ParseSingle : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW single precision floating-point information and returns a <see cref="SingleType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="SingleType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A single-precision number stores only the shared flag byte; units are not read here.
            SingleType floatType = new SingleType();
            ParseNumberBase(floatType, typeParser);

            // There is no additional information stored in the TD.

            return floatType;
        }
    }
}
