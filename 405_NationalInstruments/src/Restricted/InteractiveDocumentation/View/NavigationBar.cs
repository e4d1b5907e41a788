using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Restricted.InteractiveDocumentation.View
{
    // Written new (declared in no part): the workbook reader's navigation bar.

    /// <summary>
    /// The navigation bar of the workbook reader: buttons that move to the previous and the next page (the reader's
    /// command bindings handle them).
    /// </summary>
    public class NavigationBar : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="NavigationBar"/> class.</summary>
        public NavigationBar()
        {
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(new Button { Content = "<", Command = NavigationCommands.PreviousPage });
            buttons.Children.Add(new Button { Content = ">", Command = NavigationCommands.NextPage });
            Content = buttons;
        }
    }
}
