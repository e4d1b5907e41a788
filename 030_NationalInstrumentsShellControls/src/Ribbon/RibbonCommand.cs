using System;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A routed command that carries what the ribbon shows for it: its label, tooltip description and images.
    /// The ribbon's buttons, menu items, groups and drop-downs read these when the command is assigned.
    /// </summary>
    public class RibbonCommand : RoutedCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonCommand"/> class.
        /// </summary>
        /// <param name="name">The name of the command.</param>
        /// <param name="ownerType">The type that registers the command.</param>
        public RibbonCommand(string name, Type ownerType)
            : base(name, ownerType)
        {
        }

        /// <summary>
        /// Gets or sets the label the ribbon shows for the command.
        /// </summary>
        public string LabelTitle { get; set; }

        /// <summary>
        /// Gets or sets the description shown in the command's tooltip.
        /// </summary>
        public string ToolTipDescription { get; set; }

        /// <summary>
        /// Gets or sets the image shown on large items.
        /// </summary>
        public ImageSource LargeImageSource { get; set; }

        /// <summary>
        /// Gets or sets the image shown on small and medium items.
        /// </summary>
        public ImageSource SmallImageSource { get; set; }
    }
}
