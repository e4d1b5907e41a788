/*
 * Exposes export metadata about a kind: its name, base kind name, abstract flag and error message.
 * These are read from a metadata dictionary given to MetadataViewBase, and no code in this class
 * assigns them.
 */
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    internal sealed class KindExportMetadataImplementation : MetadataViewBase, IKindExportMetadata
    {
        public KindExportMetadataImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        public string FullyQualifiedKindName { get; private set; }

        public string FullyQualifiedBaseKindName { get; private set; }

        public bool IsAbstract { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
