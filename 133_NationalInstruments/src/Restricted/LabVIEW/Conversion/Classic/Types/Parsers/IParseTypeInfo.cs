using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Core;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    // IParseTypeInfo: declared once, in ConversionTypeParser.cs.

    /// <summary>
    /// This implementation implements the metadata in ExportParseTypeAttribute.
    /// </summary>
    public class ParseTypeInfoImplementation : MetadataViewBase, IParseTypeInfo
    {
        ///<summary>
        /// Constructor []
        ///</summary>
        public ParseTypeInfoImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// The type code of the exported parser.
        /// </summary>
        public string TypeCode { get; private set; }
    }
}
