// Stand-in for the MenuControl library (not served), written from its one caller, the lobby's "open recent" menu
// (105 MenuBarContol): one row of the drop-down, 35 pixels high, showing its text; the caller tags each row with a
// string and compares the tags as strings.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MenuControl
{
    public class MenuItem : UserControl
    {
        public MenuItem()
        {
            Height = 35;
            Background = Brushes.Transparent;
            Text = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(8, 0, 8, 0) };
            Content = Text;
        }

        internal TextBlock Text { get; private set; }

        public string MenuText
        {
            get { return Text.Text; }
            set { Text.Text = value; }
        }

        public new string Tag
        {
            get { return (string)base.Tag; }
            set { base.Tag = value; }
        }
    }
}
