using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;

namespace NationalInstruments.X3.X3VI.Design.View.Lobby
{
    /// <summary>
    /// The content of the tool child window that appears when there is a whats new item to be shown in X3.
    /// </summary>
    public partial class ShowWhatsNew : UserControl, IToolChildWindowContent
    {
        private string _whatsNewUri = string.Empty;
        private ToolChildWindow _parentChildWindow;

        /// <summary>
        /// Gets the properties that determine how the ShowWhatsNew is shown.
        /// </summary>
        /// <param name="uri">The URI where the whats new page resides.</param>
        /// <param name="dialogTitle">The title of the dialog that is shown.</param>
        /// <param name="doNotShowAgainText">The "Do not show again" text on the View.</param>
        /// <param name="viewWidth">The width of the Box that shows the contents of the page.</param>
        /// <param name="viewHeight">The height of the Box that shows the contents of the page.</param>
        /// <param name="checkBoxChecked">Whether or not the "do not show again" box is checked.</param>       
        public ShowWhatsNew(string uri, string dialogTitle, string doNotShowAgainText, double viewWidth, double viewHeight, bool checkBoxChecked)
        {
            InitializeComponent();
            WhatsNewUri = uri;
            DoNotShowWhatsNewAgainBox.IsChecked = checkBoxChecked;
            DoNotShowWhatsNewAgainBox.Content = doNotShowAgainText;
            WhatsNewView.Width = viewWidth;
            WhatsNewView.Height = viewHeight;
            WhatsNewTitle = dialogTitle;
            CloseButton.Content = GeneralEditor.CloseButton;
        }

        /// <summary>
        /// Mapped to the Title property of the IToolChildWindowContent interface, the Dialog title.
        /// </summary>
        private string WhatsNewTitle { get; set; }

        /// <summary>
        /// The modality of the child window this view is displayed in.
        /// </summary>
        public ModalityState ModalityState
        {
            get { return ModalityState.None; }
        }

        /// <summary>
        /// Set up the title of the whats new child window.
        /// </summary>
        /// <param name="toolChildWindow"></param>
        public void SetupContent(ToolChildWindow toolChildWindow)
        {
            _parentChildWindow = toolChildWindow;
            _parentChildWindow.Title = WhatsNewTitle;
            _parentChildWindow.Closing += _parentChildWindow_Closing;
        }


        /// <summary>
        /// Handle the closing event of the child window. If they 
        /// didn't cancel it, make sure the do not show again box is
        /// checked appropriately.
        /// </summary>
        private void _parentChildWindow_Closing(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                bool isChecked = DoNotShowWhatsNewAgainBox.IsChecked.Value;
                PreferencesManager.WhatsNewCheckBoxChecked = isChecked;

                PreferencesManager.WhatsNewUpdateVersion = DoNotShowWhatsNewAgainBox.IsChecked.Value
                                                               ? WhatsNewInfo.WhatsNewNewUpdateVersion
                                                               :
                                                                   Math.Min(WhatsNewInfo.WhatsNewOldUpdateVersion,
                                                                            WhatsNewInfo.WhatsNewNewUpdateVersion - 1);
            }
        }

        /// <summary>
        /// Close the window.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguements.</param>
        public void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            _parentChildWindow.Close();
        }

        /// <summary>
        /// The uri represents the http address to show.
        /// </summary>
        private string WhatsNewUri
        {
            get
            {
                return _whatsNewUri;
            }
            set
            {
                if (_whatsNewUri != value)
                {
                    _whatsNewUri = value;
                    WhatsNewView.Navigate(new Uri(_whatsNewUri));
                }
            }
        }       
    }
}
