/*
 * Shows an object modification with a close button; the click hands the owner-set CloseAction
 * callback to DelegateHelpers.InvokeIfNotNull.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for ObjectModificationControl.xaml
    /// </summary>
    public partial class ObjectModificationControl
    {
        /// <summary>
        /// Stays null until the owner assigns it.
        /// </summary>
        public Action CloseAction { get; set; }

        public ObjectModificationControl()
        {
            InitializeComponent();
        }

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            DelegateHelpers.InvokeIfNotNull(CloseAction);
        }
    }
}
