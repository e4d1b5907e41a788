using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    // Written new (no part declares it): marks the information of a document's diagram editor
    // (DiagramDocumentEditControlInfo), by which 351's and 381's control reference commands find the diagram among a
    // document's editors and switch to it.

    /// <summary>
    /// The information of an editor that edits a diagram.
    /// </summary>
    public interface IDiagramEditorInfo : IDocumentEditControlInfo
    {
    }
}
