using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.LabVIEW.VI.Design
{
    /// <summary>
    /// Callback invoked after the CreateSubVIFromSelection action has been performed.
    /// </summary>
    /// <param name="result">Result of the operation.</param>
    /// <param name="newDocument">The new sub VI. <b>Will be <c>null</c> if the operation fails or the document has
    /// already been closed.</b> </param>
    /// <param name="newMethodCall">The new method call.</param>
    public delegate void CreateSubVIExecutionComplete(CreateSubVIFromSelectionResult result, Document newDocument,
        MethodCall newMethodCall);
}
