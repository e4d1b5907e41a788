/*
 * Pans the designer's scroll viewer while the left mouse button is dragged. Used alone (no
 * AutoTool), any left press starts a pan; used inside an AutoTool, a pan starts only with Alt held
 * and stops as soon as Alt is released. On press, the tool records the mouse position and both
 * scroll offsets. Each later move scrolls by the distance the mouse has travelled from that start
 * point, and releasing the button ends the pan. Activate and Deactivate switch the forced cursor
 * on or off for the canvas.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    // Tool for panning with the left mouse button
    public partial class NavigateTool : UserControl, IDesignerTool
    {
        #region Fields

        // For panning
        private bool _panning = false;
        /// <summary>
        /// The scroll offsets and mouse position are captured once at button down; every move is
        /// measured against these, not against the previous move, so small errors do not add up
        /// during a drag.
        /// </summary>
        private double _initialHorizontalScrollPos;
        private double _initialVerticalScrollPos;
        private Point _intialMousePosition;
        /// <summary>
        /// Null means the tool works on its own; non-null means it is hosted by that AutoTool and
        /// pans only while Alt is held.
        /// </summary>
        private AutoTool _autoTool;

        #endregion

        #region Construction

        /// <summary>
        /// The preview handlers forward to the same methods as the bubbling ones, so the press,
        /// move and release are seen on the tunnelling pass even if a child element handles the
        /// bubbling event.
        /// </summary>
        private void InitHandlers()
        {
            DesigntimeCanvas.AddPreviewMouseLeftButtonDown(this, new MouseButtonEventHandler(OnPreviewMouseLeftButtonDown));
            DesigntimeCanvas.AddPreviewMouseLeftButtonUp(this, new MouseButtonEventHandler(OnPreviewMouseLeftButtonUp));
            DesigntimeCanvas.AddMouseLeftButtonDown(this, new MouseButtonEventHandler(OnMouseLeftButtonDown));
            DesigntimeCanvas.AddMouseLeftButtonUp(this, new MouseButtonEventHandler(OnMouseLeftButtonUp));

            DesigntimeCanvas.AddPreviewMouseMove(this, new MouseEventHandler(OnPreviewMouseMove));
            DesigntimeCanvas.AddMouseMove(this, new MouseEventHandler(OnMouseMove));
        }

        public NavigateTool(AutoTool autoTool)
        {
            _autoTool = autoTool;
            InitializeComponent();
            InitHandlers();         
        }

        #endregion

        #region Event Handlers

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnMouseLeftButtonDown(sender, e);
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnMouseLeftButtonUp(sender, e);
        }

        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(sender, e);
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This is the only gate that starts a pan: always when used alone, only with Alt held
            // under an AutoTool.
            if (_autoTool == null || (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
            {
                var designer = DesignerEditControl.GetDesigner(this);
                // With no designer found, nothing is recorded and the event is left unhandled.
                if (designer != null)
                {
                    if(_autoTool!=null)
                    {
                        // If we are the autotool, we need to make sure to deselect any selected comments.
                        var selectionTool = (SelectionTool)_autoTool.Tools.Where(a => a is SelectionTool).FirstOrDefault();
                        if (selectionTool != null)
                        {
                            // ToList takes a copy of the selected comments first, so the loop does
                            // not enumerate SelectedItems while DeselectItem changes the
                            // selection.
                            var removedComments = selectionTool.SelectedItems.Where(a => a.Model is IComment).ToList();
                            foreach (var selection in removedComments)
                            {
                                selectionTool.DeselectItem(selection.Model);
                            }
                        }
                    }
                    _panning = true;
                    // The position is taken relative to the designer, the same frame OnMouseMove
                    // uses, so the difference between the two points is a true drag distance.
                    _intialMousePosition = e.GetPosition(designer);
                    _initialHorizontalScrollPos = designer.ScrollViewer.HorizontalOffset;
                    _initialVerticalScrollPos = designer.ScrollViewer.VerticalOffset;
                    // Marking the press handled stops it from being treated as a normal click by
                    // later handlers on this route.
                    e.Handled = true;
                }
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Release ends the pan whatever keys are down; a release with no pan in progress does
            // nothing.
            _panning = false;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (_panning)
            {
                // If we are auto, we will not go through mouse down because of the filter
                // So make sure we are still draggin
                if (_autoTool != null && (Keyboard.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt)
                {
                    _panning = false;
                    return;
                }
                DesignerEditControl designer = DesignerEditControl.GetDesigner(this);
                Point currentPosition = e.GetPosition(designer);

                // New offset = start offset + (start mouse − current mouse), rounded to whole
                // pixels. Example: offset 100, press at x=50, mouse now at x=80 gives
                // 100+50−80=70, so dragging right scrolls left and the content follows the cursor.
                designer.ScrollViewer.ScrollToHorizontalOffset(
                    Math.Round(_initialHorizontalScrollPos + _intialMousePosition.X - currentPosition.X));
                designer.ScrollViewer.ScrollToVerticalOffset(
                    Math.Round(_initialVerticalScrollPos + _intialMousePosition.Y - currentPosition.Y));
            }
        }
        #endregion

        #region IDesignerTool Members

        /// <summary>
        /// Used alone, the tool hides the system cursor and forces a 32×32 pan bitmap with its hot
        /// spot at (8,8). Under an AutoTool, it turns forcing off so the cursor supplied by the
        /// AutoTool is shown.
        /// </summary>
        public void Activate(DesignerEditControl designer, Panel designerPanel, bool isAggregate)
        {
            // If we are the autotool we want to use the provided cursor
            if (_autoTool == null)
            {
                Cursor = Cursors.None;
                DesigntimeCanvas.SetCustomCursor(this, ResourceHelpers.LoadBitmapImage(this, "Designer/Resources/Pan_32x32.png"));
                DesigntimeCanvas.SetCustomCursorHotSpot(this, new Point(8, 8));
                DesignerUIHelpers.SetForceCursor(this, true);
            }
            else
            {
                DesignerUIHelpers.SetForceCursor(this, false);
            }
        }

        /// <summary>
        /// Forcing is turned off here in both modes, so the pan cursor does not remain after
        /// another tool takes over.
        /// </summary>
        public void Deactivate(DesignerEditControl designer, bool designerDeactivate, IDesignerTool replacementTool)
        {
            DesignerUIHelpers.SetForceCursor(this, false);
        }

        public bool IsEditTool
        {
            get { return true; }
        }

        public bool IsModalTool
        {
            get { return false; }
        }

        public void CancelPendingOperations()
        {
        }

        /// <summary>
        /// The getter returns the first FrameworkElement in ToolContent, or null. The setter clears
        /// all children and then adds the value, so setting null leaves ToolContent empty.
        /// </summary>
        public FrameworkElement Child
        {
            get
            {
                return this.ToolContent.Children.OfType<FrameworkElement>().FirstOrDefault();
            }
            set
            {
                this.ToolContent.Children.Clear();

                if (value != null)
                {
                    this.ToolContent.Children.Add(value);
                }
            }
        }

        public bool UseCustomEventRouting
        {
            get { return true; }
        }
        #endregion
    }
}
