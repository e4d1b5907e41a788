using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.Contracts;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Parsers
{
    /// <summary>
    /// Parser for a list of CompactPascal strings
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CompactPascalStringListParser
    {
        /// <summary>
        /// The composition host for this parser.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Parses a list of CompactPascal string from the given <paramref name="reader"/>
        /// </summary>
        /// <param name="reader">The <see cref="EndianBinaryReader"/> to use to read the data.</param>
        /// <returns>
        /// Appended <see cref="List{String}"/> containing the strings.
        /// </returns>
        public List<string> Parse(EndianBinaryReader reader)
        {
            List<string> listOfStrings = new List<string>();
            // Reads one length-prefixed string after another until the stream ends, so an empty
            // stream gives an empty list. A length that runs past the end is left to
            // ReadPascalString to handle.
            while(!reader.IsEndOfStream)
            {
                listOfStrings.Add(reader.ReadPascalString());
            }

            return listOfStrings;
        }
    }
}
