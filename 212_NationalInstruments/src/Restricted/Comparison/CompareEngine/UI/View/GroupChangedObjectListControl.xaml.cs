/*
 * Shows a popup list of the changed objects in a group on the editor canvas, next to an adorned
 * visual. On Loaded it asks CompareViewDecorationUtilities how much room lies around the popup
 * point, then sizes and places the root visual within that room. It also widens the list to fit
 * the longest change text and takes focus. Mouse handlers pass hover and click on to each row's
 * OneSideObjectViewModel. The close button turns auto popup off in the shared configuration before
 * running the close callback.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.EditorDecorator;
using NationalInstruments.Restricted.Comparison.ViewModel.Preferences;
using NationalInstruments.Shell;
using Point = System.Windows.Point;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    public partial class GroupChangedObjectListControl : RepositionControl, IAutoPopupOrNotAdornerControl
    {
        /// <summary>
        /// Extra width added to the widest measured change text to make room for the rest of a list
        /// row.
        /// </summary>
        private const double WidthBesidesTextInListView = 38;
        /// <summary>
        /// These four distances, from the popup point to each canvas edge, are filled in by the
        /// Loaded handler.
        /// </summary>
        private double _widthFromCanvasLeftToPopupPoint;
        private double _widthFromPopupPointToCanvasRight;
        private double _heightFromCanvasTopToPopupPoint;
        private double _heightFromPopupPointToCanvasBottom;
        private readonly PlatformVisual _adornedElement;
        private readonly ICompareViewTemporaryConfiguration _configuration;
        /// <summary>
        /// Supplied by the creator; it is checked for null before it is invoked.
        /// </summary>
        private Action CloseAdornerAction { get; set; }

        private OneSideGroupViewModel ViewModel
        {
            get
            {
                return DataContext as OneSideGroupViewModel;
            }
        }

        protected override UIElement RootCanvasElement
        {
            get
            {
                return _rootVisual;
            }
        }

        public GroupChangedObjectListControl(PlatformVisual adornedElement, Document document, Action closeAdornerAction)
        {
            InitializeComponent();

            // Needed so the Focus call at the end of the Loaded handler can take keyboard focus.
            Focusable = true;
            CloseAdornerAction = closeAdornerAction;
            _configuration = document.Host.GetSharedExportedValue<ICompareViewTemporaryConfiguration>();
            _adornedElement = adornedElement;

            // Sizing, placement and focus happen in the Loaded handler, not here.
            Loaded += GroupChangedObjectListControl_Loaded;
        }

        public bool IsAutoPopup
        {
            get
            {
                // IsAutoPopup reads and writes the shared configuration object, so any other user
                // of that exported value sees the change.
                return _configuration.AutoPopupObjectListForGroup;
            }
            set
            {
                _configuration.AutoPopupObjectListForGroup = value;
            }
        }

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            // Closing through the button switches group auto popup off in the shared
            // configuration, not only for this popup.
            IsAutoPopup = false;
            if (CloseAdornerAction != null)
            {
                CloseAdornerAction();
            }
        }

        private void GroupChangedObjectListControl_Loaded(object sender, RoutedEventArgs e)
        {
            CompareViewDecorationUtilities.GetEditorControlFreeToShowRect(_adornedElement, out _widthFromCanvasLeftToPopupPoint, out _widthFromPopupPointToCanvasRight, out _heightFromCanvasTopToPopupPoint, out _heightFromPopupPointToCanvasBottom);
            // The maximum size is the whole canvas span and the minimum is the part before the
            // popup point, clamped to between zero and that maximum; with left 100 and right 300,
            // MaxWidth is 400 and MinWidth is 100.
            var maxHeight = _heightFromPopupPointToCanvasBottom + _heightFromCanvasTopToPopupPoint;
            var maxWidth = _widthFromCanvasLeftToPopupPoint + _widthFromPopupPointToCanvasRight;
            _rootVisual.MaxHeight = maxHeight;
            _rootVisual.MaxWidth = maxWidth;
            _rootVisual.MinHeight= Math.Max(0, Math.Min(_heightFromCanvasTopToPopupPoint, maxHeight));
            _rootVisual.MinWidth = Math.Max(0, Math.Min(_widthFromCanvasLeftToPopupPoint, maxWidth));
            // Negative offsets move the root visual up and left by the distances from the popup
            // point to the canvas top and left edges.
            Canvas.SetTop(_rootVisual, -_heightFromCanvasTopToPopupPoint);
            Canvas.SetLeft(_rootVisual, -_widthFromCanvasLeftToPopupPoint);
            AdjustListViewWidth();
            Focus();
        }

        private void AdjustListViewWidth()
        {
            // Measures every ChangeOverview in the list's font and sets the width to the widest
            // text plus 38, capped at the list's MaxWidth. A widest text of 150 gives 188, or 160
            // if MaxWidth is 160; no results gives 38.
            var maxWidth = 0.0;
            foreach (var singleObjectResult in ViewModel.ObjectResults)
            {
                var formattedText = new FormattedText(singleObjectResult.ChangeOverview,
                    CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface(_listView.FontFamily.ToString()),
                    _listView.FontSize,
                    Brushes.Black,
                    null,
                    TextOptions.GetTextFormattingMode(_listView));
                maxWidth = Math.Max(maxWidth, formattedText.Width);
            }
            _listView.Width = Math.Min(_listView.MaxWidth, maxWidth + WidthBesidesTextInListView);
        }

        private void ModifiedObject_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Rows whose DataContext is not a OneSideObjectViewModel are ignored.
            var modification = ((FrameworkElement)sender).DataContext as OneSideObjectViewModel;
            if (modification != null)
            {
                // The details flag goes on this side when it has a highlight element and on the
                // other side otherwise; the row is then marked as selected by the user.
                if (modification.ElementWrapper != null && modification.ElementWrapper.HighlightElement != null)
                {
                    modification.ShowDetailsAfterHighlight = true;
                }
                else
                {
                    modification.OtherSideObjectViewModel.ShowDetailsAfterHighlight = true;
                }
                modification.SetIsSelectedByUser(true);
            }
        }

        private void ModifiedObject_OnMouseEnter(object sender, MouseEventArgs e)
        {
            var modification = ((FrameworkElement)sender).DataContext as OneSideObjectViewModel;
            if (modification != null)
            {
                // Hover sets IsFocused, and the leave handler clears it again.
                modification.IsFocused = true;
            }
        }

        private void ModifiedObject_OnMouseLeave(object sender, MouseEventArgs e)
        {
            var modification = ((FrameworkElement)sender).DataContext as OneSideObjectViewModel;
            if (modification != null)
            {
                modification.IsFocused = false;
            }
        }
    }
}
