using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.PanelCommon.Design;

/// <summary>
/// The service provider of automatic selection while interacting with PanelLayoutToolViewModel. 
/// </summary>
public interface IPanelLayoutSelectionService : IQueryService
{
    /// <summary>
    /// Selects visuals along an inserted object's edge.
    /// </summary>
    /// <param name="panelLayoutTool">The PanelLayoutToolViewModel.</param>
    /// <param name="insertionEdge">The edge along which to select.</param>
    void SelectControlsAlongInsertionEdge(PanelLayoutToolViewModel panelLayoutTool, LayoutInsertionEdge insertionEdge);

    /// <summary>
    /// Called when a preview mouse move event for PanelLayoutToolViewModel has been raised.
    /// </summary>
    /// <param name="panelLayoutTool">The PanelLayoutToolViewModel.</param>
    /// <param name="hitTest">The designer hit test where the mouse is located.</param>
    void OnPreviewMouseMove(PanelLayoutToolViewModel panelLayoutTool, DesignerHitTest hitTest);

    /// <summary>
    /// Handles the Selection Changed event.
    /// </summary>
    /// <param name="panelLayoutTool">The PanelLayoutToolViewModel which raised the event.</param>
    /// <param name="selectionArgs">The selection changed event args.</param>
    void OnSelectionChanged(PanelLayoutToolViewModel panelLayoutTool, SelectionGroupChangedEventArgs selectionArgs);

    /// <summary>
    /// Resets the hover-selected actions when PanelLayoutToolViewModel  HasChanges is true and 
    /// operation is performed.
    /// </summary>
    void ClearHoverSelectedVisuals(PanelLayoutToolViewModel panelLayoutTool);
}
