namespace NationalInstruments.Core
{
    /// <summary>
    /// The parameter a command visual passes to its command.
    /// </summary>
    public interface ICommandParameter : IServiceAggregator
    {
        /// <summary>
        /// Gets or sets the value the command acts on.
        /// </summary>
        object Parameter { get; set; }

        /// <summary>
        /// Gets or sets whether the visual of the command is shown.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the label of the command visual.
        /// </summary>
        string LabelTitle { get; set; }

        /// <summary>
        /// Gets or sets the large image of the command visual.
        /// </summary>
        System.Windows.Media.ImageSource LargeImageSource { get; set; }

        /// <summary>
        /// Gets or sets the small image of the command visual.
        /// </summary>
        System.Windows.Media.ImageSource SmallImageSource { get; set; }

        /// <summary>
        /// Gets or sets the tool tip of the command visual.
        /// </summary>
        object ToolTip { get; set; }

        /// <summary>
        /// Gets or sets the visual that this parameter is attached to.
        /// </summary>
        ICommandSourceEx AssociatedVisual { get; set; }

        /// <summary>
        /// Gets or sets what kind of visual invoked the command.
        /// </summary>
        CommandSourceType CommandSourceType { get; set; }
    }
}
