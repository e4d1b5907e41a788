// Stand-in for Divelements SandRibbon (commercial, not served): the application menu is a popup of menu items
// (RibbonPopup's), and the quick access toolbar is a row of the ribbon's buttons above its tabs.
using System.Windows.Controls;

namespace Divelements.SandRibbon
{
    public class ApplicationPopup : RibbonPopup
    {
    }

    public class QuickAccessToolBar : ItemsControl
    {
        public QuickAccessToolBar()
        {
            var panel = new System.Windows.FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanel = new ItemsPanelTemplate(panel);
        }
    }
}

namespace Divelements.SandRibbon
{
    /// <summary>A line between the items of a ribbon menu.</summary>
    public class Separator : System.Windows.Controls.Separator
    {
    }
}
