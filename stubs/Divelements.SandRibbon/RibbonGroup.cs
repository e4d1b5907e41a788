// Stand-in for Divelements SandRibbon (commercial, not served): a group holds its items under a header and an image,
// with the variants it may be reduced to when the ribbon is short of room (kept in order of priority; this stand-in
// always lays the group out in full).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Divelements.SandRibbon
{
    public enum RibbonGroupVariant
    {
        Large,
        Medium,
        Small,
        Collapsed
    }

    public class GroupVariant
    {
        public GroupVariant(RibbonGroup group, RibbonGroupVariant variant, int priority)
        {
            Group = group;
            Variant = variant;
            Priority = priority;
        }

        public RibbonGroup Group { get; private set; }

        public RibbonGroupVariant Variant { get; private set; }

        public int Priority { get; private set; }
    }

    public class RibbonGroup : HeaderedItemsControl
    {
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register(
            "Image", typeof(ImageSource), typeof(RibbonGroup), new PropertyMetadata(null));

        private readonly Collection<GroupVariant> _variants = new Collection<GroupVariant>();

        public RibbonGroup()
        {
            ItemsPanel = HorizontalPanel.Template;
        }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public Collection<GroupVariant> Variants
        {
            get { return _variants; }
        }
    }

    /// <summary>
    /// The panel a group lays its items on: side by side, each item stretched to the group's height.
    /// </summary>
    public class CollapsiblePanel : StackPanel
    {
        public CollapsiblePanel()
        {
            Orientation = Orientation.Horizontal;
        }
    }
}
