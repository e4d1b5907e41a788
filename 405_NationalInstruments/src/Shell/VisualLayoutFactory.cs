using System.Collections;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The base of the factories that lay out the visuals of a group of commands (a configuration pane's section, a
    /// grid of parts, a list): it makes the group's container visual and gives the collection its children's visuals
    /// go into. Written new (declared in no part) from its subclasses here and in 318, 223, 309, 341.
    /// </summary>
    public abstract class VisualLayoutFactory : VisualFactory, ICommandVisualLayoutFactory
    {
        /// <summary>Gets or sets whether the children's visuals show their commands' labels.</summary>
        public bool ChildrenShouldHaveLabels { get; set; }

        /// <summary>Gets or sets the margin of the children's visuals; null leaves theirs.</summary>
        public Thickness? MarginForChildren { get; set; }

        /// <summary>Gets or sets whether the group's content merges with that of the groups of the same command.</summary>
        public bool ShouldMergeContent { get; set; } = true;

        /// <summary>
        /// Gets the collection that orders the children's visuals of a visual this factory made; null when the children
        /// aren't iterated.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns>The provider, or null.</returns>
        public virtual IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            return null;
        }

        /// <summary>Called when a visual is being produced for a descendant command of the group.</summary>
        /// <param name="visual">The group's visual.</param>
        /// <param name="descendantCommand">The descendant command.</param>
        /// <param name="descendantVisual">The descendant's visual.</param>
        /// <param name="descendantVisualFactory">The factory of the descendant's visual.</param>
        public virtual void DescendantAttaching(PlatformVisual visual, ICommandEx descendantCommand, PlatformVisual descendantVisual,
            ICommandVisualFactory descendantVisualFactory)
        {
            if (MarginForChildren.HasValue && descendantVisual.Visual is FrameworkElement element)
            {
                element.Margin = MarginForChildren.Value;
            }
        }

        /// <summary>Gets the factory of a child command's visual when the command names none: none here.</summary>
        /// <param name="command">The child command.</param>
        /// <returns>The factory, or null.</returns>
        public virtual ICommandVisualFactory GetDefaultVisualFactory(ICommandEx command)
        {
            return null;
        }
    }
}

namespace NationalInstruments.Design
{
    /// <summary>
    /// Orders a group's children's visuals by their order in a collection (a panel's children, a list's items): a
    /// child's display index is its index in the collection.
    /// </summary>
    public class CollectionOrderVisualCollectionProvider : VisualCollectionProvider
    {
        /// <summary>Initializes a new instance of the <see cref="CollectionOrderVisualCollectionProvider"/> class.</summary>
        /// <param name="collection">The collection that holds the children's visuals.</param>
        public CollectionOrderVisualCollectionProvider(IList collection)
        {
            Collection = collection;
        }

        /// <summary>Gets the collection that holds the children's visuals.</summary>
        public IList Collection { get; }

        /// <inheritdoc />
        public override void SetDisplayIndex(PlatformVisual visual, int displayIndex)
        {
            var item = visual.Visual;
            var current = Collection.IndexOf(item);
            if (current != displayIndex)
            {
                if (current >= 0)
                {
                    Collection.RemoveAt(current);
                }
                Collection.Insert(System.Math.Max(0, System.Math.Min(displayIndex, Collection.Count)), item);
            }
            OnVisualDisplayIndexAssigned(visual, displayIndex);
        }

        /// <inheritdoc />
        public override void Remove(PlatformVisual visual)
        {
            Collection.Remove(visual.Visual);
        }
    }

    /// <summary>
    /// Orders a group's children's visuals in the rows of a grid: a child's display index is its row.
    /// </summary>
    public class GridVisualCollectionProvider : VisualCollectionProvider
    {
        /// <summary>Initializes a new instance of the <see cref="GridVisualCollectionProvider"/> class.</summary>
        /// <param name="grid">The grid that holds the children's visuals.</param>
        public GridVisualCollectionProvider(Grid grid)
        {
            Grid = grid;
        }

        /// <summary>Gets the grid that holds the children's visuals.</summary>
        public Grid Grid { get; }

        /// <inheritdoc />
        public override void SetDisplayIndex(PlatformVisual visual, int displayIndex)
        {
            if (!(visual.Visual is UIElement element) || displayIndex < 0)
            {
                return;
            }
            while (Grid.RowDefinitions.Count <= displayIndex)
            {
                Grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            Grid.SetRow(element, displayIndex);
            if (!Grid.Children.Contains(element))
            {
                Grid.Children.Add(element);
            }
            OnVisualDisplayIndexAssigned(visual, displayIndex);
        }

        /// <inheritdoc />
        public override void Remove(PlatformVisual visual)
        {
            if (visual.Visual is UIElement element)
            {
                Grid.Children.Remove(element);
            }
        }
    }
}
