using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.HtmlControls.Design
{
    // Written new (declared in no part): the layout of a group of commands inside a configuration pane category, which
    // the data grid column's aggregates group names (HtmlDataGridCommands.SubcommandLayoutFactory).

    /// <summary>
    /// Lays a group's commands out as a subcategory: the group's label over its children, one under another.
    /// </summary>
    public class SubcategoryLayoutFactory : VisualLayoutFactory
    {
        /// <summary>Initializes a new instance of the <see cref="SubcategoryLayoutFactory"/> class.</summary>
        public SubcategoryLayoutFactory()
        {
            ChildrenShouldHaveLabels = true;
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (GetPrimaryVisual(visual).Visual is StackPanel panel && panel.Children.Count > 0 && panel.Children[0] is TextBlock header)
            {
                header.Text = command?.LabelTitle;
            }
        }

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var panel = GetPrimaryVisual(visual).Visual as StackPanel;
            return panel != null && panel.Children.Count > 1 && panel.Children[1] is Panel children
                ? new CollectionOrderVisualCollectionProvider(children.Children)
                : null;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var panel = new StackPanel();
            panel.Children.Add(new TextBlock());
            panel.Children.Add(new StackPanel());
            return panel;
        }
    }
}
