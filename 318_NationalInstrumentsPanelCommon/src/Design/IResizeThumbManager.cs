using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design;

/// <summary>
/// Represents a class responsible for keeping track of active resize thumbs and requesting PanelLayoutTool
/// for their selection when necessary.
/// </summary>
public interface IResizeThumbManager
{
    /// <summary>
    /// Method that returns whether the input resize thumb should be drawn, when given the hit test
    /// in the mouse interactions overlay.
    /// </summary>
    /// <param name="hitTest">The current panel's mouse hit test.</param>
    /// <param name="resizeThumb">The resize thumb in question for drawing.</param>
    /// <param name="parentViewModel">The parent view model.</param>
    /// <returns>Whether the resize thumb for the given platform visual should be drawn.</returns>
    bool TryDrawResizeThumb(
        DesignerHitTest hitTest,
        PanelLayoutContainerResizeThumb resizeThumb,
        out PanelLayoutControlViewModel? parentViewModel);
}
