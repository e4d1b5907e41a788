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

        /// <inheritdoc />
        public PlatformVisual Create(ICommandCreateContext context)
        {
            var visual = CreateVisual();
            if (Margin.HasValue && visual.Visual is FrameworkElement element)
            {
                element.Margin = Margin.Value;
            }
            return visual;
        }

        /// <inheritdoc />
        public virtual void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            var source = GetCommandSourceForVisual(visual);
            if (source != null)
            {
                source.Command = command;
            }
            if (ShowToolTip && command != null && visual.Visual is FrameworkElement element)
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
            return visual.Visual as ICommandSourceEx;
        }

        /// <summary>Creates the control.</summary>
        protected abstract PlatformVisual CreateVisual();
    }
}
