using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// Wrap a factory and add error state display
    /// </summary>
    public class ErrorVisualFactory : VisualFactory
    {
        /// <summary>
        /// Gets or sets the HorizontalAlignment property of the wrapped visual
        /// </summary>
        public HorizontalAlignment? HorizontalAlignmentWrapped { get; set; }

        /// <summary>
        /// Gets or sets the VerticalAlignment property of the wrapped visual
        /// </summary>
        public VerticalAlignment? VerticalAlignmentWrapped { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the visual factory is creating visuals for a configuration pane.
        /// </summary>
        /// <remarks>
        /// The value is used to determine the appropriate margins for each type of visual.
        /// </remarks>
        public bool IsForConfigurationPane { get; set; }

        /// <summary>
        /// The wrapped factory. CreateVisual, Attach and Detach call it without a null check, so a
        /// null factory fails on first use.
        /// </summary>
        internal ICommandVisualFactory _visualFactory = null;

        /// <summary>
        /// Thickness order is left, top, right, bottom. In the configuration pane, the no-label
        /// margin adds 5 to the top (7 instead of 2), and the bottom stays 3.
        /// </summary>
        private static readonly Thickness _configurationPaneStandardMargin = new Thickness(0, 2, 0, 3);
        private static readonly Thickness _configurationPaneNoLabelMargin = new Thickness(0, 7, 0, 3);
        private static readonly Thickness _defaultStandardMargin = new Thickness(0);
        private static readonly Thickness _defaultNoLabelMargin = new Thickness(5, 0, 0, 0);

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorVisualFactory"/> class.
        /// </summary>
        /// <param name="visualFactory">The visual factory the component is wrapping.</param>
        public ErrorVisualFactory(ICommandVisualFactory visualFactory)
            : this(visualFactory, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorVisualFactory"/> class.
        /// </summary>
        /// <param name="visualFactory">The visual factory the component is wrapping.</param>
        /// <param name="createLabel">A value indicating whether the component should create a label for its associated visual.</param>
        public ErrorVisualFactory(ICommandVisualFactory visualFactory, bool createLabel)
        {
            // Attach copies this to the label container every time, and only Vertical gets the
            // shared row size groups.
            LabelOrientation = Orientation.Vertical;
            CreateLabel = createLabel;

            _visualFactory = visualFactory;
            // CreateLabel reaches the wrapped factory only when it derives from VisualFactory.
            // Other ICommandVisualFactory implementations keep their own label setting.
            VisualFactory vf = _visualFactory as VisualFactory;
            if (vf != null)
            {
                vf.CreateLabel = createLabel;
            }
        }

        /// <summary>
        /// Create visual for the component and wrapped visual factory
        /// </summary>
        /// <returns>Platform visual</returns>
        protected override PlatformVisual CreateVisual()
        {
            var childVisual = _visualFactory.Create(null);
            // The wrapped visual is the single child of OriginalVisual. Attach, Detach and
            // GetCommandSourceForVisual all read it back as Children[0], so nothing may be
            // inserted before it. A non-FrameworkElement child makes the cast throw.
            return new ErrorVisual
            {
                OriginalVisual =
                {
                    Children =
                    {
                        ((FrameworkElement)childVisual)
                    }
                }
            };
        }

        /// <summary>
        /// Attach visual to the specified command
        /// </summary>
        /// <param name="command">The command</param>
        /// <param name="visual">The visual</param>
        /// <param name="context">The attach context</param>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The visual must come from CreateVisual, otherwise this cast throws.
            var errorVisual = (ErrorVisual)visual;

            // Resolves to the primary visual inside the wrapped child, not the ErrorVisual itself.
            var originalVisual = (FrameworkElement)GetCommandSourceForVisual(visual);

            // A null alignment leaves the wrapped visual's own alignment untouched.
            if (HorizontalAlignmentWrapped.HasValue)
            {
                originalVisual.HorizontalAlignment = HorizontalAlignmentWrapped.Value;
            }

            if (VerticalAlignmentWrapped.HasValue)
            {
                originalVisual.VerticalAlignment = VerticalAlignmentWrapped.Value;
            }

            _visualFactory.Attach(command, originalVisual, context);

            // Create a shared size group on the rows if the error label is vertical.
            // This is so that the label will match its neighbors height.
            var errorcontainer = errorVisual.OriginalVisual.Children[0] as ConfigurationPaneLabelContainer;
            if (errorcontainer != null)
            {
                // Configuration pane labels should have no wrap and be right aligned
                errorcontainer.Label.SetStandardLabelAlignment();

                // Always set the orientation, because when we change which command an ErrorVisual
                // is bound to in the Update method, the orientation will be reset to the default
                // the orientation of the label container was initialized to in CreateVisual.
                errorcontainer.Orientation = LabelOrientation;
                if (LabelOrientation == Orientation.Vertical)
                {
                    // WPF gives equal height to all rows with the same SharedSizeGroup name inside
                    // one shared size scope. Because these names are fixed, every vertical
                    // ErrorVisual in that scope lines up.
                    errorcontainer.RowDefinitions[0].SharedSizeGroup = "ErrorVisualGroupSize0";
                    errorcontainer.RowDefinitions[1].SharedSizeGroup = "ErrorVisualGroupSize1";
                }

                // Uses the orientation just set on the container, so the error image follows the
                // label layout.
                errorVisual.UpdateOrientation(errorcontainer.Orientation);
                errorVisual.ErrorStateImage.Margin = new Thickness(0, 3, 1, 2);
            }

            // Setup layout
            SetVisualMargin(originalVisual, command);
        }

        /// <summary>
        /// Detach visual
        /// </summary>
        /// <param name="visual">The visual</param>
        public override void Detach(PlatformVisual visual)
        {
            // Hands the wrapped factory its own visual, Children[0], never the ErrorVisual
            // wrapper.
            _visualFactory.Detach((PlatformVisual)((ErrorVisual)visual).OriginalVisual.Children[0]);
        }

        /// <summary>
        /// Get the command source for the specified visual
        /// </summary>
        /// <param name="visual">The visual</param>
        /// <returns>Command source</returns>
        public override ICommandSourceEx GetCommandSourceForVisual(PlatformVisual visual)
        {
            // Accepts both an ErrorVisual and a bare visual. The second path resolves the primary
            // visual directly.
            if (visual.AsFrameworkElement is ErrorVisual)
            {
                var errorVisual = (ErrorVisual)visual.AsFrameworkElement;
                return base.GetPrimaryVisual((PlatformVisual)errorVisual.OriginalVisual.Children[0]).AsType<ICommandSourceEx>();
            }

            return base.GetPrimaryVisual(visual).AsType<ICommandSourceEx>();
        }

        /// <summary>
        /// Set the margin for the element depending if there is a label and if the factory is for a configuration pane.
        /// </summary>
        /// <param name="element">The framework element we are setting the margin of.</param>
        /// <param name="command">The command the argument visual is associated with.</param>
        protected virtual void SetVisualMargin(FrameworkElement element, ICommandEx command)
        {
            // A null command, a null or empty LabelTitle, or CreateLabel explicitly false all
            // count as no label. A null CreateLabel counts as a label being created.
            bool noLabelOrNoLabelCreated = string.IsNullOrEmpty(command?.LabelTitle) || (CreateLabel.HasValue && !CreateLabel.Value);

            if (IsForConfigurationPane)
            {
                element.Margin = noLabelOrNoLabelCreated ? _configurationPaneNoLabelMargin : _configurationPaneStandardMargin;    
            }
            else
            {
                element.Margin = noLabelOrNoLabelCreated ? _defaultNoLabelMargin : _defaultStandardMargin;
            }
        }
    }
}
