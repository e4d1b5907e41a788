using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW subarray data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.SubArray)]
    public class ParseSubArray : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW subarray information and returns a <see cref="SubArrayType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="SubArrayType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // A subarray has the same stream layout as an array: dimensions followed by an element
            // type index.
            SubArrayType subArray = new SubArrayType();
            ParseArrayProperties(subArray, typeParser);

            return subArray;
        }
    }
}
