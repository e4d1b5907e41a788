/*
 * Turns mouse input on docked palette buttons into drag-and-drop of a palette item's Target into
 * the DocumentEditControl's designer, using DockedPaletteDragDropHelper. MouseDown records the
 * pressed leaf button and its position. MouseMove starts a drag once PlatformMouse reports that
 * the user started dragging. ClickOnLeaf starts a drag from the root visual on a plain click.
 * IsDragging and HasCompleted stop a second drag from starting while one runs, and the completion
 * callbacks passed to StartDragDrop reset them. ClickOnLeaf reads DocumentEditControl without a
 * null check, so it must be set first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    class ContextPaletteDragAndDrop
    {
        public Button Button { get; private set; }
        
        /// <summary>
        /// Reading this property has a side effect: when the left button is up it clears
        /// IsDragging, which lets MouseMove start a new drag.
        /// </summary>
        public bool IsMouseDown
        {
            get
            {
                var pressed = Mouse.LeftButton == MouseButtonState.Pressed;
                if(!pressed)
                {
                    IsDragging = false;
                }
                return pressed;
            }
        }

        /// <summary>
        /// Guards drags started by MouseMove. It is cleared by the drag's completion callback or by
        /// reading IsMouseDown.
        /// </summary>
        private bool IsDragging { get; set; }
        /// <summary>
        /// Guards click-started drags. It starts true so the first ClickOnLeaf can run, and it
        /// stays false until that drag's callback fires.
        /// </summary>
        private bool HasCompleted { get; set; }

        public DocumentEditControl DocumentEditControl { get; set; }

        public ContextPaletteDragAndDrop()
        {
            HasCompleted = true;
        }

        /// <summary>
        /// Only a DockedPaletteItemViewModel data context is accepted. Any other data context
        /// becomes null, so the click is not handled and false is returned.
        /// </summary>
        public bool ClickOnLeaf(Button button)
        {
            var vm = button.DataContext as DockedPaletteItemViewModel;
            return ClickOnLeaf(vm);
        }

        public bool ClickOnLeaf(IPaletteItemViewModel viewModel)
        {
            // Non-leaf items and clicks made while an earlier click drag is still running return
            // false without starting anything.
            if (viewModel != null && viewModel.IsLeaf &&
                HasCompleted)
            {
                HasCompleted = false;
                // The completion callback sets HasCompleted back to true, which is the only thing
                // that re-enables ClickOnLeaf.
                DockedPaletteDragDropHelper.StartDragDrop(
                    UIHelpers.RootVisual,
                    viewModel.Target,
                    DocumentEditControl,
                    true,
                    x => HasCompleted = true,
                    DocumentEditControl.Designer);
                
                return true;
            }
            return false;
        }
        
        public void MouseDown(Button button, MouseEventArgs args)
        {
            var vm = button?.DataContext as IPaletteItemViewModel;
            var isValidViewModel = vm != null && vm.IsLeaf;
            var location = new UIPosition(button, args);
            MouseDown(button, isValidViewModel, location);
        }

        /// <summary>
        /// Non-leaf or null buttons are ignored, so Button and the static PlatformMouse down
        /// position keep their earlier values.
        /// </summary>
        public void MouseDown(Button button, bool isLeaf, UIPosition location)
        {
            if(button != null && isLeaf)
            {
                Button = button;
                PlatformMouse.MouseLeftButtonDownPosition = location;
            }
        }

        public bool MouseMove(MouseEventArgs e)
        {
            var hasStartedDragging = PlatformMouse.UserStartedDrag(e);
            var vm = Button?.DataContext as IPaletteItemViewModel;
            return MouseMove(vm, hasStartedDragging, true);
        }

        /// <summary>
        /// When shouldStartDragDrop is false, IsDragging becomes true but no completion callback is
        /// registered. It then stays true until IsMouseDown is read with the button released.
        /// </summary>
        public bool MouseMove(IPaletteItemViewModel viewModel, bool hasStartedDragging, bool shouldStartDragDrop)
        {
            if (hasStartedDragging &&
                !IsDragging &&
                DocumentEditControl != null &&
                Button != null &&
                viewModel != null)
            {
                IsDragging = true;
                if (shouldStartDragDrop)
                {
                    DockedPaletteDragDropHelper.StartDragDrop(Button, viewModel.Target, DocumentEditControl, false,
                        x =>
                        {
                            IsDragging = false;
                            // Clearing Button means the next drag needs a new MouseDown before
                            // MouseMove can start it.
                            Button = null;
                        }, DocumentEditControl.Designer);
                }
                return true;
            }
            return false;
        }
    }
}
