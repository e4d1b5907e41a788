using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Linking;
using PlatformVisual = NationalInstruments.Core.PlatformVisual;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides a container control for a visual factory so that clicking anywhere on
    /// the control should fire the command.
    /// </summary>
    public class TerminalConfigurationControlFactory : VisualFactory
    {
        /// <summary>
        /// Must be set before CreateVisual, Attach or Detach run; each of them calls into it
        /// without a null check.
        /// </summary>
        public ICommandVisualFactory VisualFactory { get; set; }

        /// <summary>
        /// Creates an instance of <see cref="TerminalConfigurationControlFactory"/>.
        /// </summary>
        public TerminalConfigurationControlFactory()
        {
            // The wrapped factory draws its own content, so no separate label is created here.
            CreateLabel = false;
        }

        /// <summary>
        /// Creates the Visual element.
        /// </summary>
        /// <returns>A PlatformVisual object that contains a <see cref="TerminalConfigurationControl"/>.</returns>
        protected override PlatformVisual CreateVisual()
        {
            // The wrapper becomes the clickable command source and the inner factory's visual is
            // hosted as its content.
            return new TerminalConfigurationControl
            {
                Content = VisualFactory.Create().Visual
            };
        }

        /// <summary>
        /// Attaches the visual factory to a command.
        /// </summary>
        /// <param name="command">The command to associate with the visual factory.</param>
        /// <param name="visual">The newly created <see cref="PlatformVisual"/>.</param>
        /// <param name="context">Command attachment context that the caller can use to supply
        /// input and receive output.</param>
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            //Since CreateVisual only creates a visual for the control (which is NOT the commandSource)
            //both a VisualLayoutFactory and a VisualFactory will get the same visual
            //There is no need to check the type of the visual factory being Attached since the only thing on the other end
            //is one of these different types. I left it as is to keep it symmetrical to Detach and having an exit condition.
            if (GetCommandSourceForVisual(visual) is TerminalConfigurationControl terminalConfigurationControl)
            {
                // The inner factory is attached to its own visual, the wrapper's content, so it
                // binds to the command directly.
                VisualFactory.Attach(command, PlatformVisual.CastToVisual(terminalConfigurationControl.Content), context);
            }
            base.Attach(command, visual, context);
        }

        /// <summary>
        /// Detaches the visual factory to a command.
        /// </summary>
        /// <param name="visual">The visual element.</param>
        public override void Detach(PlatformVisual visual)
        {
            // Teardown runs in reverse of Attach: the wrapper is detached first, then the inner
            // visual.
            base.Detach(visual);
            if (GetCommandSourceForVisual(visual) is TerminalConfigurationControl terminalConfigurationControl)
            {
                VisualFactory.Detach(PlatformVisual.CastToVisual(terminalConfigurationControl.Content));
            }
        }

        /// <summary>
        /// Determines whether this visual factory can reuse another visual factory.
        /// </summary>
        /// <param name="other">The visual factory to compare with the current visual.</param>
        /// <returns><see langword="true" /> if another visual factory is able to reuse the current visual factory,
        /// otherwise, <see langword="false" />.</returns>
        public override bool CanReuse(ICommandVisualFactory other)
        {
            // Reuse needs both wrappers to qualify and their inner factories to be reusable too,
            // or a recycled wrapper could host the wrong inner visual.
            return (other is TerminalConfigurationControlFactory) &&
                   ((TerminalConfigurationControlFactory)other).VisualFactory.CanReuse(VisualFactory) &&
                    base.CanReuse(other);
        }
    }
}
