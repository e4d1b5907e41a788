/*
 * Hosts a "what's new" web page inside a tool child window, together with a "do not show again"
 * check box and a close button. The constructor loads the page and sets the text, the check box
 * state and the view size. The hosting window must then call SetupContent, which applies the
 * stored title and hooks the Closing handler. When the window closes and no handler has cancelled
 * the close, the check box state is saved to PreferencesManager.WhatsNewCheckBoxChecked.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.X3VI.Design.View.Lobby
{
    public partial class WhatsNew : UserControl, IToolChildWindowContent
    {
        #region Members
        /// <summary>
        /// Set only in SetupContent, so CloseButton_Click throws a null reference if the button is
        /// clicked before setup.
        /// </summary>
        private ToolChildWindow _parentChildWindow;
        #endregion

        #region Properties
        private string WhatsNewUri
        {
            get
            {
                return _whatsNewUri;
            }
            set
            {
                // The view only navigates when the address actually changes. The string is passed
                // straight to the Uri constructor, so an empty or relative address throws there.
                if (_whatsNewUri != value)
                {
                    _whatsNewUri = value;
                    WhatsNewView.Navigate(new Uri(_whatsNewUri));
                }
            }
        }
        private string _whatsNewUri = string.Empty;

        /// <summary>
        /// Kept until SetupContent copies it onto the parent window's title.
        /// </summary>
        private string WhatsNewTitle { get; set; }
        #endregion

        #region Constructors
        public WhatsNew(string uri, string dialogTitle, string doNotShowAgainText, double viewWidth, double viewHeight, bool checkBoxChecked)
        {
            InitializeComponent();
            // Assigning through the property starts navigation at once, so it must follow
            // InitializeComponent, which creates WhatsNewView.
            WhatsNewUri = uri;
            WhatsNewTitle = dialogTitle;
            DoNotShowWhatsNewAgainBox.Content = doNotShowAgainText;
            DoNotShowWhatsNewAgainBox.IsChecked = checkBoxChecked;
            WhatsNewView.Width = viewWidth;
            WhatsNewView.Height = viewHeight;
            CloseButton.Content = GeneralEditor.CloseButton;
        }
        #endregion

        #region IToolChildWindowContentContract methods

        public void SetupContent(ToolChildWindow toolChildWindow)
        {
            // The window is kept so the close button can close it later.
            _parentChildWindow = toolChildWindow;
            _parentChildWindow.Title = WhatsNewTitle;
            _parentChildWindow.Closing += _parentChildWindow_Closing;
        }

        public ModalityState ModalityState
        {
            get { return ModalityState.None; }
        }

        public void Connect(int connectionId, object target)
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets called when the WhatsNew dialog is closed
        /// </summary>
        /// <param name="sender">The object where the event handler is attached</param>
        /// <param name="e">The event data</param>
        private void _parentChildWindow_Closing(object sender, CancelEventArgs e)
        {
            // If another handler cancelled the close, the window stays open and the user can still
            // change the box, so nothing is saved yet.
            if (!e.Cancel)
            {
                bool? doNotShowAgain = DoNotShowWhatsNewAgainBox.IsChecked;
                // A null value is the check box's indeterminate state; the preference is only
                // written for a definite checked or unchecked state.
                if (doNotShowAgain != null)
                {
                    PreferencesManager.WhatsNewCheckBoxChecked = DoNotShowWhatsNewAgainBox.IsChecked == true;
                }
            }
        }
        #endregion

        #region Events
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            _parentChildWindow.Close();
        }
        #endregion
    }
}
