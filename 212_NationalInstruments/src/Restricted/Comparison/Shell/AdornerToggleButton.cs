using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Shell;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// And Adorner toggle button.
    /// </summary>
    public class AdornerToggleButton : ShellToggleButton
    {
        /// <summary>
        /// Adorner control type.
        /// </summary>
        public static readonly DependencyProperty AdornerControlTypeProperty = DependencyProperty.Register("AdornerControlType", typeof(Type),
            typeof(AdornerToggleButton), new PropertyMetadata(null));

        /// <summary>
        /// Adorner placement.
        /// </summary>
        public static readonly DependencyProperty AdornerPlacementProperty = DependencyProperty.Register("AdornerPlacement", typeof(AdornerPlacementType),
            typeof(AdornerToggleButton), new PropertyMetadata(AdornerPlacementType.BottomLeft));

        /// <summary>
        /// The point of popup adorner upper left.
        /// </summary>
        public static readonly DependencyProperty CustomAdornerUpperLeftPointProperty = DependencyProperty.Register("CustomAdornerUpperLeftPoint", typeof(SMPoint),
            typeof(AdornerToggleButton), new PropertyMetadata(SMPoint.Empty));

        /// <summary>
        /// Non-null only while a popup is built. HideAdorner and Unloaded clear it.
        /// </summary>
        private GenericAdorner _genericAdorner;

        /// <summary>
        /// Event for showing adorner.
        /// </summary>
        public event EventHandler ShowAdornerHandler;

        /// <summary>
        /// Event for hiding adorner.
        /// </summary>
        public event EventHandler HideAdornerHandler;

        #region Public Properties

        /// <summary>
        /// Adorner control type.
        /// </summary>
        public Type AdornerControlType
        {
            get { return (Type)GetValue(AdornerControlTypeProperty); }
            set { SetValue(AdornerControlTypeProperty, value); }
        }

        /// <summary>
        /// Adorner Control.
        /// </summary>
        public PlatformVisual AdornerControl { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [force measure popup adorner by adorner control size].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [force measure popup adorner by adorner control size]; otherwise, <c>false</c>.
        /// </value>
        public bool ForceMeasurePopupAdornerByAdornerControlSize { get; set; }

        /// <summary>
        /// Adorner placement.
        /// </summary>
        public AdornerPlacementType AdornerPlacement
        {
            get { return (AdornerPlacementType)GetValue(AdornerPlacementProperty); }
            set { SetValue(AdornerPlacementProperty, value); }
        }

        /// <summary>
        /// Gets or sets the custom adorner upper left point.
        /// </summary>
        /// <value>
        /// The custom adorner upper left point.
        /// </value>
        public SMPoint CustomAdornerUpperLeftPoint
        {
            get { return (SMPoint)GetValue(CustomAdornerUpperLeftPointProperty); }
            set { SetValue(CustomAdornerUpperLeftPointProperty, value); }
        }

        /// <summary>
        /// Gets or sets the adorner layer.
        /// </summary>
        /// <value>
        /// The adorner layer.
        /// </value>
        protected AdornerLayer AdornerLayer { get; set; }

        #endregion

        /// <summary>
        /// Empty means no one-time point is pending. ShowAdorner consumes the point and resets it
        /// when it builds the popup.
        /// </summary>
        private SMPoint _onetimePopupPoint = SMPoint.Empty;
        /// <summary>
        /// Create an instance of <see cref="AdornerToggleButton"/> with default settings.
        /// </summary>
        public AdornerToggleButton()
        {
            ForceMeasurePopupAdornerByAdornerControlSize = false;
            IsChecked = false;
            // Clicking the button runs OnShowAdorner, which reads IsChecked as the requested
            // state.
            Command = new RelayCommand(OnShowAdorner);
            Loaded += AdornerButton_Loaded;
            Unloaded += AdornerButton_Unloaded;
        }

        /// <summary>
        /// Sets the one time popup point.
        /// </summary>
        /// <param name="point">The point.</param>
        public void SetOnetimePopupPoint(SMPoint point)
        {
            // Used only for the next popup that is built. An already built popup keeps its offset.
            _onetimePopupPoint = point;
        }

        /// <summary>
        /// Gets the and reset one time popup point.
        /// </summary>
        /// <returns></returns>
        public SMPoint GetAndResetOnetimePopupPoint()
        {
            var point = _onetimePopupPoint;
            _onetimePopupPoint = SMPoint.Empty;
            return point;
        }

        #region Protected Functions
        /// <summary>
        /// Hide Adorner.
        /// </summary>
        internal void HideAdorner()
        {
            UnloadAdorner();
            // This is raised even when no popup was shown.
            if (HideAdornerHandler != null)
            {
                HideAdornerHandler(this, null);
            }
        }

        private void UnloadAdorner()
        {
            if (_genericAdorner != null)
            {
                // IsChecked is cleared before removal, so the button no longer shows as pressed
                // once the popup is gone.
                IsChecked = false;
                RemoveFromAdorner();
                // Detaching the content lets the same AdornerControl be placed in a new adorner on
                // the next show.
                _genericAdorner.Child = null;
                _genericAdorner = null;
            }
        }

        /// <summary>
        /// Show Adorner. The adorner wil be shown with the Child of
        /// <see cref="AdornerControl"/> or with an adorner control built from type
        /// <see cref="AdornerControlType"/>. When adorner wants to show using
        /// <see cref="AdornerControlType"/>, you need to provide a constructor with AdornerToggleButton
        /// as its only parameter.
        /// </summary>
        internal void ShowAdorner()
        {
            if (AdornerControl != null)
            {
                QueryResult<IAutoPopupOrNotAdornerControl> results = AdornerControl.AsFrameworkElement.QueryService<IAutoPopupOrNotAdornerControl>();
                if (results.Any())
                {
                    // If every queried control reports that it does not auto-popup, nothing is shown
                    // and IsChecked is left as it is.
                    if (results.All(a => !a.IsAutoPopup))
                    {
                        return;
                    }
                }
            }

            // An existing popup is removed and added again below, so it is never on the layer
            // twice and its LostFocus handler is not attached twice.
            if (_genericAdorner != null)
            {
                RemoveFromAdorner();
            }
            else
            {
                FrameworkElement content = null;
                if (AdornerControl != null) // if AdornerControl is given, use it as adorner Child
                {
                    content = (FrameworkElement)AdornerControl;
                }
                else if (AdornerControlType != null) // otherwise use AdornerControlType to build an adorner
                {
                    // The adorner is not a child of this button, so the DataContext is copied over
                    // explicitly.
                    content = (FrameworkElement)Activator.CreateInstance(AdornerControlType, this);
                    content.DataContext = DataContext;
                }

                if (content == null) // unable to build an adorner
                {
                    return;
                }
                SMPoint point = GetAndResetOnetimePopupPoint();
                // The one-time point wins. The CustomAdornerUpperLeftPoint property applies only
                // when no one-time point is set.
                if (point == SMPoint.Empty)
                {
                    point = CustomAdornerUpperLeftPoint;
                }
                _genericAdorner = new GenericAdorner(this, content, ForceMeasurePopupAdornerByAdornerControlSize, AdornerLayer)
                                  {
                                      AdornerPlacement = AdornerPlacement,
                                      OffsetPoint = point
                                  };
            }

            AddToAdorner();
            IsChecked = true;
            if (ShowAdornerHandler != null)
            {
                ShowAdornerHandler(this, null);
            }
        }

        private void AdornerButton_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removes the popup when the button leaves the tree, so it does not stay on the
            // adorner layer.
            UnloadAdorner();
        }

        private void AdornerButton_Loaded(object sender, RoutedEventArgs e)
        {
            if (AdornerLayer == null)
            {
                // GetAdornerLayer returns null when there is no layer above the button.
                // AddToAdorner and RemoveFromAdorner retry the lookup.
                AdornerLayer = AdornerLayer.GetAdornerLayer(this);
            }
        }

        private void _adornerOrToggleButton_LostFocus(object sender, RoutedEventArgs e)
        {
            QueryResult<IAutoPopupOrNotAdornerControl> adornerControlResults = AdornerControl.AsFrameworkElement.QueryService<IAutoPopupOrNotAdornerControl>();
            // Acts only when no queried control reports auto-popup.
            if (!adornerControlResults.Any(a => a.IsAutoPopup))
            {
                // When the focus goes inside of our adorner, it's all good.
                var child = FocusManager.GetFocusedElement(FocusManager.GetFocusScope(_genericAdorner)) as FrameworkElement;
                if (child == null || !child.IsDescendantOf(_genericAdorner))
                {
                    HideAdorner();
                }

                // Marking the event handled stops it from bubbling further.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Called when [show adorner].
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void OnShowAdorner(object parameter)
        {
            // True shows the popup. False or null hides it.
            if (IsChecked == true)
            {
                ShowAdorner();
            }
            else
            {
                HideAdorner();
            }
        }

        /// <summary>
        /// Add generic adorner to adorner layer.
        /// </summary>
        private void AddToAdorner()
        {
            if (AdornerLayer == null)
            {
                AdornerLayer = AdornerLayer.GetAdornerLayer(this);
            }

            if (AdornerLayer != null)
            {
                AdornerLayer.Add(_genericAdorner, NationalInstruments.Comparison.View.CompareViewAdornerLayers.PopupAdornerLayer);
                // The LostFocus handler is attached here and detached in RemoveFromAdorner. Keep
                // the two paired so handlers do not pile up across shows.
                _genericAdorner.Child.AsUIElement.LostFocus += _adornerOrToggleButton_LostFocus;
            }
        }

        /// <summary>
        /// Remove generic adorner from adorner layer.
        /// </summary>
        private void RemoveFromAdorner()
        {
            if (AdornerLayer == null)
            {
                AdornerLayer = AdornerLayer.GetAdornerLayer(this);
            }

            if (AdornerLayer != null)
            {
                AdornerLayer.Remove(_genericAdorner);
                _genericAdorner.Child.AsUIElement.LostFocus -= _adornerOrToggleButton_LostFocus;
            }
        }

        #endregion
    }
}
