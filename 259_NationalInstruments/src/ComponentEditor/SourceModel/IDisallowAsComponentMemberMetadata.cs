using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Classes wishing to mark another type as not valid as a component member can provide an export with this metadata interface.
    /// </summary>
    [MetadataViewImplementation(typeof(DisallowAsComponentMemberMetadataView))]
    public interface IDisallowAsComponentMemberMetadata
    {
        /// <summary>
        /// If set to true, envoys of types exporting this metadata will be disallowed as a component member.
        /// </summary>
        bool DisallowAsComponentMember { get; }
    }
}
