// Stand-in for Divelements SandRibbon (commercial, not served): a tab holds its groups side by side; its text is the
// header the ribbon shows, and a contextual tab names the editing context it belongs to.
using System.Windows;
using System.Windows.Controls;

namespace Divelements.SandRibbon
{
    public class RibbonTab : ItemsControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(RibbonTab), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty EditingContextReferenceProperty = DependencyProperty.Register(
            "EditingContextReference", typeof(string), typeof(RibbonTab), new PropertyMetadata(null));

        public RibbonTab()
        {
            ItemsPanel = HorizontalPanel.Template;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string EditingContextReference
        {
            get { return (string)GetValue(EditingContextReferenceProperty); }
            set { SetValue(EditingContextReferenceProperty, value); }
        }
    }

    internal static class HorizontalPanel
    {
        internal static readonly ItemsPanelTemplate Template = Create();

        private static ItemsPanelTemplate Create()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            var template = new ItemsPanelTemplate(panel);
            template.Seal();
            return template;
        }
    }
}
