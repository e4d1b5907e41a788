using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW array data pointer data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.ArrayDataPointer)]
    [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDArray.cpp#1", Note = "See TDRArrayDataPointer")]
    public class ParseArrayDataPointer : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW array data pointer information and returns an <see cref="ArrayDataPointerType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="ArrayDataPointerType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // An array data pointer has the same stream layout as an array, so the shared array
            // parsing is reused. Only the resulting type differs.
            ArrayDataPointerType arrayDataPointer = new ArrayDataPointerType();
            ParseArrayProperties(arrayDataPointer, typeParser);

            return arrayDataPointer;
        }
    }
}
