using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of double precision floating-point LabVIEW
    /// data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Double)]
    public class ParseDouble : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW double precision floating-point information and returns a <see cref="DoubleType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="DoubleType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A double-precision number stores only the shared flag byte; units are not read here.
            DoubleType floatType = new DoubleType();
            ParseNumberBase(floatType, typeParser);

            // There is no additional information stored in the TD.

            return floatType;
        }
    }
}
