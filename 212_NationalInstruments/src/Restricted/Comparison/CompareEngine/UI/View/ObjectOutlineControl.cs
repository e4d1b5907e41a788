/*
 * A toggle button drawn over one side's compared object that, when that object's view model is
 * selected, builds a popup adorner listing the object's detailed changes and shows it either at
 * the mouse cursor or touching the bottom-left outside edge of the outline. A click does not open
 * anything directly: it marks the view model as selected by the user and asks for details after
 * highlighting, and the popup appears when ShowChange is later called with true. On load,
 * ShowChange is called with the view model's ShowDetailChanges flag, so a control created while
 * details are requested opens its popup at once. When the adorner hides, the popup control is
 * dropped and ShowDetailChanges is cleared, keeping the flag in step with what is on screen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.View;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// The toggle control that represents the outline of a object, and popup detail changed list after it is clicked.
    /// </summary>
    public class ObjectOutlineControl : AdornerToggleButton, IShowChangeControl, IOffsetControl
    {
        private readonly Document _document;
        /// <summary>
        /// Fixed at construction; it decides both where the popup is placed and whether the dotted
        /// outline part of the template is collapsed.
        /// </summary>
        private readonly bool _isPopupOnClickPosition;

        static ObjectOutlineControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ObjectOutlineControl), new FrameworkPropertyMetadata(typeof(ObjectOutlineControl)));
        }

        /// <summary>
        /// Initialize a instance of <code>ObjectOutlineControl</code>.
        /// </summary>
        /// <param name="viewModel">The viewmodel associated with this control.</param>
        /// <param name="document">The document this oneSideObjectControl located.</param>
        /// <param name="isPopupOnClickPosition">Whether popup on the click position.</param>
        /// <param name="adornerLayer">The adorner layer that the object changed control will be added.</param>
        public ObjectOutlineControl(OneSideObjectViewModel viewModel, Document document, bool isPopupOnClickPosition, AdornerLayer adornerLayer)
        {
            _document = document;
            _isPopupOnClickPosition = isPopupOnClickPosition;
            AdornerLayer = adornerLayer;
            // The popup adorner is measured using the adorner control's size.
            ForceMeasurePopupAdornerByAdornerControlSize = true;
            AdornerPlacement = _isPopupOnClickPosition ? AdornerPlacementType.MouseCursor : AdornerPlacementType.TouchingOutsideEdgeBottomLeft;
            // The setter stores the view model in DataContext, so the getter returns null if
            // DataContext is later replaced by an object of another type.
            ViewModel = viewModel;
            CustomAdornerUpperLeftPoint = SMPoint.Empty;
            Command = new RelayCommand(Execute);
            // Runs when the adorner is hidden by any route, resetting the popup and the view model
            // flag.
            HideAdornerHandler += HideAdornerHandlerOperation;
            // Loaded replays the view model's current ShowDetailChanges state, so the popup is
            // shown when the control enters the tree.
            Loaded += ObjectOutlineControl_Loaded;
            Cursor = CompareViewDecorationUtilities.ClickableCursor;
            DesignerUIHelpers.SetForceCursor(this, true);
        }

        internal void GeneratePopupControl()
        {
            // A new popup control is built on every show instead of being reused;
            // HideAdornerHandlerOperation sets AdornerControl back to null afterwards.
            AdornerControl = new SingleContentPopupControl(this, ViewModel, _document.Host, HideAdorner, _isPopupOnClickPosition);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var templateChild = GetTemplateChild("PART_DottedLineControl") as ObjectDottedLineControl;
            if (templateChild != null)
            {
                // With a cursor-placed popup the dotted outline is hidden; otherwise it is sized
                // to this control.
                if (_isPopupOnClickPosition)
                {
                    templateChild.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Dimensions of exactly zero are not copied to the dotted line.
                    if (Width != 0)
                    {
                        templateChild.Width = Width;
                    }
                    if (Height != 0)
                    {
                        templateChild.Height = Height;
                    }
                }
            }
        }

        internal OneSideObjectViewModel ViewModel
        {
            get { return DataContext as OneSideObjectViewModel; }
            private set { DataContext = value; }
        }

        #region IShowChangeControl

        /// <summary>
        /// Show the property changed list of current selected object.
        /// </summary>
        /// <param name="isShow">If need show.</param>
        public void ShowChange(bool isShow)
        {
            if (isShow)
            {
                // Only a selected object gets a popup; for an unselected one the flag is reset so
                // the view model does not claim details are shown when nothing is.
                if (ViewModel.IsSelected)
                {
                    GeneratePopupControl();
                    ShowAdorner();
                    // The arrange pass on the adorner layer is queued through the scheduled
                    // activity manager instead of being run inline, and the returned task is not
                    // awaited.
                    ViewModel.CompareDocument.Host.GetSharedExportedValue<ScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriority.None, "Invalidate adorner arrange", () =>
                    {
                        AdornerLayer?.InvalidateArrange();
                    }).IgnoreAwait();
                }
                else
                {
                    ViewModel.ShowDetailChanges = false;
                }
            }
            else
            {
                HideAdorner();
            }
        }

        #endregion

        #region IOffsetControl

        /// <summary>
        /// Gets the x-coordinate offset.
        /// </summary>
        /// <value>The x-coordinate offset.</value>
        public virtual double LeftOffset
        {
            // Constant 5 for both offsets; the properties are virtual so derived controls can
            // supply other values.
            get { return 5; }
        }

        /// <summary>
        /// Gets the y-coordinate offset.
        /// </summary>
        /// <value>The y-coordinate offset.</value>
        public virtual double TopOffset
        {
            get { return 5; }
        }

        #endregion IOffsetControl

        private void Execute(object sender)
        {
            // Sets flags on the view model rather than opening the popup; the popup is opened only
            // through ShowChange.
            ViewModel.ShowDetailsAfterHighlight = true;
            ViewModel.SetIsSelectedByUser(true);
        }

        private void HideAdornerHandlerOperation(object sender, EventArgs args)
        {
            // Clearing AdornerControl here matches GeneratePopupControl, which creates a fresh one
            // for the next show.
            AdornerControl = null;
            ViewModel.ShowDetailChanges = false;
        }

        private void ObjectOutlineControl_Loaded(object sender, RoutedEventArgs e)
        {
            ShowChange(ViewModel.ShowDetailChanges);
        }
    }
}
