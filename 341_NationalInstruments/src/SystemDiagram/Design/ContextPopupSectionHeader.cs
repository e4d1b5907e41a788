/*
 * Defines the context popup's section header control and one shared layout factory for it. The
 * factory builds a header whose content is a left-aligned StackPanel, and that panel's Children
 * hold the child command visuals in collection order. A child with no factory of its own is laid
 * out with the check-box group-box factory. Attach pulls the header up with a negative top margin,
 * and Detach resets the margin before the base detach runs.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The class defines the control style applied.
    /// </summary>
    internal sealed class ContextPopupSectionHeader : ShellHeaderedContentControl
    {
        /// <summary>
        /// Overriding the default style key makes WPF look up a default style keyed on this type
        /// rather than on ShellHeaderedContentControl.
        /// </summary>
        static ContextPopupSectionHeader()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContextPopupSectionHeader), new FrameworkPropertyMetadata(typeof(ContextPopupSectionHeader)));
        }
    }
    /// <summary>
    /// A factory for a Context group header layout.
    /// </summary>
    public sealed class ContextPopupSectionHeaderFactory : VisualLayoutFactory
    {
        /// <summary>
        /// Lazy builds the single instance on the first read of ForContextPopup, and every caller
        /// shares it.
        /// </summary>
        private static readonly System.Lazy<ContextPopupSectionHeaderFactory> _forContextPopup =
            new System.Lazy<ContextPopupSectionHeaderFactory>(() =>
            {
                var anchorControlFactory = new ContextPopupSectionHeaderFactory();
                return anchorControlFactory;
            });
        public static ICommandVisualLayoutFactory ForContextPopup => _forContextPopup.Value;

        /// <summary>
        /// Create the section header visual with a StackPanel as content
        /// </summary>
        protected override PlatformVisual CreateVisual()
        {
            var groupBox = new ContextPopupSectionHeader
            {
                Content = new StackPanel()
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top
                }
            };

            return groupBox;
        }

        /// <summary>
        /// Attach section header to command
        /// </summary>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            base.Attach(command, visual, context);

            // A top margin of -1 moves the header up by one device-independent unit.
            visual.AsType<Control>().Margin = new Thickness(0, -1, 0, 0);
        }

        /// <summary>
        /// Detach section header from command
        /// </summary>
        public override void Detach(PlatformVisual visual)
        {
            // Restores a zero margin so that a reused visual does not keep the offset set in
            // Attach.
            visual.AsType<ContextPopupSectionHeader>().Margin = new Thickness();
            base.Detach(visual);
        }
        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // The casts rely on the visual coming from CreateVisual, whose Content is a
            // StackPanel.
            return new CollectionOrderVisualCollectionProvider(
               ((StackPanel)((ContextPopupSectionHeader)GetCommandSourceForVisual(visual)).Content).Children);
        }

        /// <inheritdoc />
        public override ICommandVisualFactory GetDefaultVisualFactory(ICommandEx command)
        {
            // A child command with no factory of its own gets the shared check-box group-box
            // layout.
            return ContextPopupGroupBoxFactory.WithCheckBoxes;

        }
    }
}
