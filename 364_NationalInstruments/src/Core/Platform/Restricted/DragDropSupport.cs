using System;
using System.Windows;
using System.Windows.Documents;

namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary> What Platform type of DragDrop to use, based on the OS and browser </summary>
    public static class DragDropSupport
    {
        /// <summary> Used to display the content adorner during native drag drop.  </summary>
        private static ContentAdorner _dragAdorner;

        /// <summary> Start a new drag drop operation which uses the current platform default. </summary>
        /// <param name="dragSource"> The object that started the DoDragDrop. </param>
        /// <param name="data"> The data to drag. </param>
        /// <param name="allowedEffects"> The DragDropEffects to allow. </param>
        /// <param name="dragComplete"> A delegate that is called when the drag operation is complete. </param>
        public static void PlatformDoDragDrop(DependencyObject dragSource, object data, DragDropEffects allowedEffects, Action<DragDropEffects> dragComplete)
        {
            // Need to add a Preview handler for DragOver to get 
            // the adorner to behave correctly
            bool savedRootAllowsDrop = DragDrop.GetAllowDrop(UIHelpers.RootVisual);
            // The root must accept drops so that drag-over reaches it and the floating visual can
            // follow the mouse anywhere in the application.
            DragDrop.AllowDrop(UIHelpers.RootVisual, true);

            // Start the drag drop, hooking in to the callback from Native Drag drop
            DragDrop.DoDragDrop(dragSource, data, allowedEffects, (e) => DragDropComplete(e, savedRootAllowsDrop, dragComplete));

            // The preview handler is added after DoDragDrop starts; any earlier subscription is
            // removed first so the root holds only one.
            DragDrop.RemovePreviewDragOverHandler(UIHelpers.RootVisual, HandlePreviewDragOver);
            DragDrop.AddPreviewDragOverHandler(UIHelpers.RootVisual, HandlePreviewDragOver);
        }

        /// <summary>
        ///  Gets or sets whether there is currently a drag drop operation in progress. 
        /// </summary>
        public static bool InDragDrop { get; internal set; }

        /// <summary>
        /// Gets or sets a the UIElement that will be drawn as the drag visual. 
        /// </summary>
        public static FrameworkElement DragDropVisual { get; set; }

        /// <summary>
        /// Called when the drag drop operation is complete. 
        /// </summary>
        /// <param name="effects"> The effects that the operation produced. </param>
        /// <param name="savedRootAllowsDrop"> The AllowDrop value to reset the RootVisual to. </param>
        /// <param name="dragComplete"> A user delegate to call when the drag is done. </param>
        private static void DragDropComplete(DragDropEffects effects, bool savedRootAllowsDrop, Action<DragDropEffects> dragComplete)
        {
            // Get back the Previous value for RootVisual
            if (null != UIHelpers.RootVisual)
            {
                // The root's AllowDrop goes back to the value saved before the drag, so a root
                // that refused drops refuses them again.
                DragDrop.AllowDrop(UIHelpers.RootVisual, savedRootAllowsDrop);
            }

            if (null != _dragAdorner)
            {
                // The adorner must leave the layer before the reference is cleared, or it would
                // stay drawn after the drag.
                AdornerLayer.GetAdornerLayer(_dragAdorner).Remove(_dragAdorner);
                _dragAdorner = null;
            }

            DragDropVisual = null;
            if (null != dragComplete)
            {
                // The caller's delegate runs after the visual is cleared, so it may set a new
                // DragDropVisual without it being wiped.
                dragComplete(effects);
            }

            // InDragDrop is cleared here but not set in this class.
            InDragDrop = false;
        }

        /// <summary>
        /// Support Method for the preview event. It will check to see if a drag visual is set, and if so, add it as an adorner.
        /// </summary>
        /// <param name="sender"> The event sender. </param>
        /// <param name="e"> The event args.</param>
        private static void HandlePreviewDragOver(object sender, DragEventArgs e)
        {
            // The visual is read on every drag-over, so changing DragDropVisual mid-drag swaps the
            // adorner content.
            FrameworkElement targetContent = DragDropVisual;
            
            //Ensure the application root can be adorned
            FrameworkElement applicationRootElement = UIHelpers.RootVisual as FrameworkElement;

            // The adorner layer is taken from the event source, while the adorner itself adorns
            // the application root.
            FrameworkElement rootVisualFromDragEvent = e.Source as FrameworkElement;
            if (applicationRootElement != null && null != rootVisualFromDragEvent)
            {
                // If a drag drop visual is set, handle adding it as an adorner to show during the drag drop 
                if (null != targetContent)
                {
                    AdornerLayer layer = AdornerLayer.GetAdornerLayer(rootVisualFromDragEvent);
                    if (null != layer)
                    {
                        // This is the first time the adorner has been shown. Create it
                        if (null == _dragAdorner)
                        {
                            _dragAdorner = new ContentAdorner(applicationRootElement, targetContent);
                            // Without this the adorner under the mouse would take the drag-over
                            // and drop events from the controls beneath it.
                            _dragAdorner.IsHitTestVisible = false; // Turn off hit test so that we can still get Drag Drops into the Controls 
                            layer.Add(_dragAdorner);
                        }
                        else if (_dragAdorner.Child != targetContent)
                        {
                            // Only the child is swapped; the adorner stays in its layer.
                            _dragAdorner.Child = targetContent;
                        }

                        // Position the adorner 
                        _dragAdorner.Position = e.GetPosition(_dragAdorner.AdornedElement);
                    }
                }
                else if (null != _dragAdorner)
                {
                    // There is no element on the current native drag drop, but we have an adorner so take it off the tree.
                    AdornerLayer.GetAdornerLayer(_dragAdorner).Remove(_dragAdorner);
                    // Clearing the field makes the next drag-over with a visual create a new
                    // adorner.
                    _dragAdorner = null;
                }
            }
        }
    }
}
