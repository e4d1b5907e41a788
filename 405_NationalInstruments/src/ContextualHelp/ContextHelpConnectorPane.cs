using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part; the connector pane help providers of 351, 381 and 238 make the control and drive
    // its view model): the context help's pane that shows the element under the mouse with its terminals on their sides.

    /// <summary>
    /// The view model of the context help's connector pane: the name of the element the help is about and the names of
    /// its terminals, by the side of the element they sit on.
    /// </summary>
    public class ContextHelpConnectorPaneViewModel : INotifyPropertyChanged
    {
        private string _helpElementName = string.Empty;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets the name of the element the help is about.</summary>
        public string HelpElementName
        {
            get
            {
                return _helpElementName;
            }

            set
            {
                _helpElementName = value ?? string.Empty;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HelpElementName)));
            }
        }

        /// <summary>Gets the names of the terminals on the left side.</summary>
        public ObservableCollection<string> LeftTerminals { get; } = new ObservableCollection<string>();

        /// <summary>Gets the names of the terminals on the right side.</summary>
        public ObservableCollection<string> RightTerminals { get; } = new ObservableCollection<string>();

        /// <summary>Gets the names of the terminals on the top side.</summary>
        public ObservableCollection<string> TopTerminals { get; } = new ObservableCollection<string>();

        /// <summary>Gets the names of the terminals on the bottom side.</summary>
        public ObservableCollection<string> BottomTerminals { get; } = new ObservableCollection<string>();

        /// <summary>
        /// Shows the terminals of the element whose visual the context help shows, each on its side (a terminal of no
        /// known side: inputs left, outputs right). An element with no terminals leaves the pane empty.
        /// </summary>
        /// <param name="visualService">The context help visual service of the element under the mouse.</param>
        public void ConfigureConnectorPane(IContextHelpNodeVisualService visualService)
        {
            ClearTerminals();
            var connectable = visualService?.ViewModelForContextHelpVisual?.Element as Connectable;
            if (connectable == null)
            {
                return;
            }
            foreach (var terminal in connectable.Terminals)
            {
                GetSide(terminal).Add(terminal.Description);
            }
        }

        /// <summary>Empties the pane: no element name, no terminals.</summary>
        public void ClearConnectorPane()
        {
            ClearTerminals();
            HelpElementName = string.Empty;
        }

        private void ClearTerminals()
        {
            foreach (var side in new[] { LeftTerminals, RightTerminals, TopTerminals, BottomTerminals })
            {
                side.Clear();
            }
        }

        private ObservableCollection<string> GetSide(Terminal terminal)
        {
            switch (terminal.Side)
            {
                case TerminalSide.Left:
                case TerminalSide.LeftTop:
                    return LeftTerminals;
                case TerminalSide.Right:
                case TerminalSide.RightOrBottom:
                    return RightTerminals;
                case TerminalSide.Top:
                    return TopTerminals;
                case TerminalSide.Bottom:
                    return BottomTerminals;
                default:
                    return terminal.IsInput() ? LeftTerminals : RightTerminals;
            }
        }
    }

    /// <summary>
    /// The context help's connector pane: the element's name in the middle, its terminals' names around it.
    /// </summary>
    public class ContextHelpConnectorPaneControl : Grid
    {
        /// <summary>Initializes a new instance of the <see cref="ContextHelpConnectorPaneControl"/> class.</summary>
        public ContextHelpConnectorPaneControl()
        {
            ViewModel = new ContextHelpConnectorPaneViewModel();
            DataContext = ViewModel;
            for (int i = 0; i < 3; i++)
            {
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }
            var name = new TextBlock { Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
            name.SetBinding(TextBlock.TextProperty, new Binding(nameof(ContextHelpConnectorPaneViewModel.HelpElementName)));
            Place(name, 1, 1);
            Place(List(nameof(ContextHelpConnectorPaneViewModel.LeftTerminals), Orientation.Vertical), 1, 0);
            Place(List(nameof(ContextHelpConnectorPaneViewModel.RightTerminals), Orientation.Vertical), 1, 2);
            Place(List(nameof(ContextHelpConnectorPaneViewModel.TopTerminals), Orientation.Horizontal), 0, 1);
            Place(List(nameof(ContextHelpConnectorPaneViewModel.BottomTerminals), Orientation.Horizontal), 2, 1);
        }

        /// <summary>Gets the view model the pane shows.</summary>
        public ContextHelpConnectorPaneViewModel ViewModel { get; }

        private static ItemsControl List(string path, Orientation orientation)
        {
            var list = new ItemsControl { Margin = new Thickness(4), VerticalAlignment = VerticalAlignment.Center };
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, orientation);
            list.ItemsPanel = new ItemsPanelTemplate(panel);
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(path));
            return list;
        }

        private void Place(UIElement element, int row, int column)
        {
            SetRow(element, row);
            SetColumn(element, column);
            Children.Add(element);
        }
    }
}
