using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Metadata interface for Member item content providers
    /// </summary>
    public interface IDistributionMemberItemViewModelInfo : IDistributionMemberItemGroupBinding
    {
        /// <summary>
        /// File extension to use when showing a custom file dialog
        /// </summary>
        string FileExtension { get; }
    }
}
