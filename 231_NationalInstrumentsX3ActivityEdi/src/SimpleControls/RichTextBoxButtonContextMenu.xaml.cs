/*
 * A context menu for a button embedded in rich text, with Edit and Resize items. The host sets
 * ButtonInlineUIContainer and subscribes to EditButton and ResizeButton before showing the menu.
 * Each click builds its own event args carrying that container, raises the matching event, then
 * closes the menu. EditButtonEventArgs and ResizeButtonEventArgs carry the same single property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class RichTextBoxButtonContextMenu : ContextMenu
    {
        public RichTextBoxButtonContextMenu()
        {
            InitializeComponent();
        }

        #region Event

        public event EventHandler<EditButtonEventArgs> EditButton;

        public event EventHandler<ResizeButtonEventArgs> ResizeButton;
        
        #endregion

        #region Public Properties

        /// <summary>
        /// Passed unchanged into both event args, so whatever the host set, including null, reaches
        /// the handlers.
        /// </summary>
        public InlineUIContainer ButtonInlineUIContainer { get; set; }
        
        #endregion

        #region Private Methods

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            EditButtonEventArgs eventArgs = new EditButtonEventArgs();
            eventArgs.ButtonInlineUIContainer = ButtonInlineUIContainer;
            // Handlers run before Close, so they still see the menu open.
            EditButton(this, eventArgs);
            Close();
        }

        private void Resize_Click(object sender, RoutedEventArgs e)
        {
            ResizeButtonEventArgs eventArgs = new ResizeButtonEventArgs();
            eventArgs.ButtonInlineUIContainer = ButtonInlineUIContainer;
            // As with Edit, the event fires before the menu closes.
            ResizeButton(this, eventArgs);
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

    public class EditButtonEventArgs : EventArgs
    {
        public InlineUIContainer ButtonInlineUIContainer { get; set; }
    }

    public class ResizeButtonEventArgs : EventArgs
    {
        public InlineUIContainer ButtonInlineUIContainer { get; set; }
    }
}
