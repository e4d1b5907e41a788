using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A popup control containing a menu list of PopupMenuItem objects.
    /// </summary>
    public partial class PopupMenuFrame : Grid
    {
        #region PopupFrameClosed Event

        /// <summary>
        /// Occurs when this popup menu closes itself.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event EventHandler<EventArgs> PopupFrameClosed;

        #endregion

        #region Items Property

        /// <summary>
        /// Gets the <see cref="ItemCollection"/> that contains
        /// the items hosted by this <see cref="ItemsControl"/>.
        /// </summary>
        public ItemCollection Items
        {
            get { return _itemsRoot.Items; }
        }

        #endregion
        
        /// <summary>
        /// Non-null from a successful OpenPopup until the host's PopupClosed arrives. IsOpen is
        /// derived solely from this.
        /// </summary>
        private IDisplayPopupWindow _rootPopup;

        /// <summary>
        /// Returns true when the popup frame is currently open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return _rootPopup != null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupMenuFrame"/> class.
        /// </summary>
        public PopupMenuFrame()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Opens the popup and renders it according to Placement and Alignment.
        /// </summary>
        /// <param name="relativeTo">Defines the coordinate system to which the placement is relative.</param>
        /// <param name="preferredPlacement">Determines where to open popup window relative. (Bottom, Right, TopLeft, TopRight)</param>
        /// <returns>True when the popup is opened. It could be false if you're trying to open popup within a UIElement that doesn't have RootVisual.</returns>
        public bool OpenPopup(UIElement relativeTo, Placement preferredPlacement)
        {
            // Debug-only check. In release builds a null still reaches the host window.
            System.Diagnostics.Debug.Assert(relativeTo != null, "relativeTo UIElement cannot be null.");

            if (UIHelpers.HasRootVisual)
            {
                // When no root visual exists and the frame is not already open, the field stays
                // null and OpenPopup returns false.
                _rootPopup = BaseWindow.GetDisplaysPopupWindow(UIHelpers.RootVisual);
            }
            if (_rootPopup != null)
            {
                // Subscribing before opening means a close raised during OpenPopup is still seen.
                _rootPopup.PopupClosed -= HandleOverlayClosed;
                _rootPopup.PopupClosed += HandleOverlayClosed;
                _rootPopup.OpenPopup(this, relativeTo, preferredPlacement);
            }
            return IsOpen;
        }

        void HandleOverlayClosed(object sender, EventArgs e)
        {
            // The field is cleared only after PopupFrameClosed is raised, so handlers still see
            // IsOpen as true.
            _rootPopup.PopupClosed -= HandleOverlayClosed;
            if (PopupFrameClosed != null)
            {
                PopupFrameClosed(this, EventArgs.Empty);
            }
            _rootPopup = null;
        }

        /// <summary>
        /// Closes the popup menu if it's open.
        /// </summary>
        /// <returns>True if the popup is still open afterwards.</returns>
        public bool ClosePopup()
        {
            if (_rootPopup != null)
            {
                // Returns false only if the host raises PopupClosed synchronously. Otherwise it
                // stays true until that notification arrives.
                _rootPopup.ClosePopup();
            }
            return IsOpen;
        }
    }
}
