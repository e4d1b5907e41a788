using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Lays a group's commands out as a category of the configuration pane: an expander headed by the group's label, with
    /// the children one under another inside; the category starts expanded or collapsed (written new from its callers,
    /// the configuration pane sections of 341, 023, 354, 406 and others).
    /// </summary>
    public class CategoryLayoutFactory : VisualLayoutFactory
    {
        private static readonly Lazy<CategoryLayoutFactory> _forConfigurationPane =
            new Lazy<CategoryLayoutFactory>(() => new CategoryLayoutFactory(true));

        private static readonly Lazy<CategoryLayoutFactory> _forConfigurationPaneCollapsed =
            new Lazy<CategoryLayoutFactory>(() => new CategoryLayoutFactory(false));

        private static readonly Lazy<CategoryLayoutFactory> _forConfigurationPaneCollapsedWithoutMargin =
            new Lazy<CategoryLayoutFactory>(() => new CategoryLayoutFactory(false) { MarginForChildren = new Thickness(0) });

        /// <summary>Initializes a new instance of the <see cref="CategoryLayoutFactory"/> class.</summary>
        /// <param name="isExpanded">Whether a new category starts expanded.</param>
        public CategoryLayoutFactory(bool isExpanded)
        {
            IsExpanded = isExpanded;
            ChildrenShouldHaveLabels = true;
        }

        /// <summary>Initializes a new instance of the <see cref="CategoryLayoutFactory"/> class whose categories start
        /// expanded (unless <see cref="IsExpandedByDefault"/> says otherwise).</summary>
        public CategoryLayoutFactory()
            : this(true)
        {
        }

        /// <summary>Gets whether a new category starts expanded.</summary>
        public bool IsExpanded { get; private set; }

        /// <summary>Gets or sets whether a new category starts expanded (<see cref="IsExpanded"/>, settable).</summary>
        public bool IsExpandedByDefault
        {
            get { return IsExpanded; }
            set { IsExpanded = value; }
        }

        /// <summary>Gets or sets how the category's children stand: one under another by default.</summary>
        public Orientation StackPanelOrientation { get; set; } = Orientation.Vertical;

        /// <summary>Gets or sets the margin around the children's panel.</summary>
        public SMThickness StackPanelMargin { get; set; }

        /// <summary>Gets or sets the margin around the category's expander.</summary>
        public SMThickness ExpanderMargin { get; set; }

        /// <summary>Gets the instance for the configuration pane: an expanded category.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets the instance for the configuration pane whose category starts collapsed.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPaneCollapsed => _forConfigurationPaneCollapsed.Value;

        /// <summary>Gets the instance for the configuration pane whose category starts collapsed and whose children have no margin.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPaneCollapsedWithoutMargin => _forConfigurationPaneCollapsedWithoutMargin.Value;

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (GetPrimaryVisual(visual).Visual is Expander expander)
            {
                expander.Header = command?.LabelTitle;
            }
        }

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // The children stand in the order of the panel's children, inside the expander when there is one.
            var panel = GetPrimaryVisual(visual).Visual as Panel ?? (GetPrimaryVisual(visual).Visual as Expander)?.Content as Panel;
            return panel != null ? new CollectionOrderVisualCollectionProvider(panel.Children) : null;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellExpander { IsExpanded = IsExpanded, Content = CreateContentPanel(), Margin = ExpanderMargin };
        }

        /// <summary>Creates the panel that holds the children: one under another.</summary>
        /// <returns>The panel.</returns>
        protected virtual Panel CreateContentPanel()
        {
            return new StackPanel { Orientation = StackPanelOrientation, Margin = StackPanelMargin };
        }
    }
}
