/*
 * Appends the menu preview-activation event and the user menu selection event for the given visual
 * model to the caller's list, in that order.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public static class MenuEventSupport
    {
        public static void AddMenuEvents(VisualModel eventSource, System.Collections.Generic.IList<NationalInstruments.SourceModel.IDiagramEvent> events)
        {
            events.Add(new MenuPreviewActivationEvent(eventSource));
            events.Add(new UserMenuSelectionEvent(eventSource));
        }
    }
}
