/*
 * Gives a typed, read-only view over export metadata: the constructor hands the raw name-to-value
 * dictionary to the base metadata view. The properties expose keys, types and serialized values as
 * nested sequences, plus metadata error messages, an expanded item name and an error message.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Implementation of the metadata view as used by the export filter information exports.
    /// </summary>
    internal sealed class MetadataAddendumMetadataViewImplementation :
        Core.MetadataViewBase,
        IMetadataAddendumMetadataView
    {
        public MetadataAddendumMetadataViewImplementation(IDictionary<string, object> metadataValues) :
            base(metadataValues)
        {
        }

        public IEnumerable<IEnumerable<string>> Keys { get; private set; }
        public IEnumerable<IEnumerable<Type>> Types { get; private set; }
        public IEnumerable<IEnumerable<string>> SerializedValues { get; private set; }
        public IEnumerable<string> MetadataErrorMessages { get; private set; }
        public string ExpandedItemName { get; private set; }
        public string ErrorMessage { get; private set; }
    }
}
