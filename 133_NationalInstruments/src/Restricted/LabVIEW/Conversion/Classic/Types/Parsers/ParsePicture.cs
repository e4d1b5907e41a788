using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Types;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW picture data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Picture)]
    public class ParsePicture : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Parses LabVIEW picture information and returns a <see cref="PictureType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="PictureType"/> containing the parsed information.
        /// </returns>
        public BaseType Parse(TypeParser typeParser)
        {
            // Pictures use the string layout, a single 32-bit length, so the shared string parsing
            // is reused.
            PictureType picture = new PictureType();
            ParseStringBase(picture, typeParser);

            return picture;
        }
    }
}
