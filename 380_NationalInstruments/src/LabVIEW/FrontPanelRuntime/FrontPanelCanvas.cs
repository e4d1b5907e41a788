using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// The FrontPanelCanvas is the FrontPanel equivalent of the Canvas element and is an element
    /// that can be directly drawn into.  However, it is also a sizable 2D area that can contain
    /// other FrontPanel elements.  It may also contain other elements that are specifically designed
    /// to lay themselves out and can provide the basis for other layout containers within various
    /// UI environments besides the FrontPanel.
    /// </summary>
    public class FrontPanelCanvas : Canvas, INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Creates a new instance of FrontPanelCanvas.
        /// </summary>
        public FrontPanelCanvas()
        {
            // Enable keyboard focus within the canvas so that it participates in Tabbing along with
            // other controls.
            PlatformSupport.SetFocusable(this, true);

            // Add an event handler to explicitly set focus on the FrontPanelCanvas when the user clicks on it.
            this.MouseLeftButtonDown += this.HandleMouseLeftButtonDown;

            /* Set default values for various properties. */
            Width = 640;
            // The default size is 640 by 480, which fits the FixedSize default of
            // FrontPanelResizeMode.
            Height = 480;
            // With explicit Width and Height, Stretch does not enlarge the canvas; it only
            // positions it within its layout slot.
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;
            // A non-null background makes empty areas hit-testable, so clicks there still raise
            // MouseLeftButtonDown.
            this.Background = Brushes.White;
            // Children drawn outside the canvas bounds are clipped.
            ClipToBounds = true;
        }
        #endregion

        #region Dependency properties

        /// <summary>
        /// See <see cref="FrontPanelResizeMode"/> for details.
        /// </summary>
        public static readonly DependencyProperty FrontPanelResizeModeProperty =
            DependencyProperty.Register("FrontPanelResizeMode", typeof(FrontPanelResizeMode), typeof(FrontPanelCanvas),
            new PropertyMetadata(FrontPanelResizeMode.FixedSize));

        /// <summary>
        /// See <see cref="ControlSkin"/> for details.
        /// </summary>
        public static readonly DependencyProperty ControlSkinProperty =
            DependencyProperty.Register("ControlSkin", typeof(string), typeof(FrontPanelCanvas), null);
        #endregion

        #region Public methods

        /// <summary>
        /// Provides basic mouse functionality for FrontPanelCanvas.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Mouse event args.</param>
        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var focusedElement = KeyboardHelpers.FocusedElement as DependencyObject;
            // Focus is moved only if nothing has focus, or if focus is already inside this canvas
            // and the click landed on a panel rather than on a control. Clicks on controls are
            // left to the controls.
            if (   focusedElement == null 
                || (PlatformSupport.IsAncestorOf(this, focusedElement) && e.OriginalSource is Panel)
                )
            {
                // Get the first Tabstop control in the parents chain and set focus on it.
                for (
                    DependencyObject parent = VisualTreeHelper.GetParent(this);
                    parent != null;
                    parent = VisualTreeHelper.GetParent(parent))
                {
                    Control pControl = parent as Control;
                    if (pControl != null && pControl.IsTabStop)
                    {
                        pControl.Focus();
                        // The event is marked handled only when focus was moved. With no tab-stop
                        // ancestor, it keeps bubbling.
                        e.Handled = true;
                        break;
                    }
                }
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This property determines how the front panel grows or shrinks when the container window is resized.
        /// </summary>
        /// <remarks>By default, this property is set to <see cref="FrontPanelResizeMode.FixedSize" />.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FrontPanelResizeMode FrontPanelResizeMode
        {
            // Reads FixedSize unless another mode was set, as given by the property metadata.
            get { return (FrontPanelResizeMode)(GetValue(FrontPanelResizeModeProperty)); }
            set { SetValue(FrontPanelResizeModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the skin that is applied to the entire FrontPanel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ControlSkin
        {
            // Null until a skin is set, since the property is registered without a default.
            get { return (string)GetValue(ControlSkinProperty); }
            set { SetValue(ControlSkinProperty, value); }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Helper to notify that a property was changed.
        /// </summary>
        /// <param name="name"></param>
        private void NotifyPropertyChanged(String name)
        {
            // Without subscribers this does nothing.
            if (null != this.PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
