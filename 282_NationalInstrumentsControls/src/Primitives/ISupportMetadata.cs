// Written new: declared nowhere in the tree; the plots implement it explicitly with these members.
using NationalInstruments;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A plot that takes the metadata of its data.
    /// </summary>
    public interface ISupportMetadata
    {
        void OnMetadataChanged(ExtendedPropertyDictionary metadata);
        void UpdateMetadata(ExtendedPropertyDictionary metadata);
    }
}
