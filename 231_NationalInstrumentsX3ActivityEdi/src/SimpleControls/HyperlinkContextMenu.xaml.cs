/*
 * A context menu for one hyperlink: the host sets Hyperlink and subscribes to EditHyperlink before
 * showing it. Clicking Edit raises that event with an EditHyperlinkEventArgs carrying the same
 * hyperlink, then closes the menu.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class HyperlinkContextMenu : ContextMenu
    {
        public HyperlinkContextMenu()
        {
            InitializeComponent();
        }
        #region Event

        public event EventHandler<EditHyperlinkEventArgs> EditHyperlink;

        #endregion

        #region Public Properties

        public Hyperlink Hyperlink { get; set; }

        #endregion

        #region Private Methods

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            EditHyperlinkEventArgs eventArgs = new EditHyperlinkEventArgs();
            eventArgs.Hyperlink = Hyperlink;
            // Handlers run before Close, so they still see the menu open.
            EditHyperlink(this,eventArgs);
            Close();
        }
        
        #endregion

        #region Protected Methods

        protected override System.Windows.FrameworkElement GetContent()
        {
            // The menu serves as its own content.
            return this;
        }
        #endregion
    }

    public class EditHyperlinkEventArgs : EventArgs
    {
        public Hyperlink Hyperlink { get; set; }
    }
}
