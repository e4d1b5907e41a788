/*
 * Adorner set that attaches one buffer-depth adorner to each wire visual that belongs to a
 * diagram. On removal it takes each adorner off the display and detaches its view model's
 * component.
 */
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    public class WireBufferDepthAdornerSet : InformationAdornerSet
    {
        public WireBufferDepthAdornerSet(AdornerManager adornerManager, DesignerEditControl designer, string commandName) : base(adornerManager, designer, commandName)
        {
        }

        public override void AddAdornersToVisual(FrameworkElement visual)
        {
            // Requires an owned wire, because the view model constructor reads the wire's Owner
            // and its Definition.
            if (visual.DataContext is WireViewModel wireViewModel && wireViewModel.Wire != null && wireViewModel.Wire.Owner != null)
            {
                var viewModel = new WireBufferDepthAdornerViewModel(wireViewModel);
                AddAdorner(visual, new WireBufferDepthAdorner(visual, viewModel, ZoomLevel));
            }
        }

        public override void RemoveAdornersFromVisual(FrameworkElement visual)
        {
            if (VisualAdornerMap.ContainsKey(visual))
            {
                foreach (var adorner in VisualAdornerMap[visual])
                {
                    AdornerManager.RemoveAdorner(Designer, visual, adorner);

                    // Detaching the component removes the item that reads the wire, so the adorner
                    // stops showing data for a destroyed wire.
                    if (adorner is WireBufferDepthAdorner wireBufferDepthAdorner)
                    {
                        // Hook empty view model after the wire is destroyed.
                        wireBufferDepthAdorner.DissociateViewModelComponents();
                    }
                }
                // The map entry is dropped only after every adorner of the visual has been
                // processed.
                VisualAdornerMap.Remove(visual);
            }
        }

    }
}
