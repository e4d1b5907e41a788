using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The envoy service that tells the user a document can't be edited (295's shared library exports one; 117's MEF
    /// cache names the contract). Written new: declared in no part.
    /// </summary>
    public interface IDocumentNotEditableDialog
    {
        /// <summary>Shows that the envoy's document can't be edited.</summary>
        /// <param name="envoy">The envoy of the document.</param>
        void ShowCannotEditDialog(Envoy envoy);
    }
}
