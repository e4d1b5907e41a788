/*
 * A context menu for an image inside a rich text document. The owner stores the image's
 * InlineUIContainer in the property before showing the menu. Choosing Resize raises ResizeImage
 * with that container and then closes the menu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class RichTextBoxImageContextMenu : ContextMenu
    {
        public RichTextBoxImageContextMenu()
        {
            InitializeComponent();
        }

        public event EventHandler<ResizeImageEventArgs> ResizeImage;

        public InlineUIContainer InlineUIContainer { get; set; }

        private void Resize_Click(object sender, RoutedEventArgs e)
        {
            ResizeImageEventArgs args = new ResizeImageEventArgs();
            // Passes along whatever container was last assigned, which is null if none was set;
            // the menu never looks it up itself.
            args.InlineUIContainer = this.InlineUIContainer;
            ResizeImage(this, args);
            this.Close();
        }

        protected override FrameworkElement GetContent()
        {
            return this;
        }
    }

    public class ResizeImageEventArgs : EventArgs
    {
        public ResizeImageEventArgs() { }

        public InlineUIContainer InlineUIContainer { get; set; }
    }
}
