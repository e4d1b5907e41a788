using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW void data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Void)]
    public class ParseVoid : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW void information and returns a <see cref="VoidType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="VoidType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // Void types carry no bytes after the type code, so nothing is read.
            return new VoidType();
        }
    }
}
