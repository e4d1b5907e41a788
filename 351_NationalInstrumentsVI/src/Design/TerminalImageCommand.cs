using NationalInstruments.Controls.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    // Written new (no part declares it; 351's EventPropertyItem and 381's ForLoopEditor create it): the command a
    // configuration pane shows as the image of a terminal's data type, with the type's name as its label.

    /// <summary>
    /// A command that only shows a terminal's data type: its image and name.
    /// </summary>
    public class TerminalImageCommand : ShellRelayCommand
    {
        private WireableTerminal _terminal;

        /// <summary>
        /// Gets or sets the terminal whose data type the command shows.
        /// </summary>
        public WireableTerminal Terminal
        {
            get => _terminal;
            set
            {
                _terminal = value;
                var dataType = value?.DataType ?? ValriTor.Unset;
                SmallImageSource = StockDiagramUIResources.GetSmallWideImage(dataType).Image;
                LabelTitle = value == null ? string.Empty : dataType.GetName();
            }
        }
    }
}
