using System.Windows;
using System.Windows.Controls;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Creates a label for the ribbons.
    /// </summary>
    public class RibbonLabel : RibbonControl
    {
        /// <summary>
        /// Constructs the RibbonLabel
        /// </summary>
        public RibbonLabel()
        {
            Content = new TextBlock();
        }

        /// <summary>
        /// The text block associated with the label.
        /// </summary>
        private TextBlock TextBlock
        {
            get
            {
                return Content as TextBlock;
            }
        }
        
        /// <summary>
        /// The text associated with the label.
        /// </summary>
        public string Text
        {
            set
            {
                // Relies on Content still being the TextBlock made in the constructor. If Content
                // is replaced with something else, both accessors throw NullReferenceException.
                TextBlock.Text = value;
            }
            get
            {
                return TextBlock.Text;
            }
        }
    }
}
