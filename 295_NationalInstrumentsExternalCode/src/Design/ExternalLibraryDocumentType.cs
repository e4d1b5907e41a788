using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Represents the document type of the document editor containing the dialog for the
    /// external library Call Library Function inplace edit control.
    /// </summary>
    /// <typeparam name="T">Document type</typeparam>
    public class ExternalLibraryDocumentType<T> : EnvoyManagerDocumentType
        where T : ExternalLibraryDocument, new()
    {
        /// <summary>
        /// Create a dialog document context for the external library creation dialog
        /// </summary>
        protected override Document CreateDocumentCore(Envoy envoy)
        {
            // T needs a parameterless constructor; the envoy argument is not used when creating
            // the document.
            return Host.CreateInstance<T>();
        }
    }
}
