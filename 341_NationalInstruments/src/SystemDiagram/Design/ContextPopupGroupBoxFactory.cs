using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A factory for a GroupBox layout that uses a CheckableControl for the items.
    /// </summary>
    public sealed class ContextPopupGroupBoxFactory : VisualLayoutFactory
    {
        /// <summary>
        /// Lazy creation keeps the style lookup in the constructor from running before an
        /// Application exists.
        /// </summary>
        private static readonly System.Lazy<ContextPopupGroupBoxFactory> _withCheckBoxes =
            new System.Lazy<ContextPopupGroupBoxFactory>(CreateWithCheckBoxes);
        private static readonly System.Lazy<ContextPopupGroupBoxFactory> _withRadioButtons =
            new System.Lazy<ContextPopupGroupBoxFactory>(CreateWithRadioButtons);

        private readonly Style _groupBoxStyle;
        private readonly ICommandVisualFactory _defaultChildVisualFactory;
        
        private ContextPopupGroupBoxFactory(
            ICommandVisualFactory defaultChildVisualFactory)
        {
            // The style is resolved once per instance; since the instances are shared, a resource
            // added later is never picked up.
            _groupBoxStyle = Application.Current?.TryFindResource(
                SystemDesignResourceKeys.ContextPopupGroupBoxStyle)
                as Style;

            _defaultChildVisualFactory = defaultChildVisualFactory;
        }

        /// <summary>
        /// Provides an instance of the Context group box factory using checkboxes.
        /// </summary>
        public static ICommandVisualLayoutFactory WithCheckBoxes => _withCheckBoxes.Value;
        
        /// <summary>
        /// Provides an instance of the Context group box factory using radio buttons.
        /// </summary>
        public static ICommandVisualLayoutFactory WithRadioButtons => _withRadioButtons.Value;

        /// <summary>
        /// Create PopupGroupBox that has CheckableControlPopupVisualFactory as child
        /// </summary>
        private static ContextPopupGroupBoxFactory CreateWithCheckBoxes()
        {
            // The label is turned off on the checkbox and the 5-unit left padding separates the
            // image from the content.
            var groupBoxFactory = new ContextPopupGroupBoxFactory(
                new ContextPopupCheckableControlFactory(
                    new CheckBoxFactory
                    {
                        ShowImage = true,
                        Padding = (SMThickness)new Thickness(5, 0, 0, 0),
                        CreateLabel = false
                    }));

            return groupBoxFactory;
        }
        
        /// <summary>
        /// Create PopupGroupBox that has CheckableControlPopupVisualFactory as child.
        /// </summary>
        private static ContextPopupGroupBoxFactory CreateWithRadioButtons()
        {
            // Same layout as the checkbox variant, with radio buttons, so choices in one group box
            // are presented as mutually exclusive.
            var groupBoxFactory = new ContextPopupGroupBoxFactory(
                new ContextPopupCheckableControlFactory(
                    new RadioButtonFactory
                    {
                        ShowImage = true,
                        Padding = (SMThickness)new Thickness(5, 0, 0, 0),
                        CreateLabel = false
                    }));

            return groupBoxFactory;
        }

        /// <summary>
        /// Create base PopupGroupBox visual
        /// </summary>
        protected override PlatformVisual CreateVisual()
        {
            var groupBox = new ShellGroupBox();
            // Header is bound to CommandParameter so it follows the value set once a command is
            // attached.
            groupBox.SetBinding(HeaderedContentControl.HeaderProperty, new Binding("CommandParameter") { RelativeSource = RelativeSource.Self });
            // Child visuals go into this StackPanel; GetVisualCollectionProvider casts Content
            // back to it.
            groupBox.Content = new StackPanel() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Top };
            return groupBox;
        }

        /// <summary>
        /// Attach PopupGroupBox to command
        /// </summary>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The base attach runs first, then the style and the 4-unit top margin are applied
            // over it.
            base.Attach(command, visual, context);

            var visualAsControl = (FrameworkElement)visual.AsType<ShellGroupBox>();
            visualAsControl.Style = _groupBoxStyle;
            visualAsControl.Margin = new Thickness(0, 4, 0, 0);
        }

        /// <summary>
        /// Detach PopupGroupBox from command
        /// </summary>
        public override void Detach(PlatformVisual visual)
        {
            var visualAsControl = visual.AsType<ShellGroupBox>();

            // Clearing restores the default style so a reused visual does not keep the popup
            // style.
            if (visualAsControl.Style != null)
            {
                visualAsControl.ClearValue(FrameworkElement.StyleProperty);
            }
            // Margin and style are reset before the base detach, undoing Attach in reverse order.
            visualAsControl.Margin = new Thickness();

            base.Detach(visual);
        }

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            // Throws if the visual's content is not the StackPanel made in CreateVisual.
            return new CollectionOrderVisualCollectionProvider(
                ((StackPanel)((ShellGroupBox)GetCommandSourceForVisual(visual)).Content).Children);
        }

        /// <inheritdoc />
        public override ICommandVisualFactory GetDefaultVisualFactory(ICommandEx command)
        {
            return _defaultChildVisualFactory;
        }
    }
}
