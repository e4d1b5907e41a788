using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Represents a visual factory for a <see cref="TerminalConfigControl"/>.
    /// </summary>
    public class TerminalConfigControlFactory : VisualFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalConfigControlFactory"/> class.
        /// </summary>
        public TerminalConfigControlFactory()
        {
            // No label is created for the outer control, and CreateVisual also builds the inner
            // content without one.
            this.CreateLabel = false;
        }

        /// <summary> Gets or sets the visual factory for the visual content. </summary>
        public ICommandVisualFactory VisualFactory { get; set; }

        /// <summary>
        /// Create the visual.
        /// </summary>
        /// <returns>Returns a new TerminalConfigControl.</returns>
        protected override PlatformVisual CreateVisual()
        {
            var visual = new TerminalConfigControl();
            // Set the visual content.
            visual.Content = VisualFactory.Create(new CreateVisualContext() { CreateLabel = false }).Visual;
            return visual;
        }

        /// <summary> Delegate to hook the command for the visual content. </summary>
        /// <param name="command">The command.</param>
        /// <param name="visual">The visual.</param>
        /// <param name="context">The context.</param>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            if (GetCommandSourceForVisual(visual) is TerminalConfigControl configControl)
            {
                // The command is hooked to the inner content first, then to the outer control by
                // the base class.
                this.VisualFactory.Attach(command, PlatformVisual.CastToVisual(configControl.Content), context);
            }

            base.Attach(command, visual, context);
        }

        /// <summary> Provides an opportunity to disconnect any event handlers, etc. that were hooked up
        /// in Attach.</summary>
        /// <param name="visual">The visual.</param>
        public override void Detach(PlatformVisual visual)
        {
            // Detach runs in the opposite order from Attach: the base class first, then the inner
            // content.
            base.Detach(visual);

            if (GetCommandSourceForVisual(visual) is TerminalConfigControl configControl)
            {
                this.VisualFactory.Detach(PlatformVisual.CastToVisual(configControl.Content));
            }
        }

        /// <summary>
        /// Tells if the visual factory is the same as another, if so the
        /// may reuse the visual.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>Boolean value indicating if the visual can be reused.</returns>
        public override bool CanReuse(ICommandVisualFactory other)
        {
            // Reuse needs matching inner factories as well as the base check, so a control with
            // different content is never recycled.
            return other is TerminalConfigControlFactory
                        && ((TerminalConfigControlFactory)other).VisualFactory.CanReuse(this.VisualFactory)
                        && base.CanReuse(other);
        }
    }
}
