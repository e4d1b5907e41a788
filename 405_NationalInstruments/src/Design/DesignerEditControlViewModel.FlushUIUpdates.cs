namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the layout pass 309's constants command and 381's diagram
    // controls ask for before they read a view model's freshly made view.
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Brings the designer's surface up to date now: its layout (measure and arrange) when
        /// <paramref name="forceCompleteArrangement"/> is set, and its adorners when <paramref name="flushAdornerUpdates"/> is set.</summary>
        /// <param name="forceCompleteArrangement">Whether the surface's layout is completed.</param>
        /// <param name="flushAdornerUpdates">Whether the adorner layer is updated.</param>
        public void FlushUIUpdates(bool forceCompleteArrangement, bool flushAdornerUpdates)
        {
            if (forceCompleteArrangement)
            {
                EditPanel.AsUIElement?.UpdateLayout();
            }
            if (flushAdornerUpdates)
            {
                AdornerManager?.AdornerLayer?.Update();
            }
        }
    }
}
