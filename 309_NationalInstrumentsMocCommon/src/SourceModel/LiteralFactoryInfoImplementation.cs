/*
 * Typed view over an export's metadata dictionary, such as one built from
 * ExportLiteralFactoryAttribute; the dictionary goes unchanged to MetadataViewBase.
 */
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Metadata view of an exported literal factory
    /// </summary>
    public class LiteralFactoryInfoImplementation : MetadataViewBase, ILiteralFactoryInfo
    {
        public LiteralFactoryInfoImplementation(IDictionary<string, object> metadataValues) 
            :base(metadataValues)
        {
        }

        public double Weight { get; private set; }
    }
}
