using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Metadata for a specification of <see cref="T:NationalInstruments.MocCommon.SourceModel.AllowableAsTypeMemberMetadata" /> that specifies whether a type definition can be used as a member type
    /// </summary>
    [MetadataViewImplementation(typeof(AllowableAsTypeMemberMetadataView))]
    public interface IAllowableAsTypeMemberMetadata
    {
        /// <summary>
        /// Specifies whether a type definition can be used as a member type
        /// </summary>
        bool AllowableAsTypeMember { get; }
    }
}
