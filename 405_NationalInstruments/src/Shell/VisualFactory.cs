using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The base of command visual factories that make one control: creates it, attaches a command to it (command,
    /// parameter, label and tool tip) and detaches it. Written new (declared in no part) from its subclasses here and
    /// in 309, 373, 219, 338, 368.
    /// </summary>
    public abstract class VisualFactory : ICommandVisualFactory
    {
        /// <summary>Gets or sets whether the control shows the command's label; null leaves it to the control.</summary>
        public bool? CreateLabel { get; set; }

        /// <summary>Gets or sets where the label stands against the control (or a group's label against its content).</summary>
        public System.Windows.Controls.Orientation LabelOrientation { get; set; } = System.Windows.Controls.Orientation.Horizontal;

        /// <summary>Gets or sets whether the control shows the command's label as its tool tip.</summary>
        public bool ShowToolTip { get; set; }

        /// <summary>Gets or sets the color table of the control.</summary>
        public object ColorTable { get; set; }

        /// <summary>Gets or sets the design of the control.</summary>
        public object ControlDesign { get; set; }

        /// <summary>Gets or sets whether the control's overlay help title is the command's label (212's navigation
        /// buttons, 259's and 371's factories set it).</summary>
        public bool InitializeToolTipTitleFromCommand { get; set; }

        /// <summary>Gets or sets the margin of the control; null leaves the control's own.</summary>
        public Thickness? Margin { get; set; }

        /// <summary>Gets or sets the margin of the command's label where the control is shown with one (its container
        /// lays the label out, <see cref="CreateLabel"/>); null leaves the container's own.</summary>
        public Thickness? LabelMargin { get; set; }

        /// <summary>Gets or sets the vertical alignment of the command's label beside the control; null leaves it centred.</summary>
        public VerticalAlignment? LabelVerticalAlignment { get; set; }

        /// <inheritdoc />
        public PlatformVisual Create(ICommandCreateContext context)
        {
            var visual = CreateVisual();
            // A labelled control (a push button carries its label as its content) stands in the configuration pane's
            // label container, beside or under its label (LabelOrientation); the readers of 259/313/338/341 expect it.
            if (CreateLabel == true && visual.Visual is FrameworkElement control && !(control is System.Windows.Controls.Button))
            {
                var container = new NationalInstruments.Design.ConfigurationPaneLabelContainer { Orientation = LabelOrientation, Control = control };
                if (LabelMargin.HasValue)
                {
                    container.Label.Margin = LabelMargin.Value;
                }
                if (LabelVerticalAlignment.HasValue)
                {
                    container.Label.VerticalAlignment = LabelVerticalAlignment.Value;
                }
                visual = new PlatformVisual(container);
            }
            if (Margin.HasValue && visual.Visual is FrameworkElement element)
            {
                element.Margin = Margin.Value;
            }
            return visual;
        }

        /// <summary>Gets the control of a visual this factory made: the control inside its label container, if any.</summary>
        /// <param name="visual">The visual.</param>
        /// <returns>The control.</returns>
        protected PlatformVisual GetPrimaryVisual(PlatformVisual visual)
        {
            return visual.Visual is NationalInstruments.Design.ConfigurationPaneLabelContainer container ? new PlatformVisual(container.Control) : visual;
        }

        /// <inheritdoc />
        public virtual void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            var source = GetCommandSourceForVisual(visual);
            if (source != null)
            {
                source.Command = command;
            }
            if (visual.Visual is NationalInstruments.Design.ConfigurationPaneLabelContainer container)
            {
                container.Label.Text = command?.LabelTitle;
            }
            if (ShowToolTip && command != null && GetPrimaryVisual(visual).Visual is FrameworkElement element)
            {
                element.ToolTip = command.LabelTitle;
            }
            if (InitializeToolTipTitleFromCommand && command != null && visual.Visual is DependencyObject titled)
            {
                NationalInstruments.ContextualHelp.View.OverlayHelp.SetTitle(titled, command.LabelTitle);
            }
        }

        /// <inheritdoc />
        public virtual void Detach(PlatformVisual visual)
        {
            var source = GetCommandSourceForVisual(visual);
            if (source != null)
            {
                source.Command = null;
            }
        }

        /// <inheritdoc />
        public virtual bool CanReuse(ICommandVisualFactory other)
        {
            return other != null && other.GetType() == GetType();
        }

        /// <inheritdoc />
        public virtual ICommandSourceEx GetCommandSourceForVisual(PlatformVisual visual)
        {
            return GetPrimaryVisual(visual).Visual as ICommandSourceEx;
        }

        /// <summary>Creates the control.</summary>
        protected abstract PlatformVisual CreateVisual();
    }
}
