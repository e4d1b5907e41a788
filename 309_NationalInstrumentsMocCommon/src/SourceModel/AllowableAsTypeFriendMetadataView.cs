using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// An implementation of the <see cref="IAllowableAsTypeFriendMetadata"/> contract.
    /// </summary>
    public class AllowableAsTypeFriendMetadataView : MetadataViewBase, IAllowableAsTypeFriendMetadata
    {
        /// <param name="data"> The reference data for the metadata</param>
        [ExcludeFromCodeCoverage]
        public AllowableAsTypeFriendMetadataView(System.Collections.Generic.IDictionary<string, object> data) : base(data)
        {
        }

        /// <inheritdoc/>
        public bool AllowableAsTypeFriend
        {
            // Settable so the metadata view can be populated from the dictionary supplied by the
            // composition container.
            get; set;
        }
    }
}
