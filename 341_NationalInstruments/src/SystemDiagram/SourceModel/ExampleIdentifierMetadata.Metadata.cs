/*
 * Holds the namespace-qualified metadata key for an example identifier, which
 * ExampleIdentifierMetadata reads and the builder extension writes.
 */
using NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class ExampleIdentifierMetadataKeys
    {
        /// <summary>
        /// <see cref="ExampleIdentifierMetadata.ExampleIdentifier"/>
        /// </summary>
        public static readonly XName ExampleIdentifier = XName.Get("ExampleIdentifierMetadata.ExampleIdentifier", "http://www.ni.com/SystemDesigner/SystemDiagram");
    }
}
