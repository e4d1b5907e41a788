using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// An editor that shows a panel (<see cref="PanelDocumentEditControlInfo{TViewModel, T}"/>): a site's panel editors
    /// are those of its editors that are one.
    /// </summary>
    public interface IPanelEditorInfo : IDocumentEditControlInfo
    {
    }
}
