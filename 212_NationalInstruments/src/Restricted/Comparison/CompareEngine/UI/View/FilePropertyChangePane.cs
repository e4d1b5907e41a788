using System;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for FilePropertyChangePane.xaml
    /// </summary>
    public partial class FilePropertyChangePane
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilePropertyChangePane"/> class.
        /// </summary>
        public FilePropertyChangePane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the close action.
        /// </summary>
        /// <value>The close action.</value>
        public Action CloseAction { get; set; }

        #region Event Handler

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            // The pane's close button runs CloseAction only when it is set. In the combined popup
            // this is the same action as the root-element close button.
            DelegateHelpers.InvokeIfNotNull(CloseAction);
        }

        #endregion
    }
}
