using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW array data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Array)]
    public class ParseArray : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW array information and returns an <see cref="ArrayType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="ArrayType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // Arrays use the shared layout: a dimension count, the 32-bit dimensions, then an
            // element type index.
            ArrayType array = new ArrayType();
            ParseArrayProperties(array, typeParser);

            return array;
        }
    }
}
