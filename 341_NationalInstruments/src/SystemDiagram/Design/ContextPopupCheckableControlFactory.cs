/*
 * Wraps another checkable-control factory so each item is shown as one ToggleButton nested inside
 * another. CreateVisual builds both buttons from the wrapped factory and styles only the outer
 * one. Attach and Detach pass only the inner button to the wrapped factory, so the wrapped factory
 * manages the inner control while this class keeps the outer shell.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class ContextPopupCheckableControlFactory : VisualFactory
    {
        private readonly ICommandVisualFactory _checkableControlFactory;

        public ContextPopupCheckableControlFactory(ICommandVisualFactory checkableControlFactory)
        {
            _checkableControlFactory = checkableControlFactory;
        }

        protected override PlatformVisual CreateVisual()
        {
            // The inner button stretches horizontally so it fills the width of the outer one.
            var controlAsContentControl = _checkableControlFactory.Create().AsType<ToggleButton>();
            controlAsContentControl.HorizontalAlignment = HorizontalAlignment.Stretch;
            var outerContentControl = _checkableControlFactory.Create().AsType<ToggleButton>();

            outerContentControl.Style =
                Application.Current?.TryFindResource(SystemDesignResourceKeys.ContextPopupCheckableControlStyle) as Style;
            outerContentControl.Content = controlAsContentControl;

            // This is a one-time copy made at creation, before any command is attached, not a
            // binding, so later changes to the inner parameter are not carried over.
            outerContentControl.CommandParameter = controlAsContentControl.CommandParameter;

            return outerContentControl;
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            var visualAsToggleButton = visual.AsType<ToggleButton>();
            // Precondition: the visual came from CreateVisual, so its Content is the inner
            // ToggleButton that the wrapped factory works on.
            var outerContentControlContent = (ToggleButton)visualAsToggleButton.Content;
            _checkableControlFactory.Attach(command, outerContentControlContent, context);
        }

        public override void Detach(PlatformVisual visual)
        {
            var visualAsContentControl = visual.AsType<ToggleButton>();
            var outerContentControlContent = (ToggleButton)visualAsContentControl.Content;
            _checkableControlFactory.Detach(outerContentControlContent);
        }

        public override bool CanReuse(ICommandVisualFactory other)
        {
            // Reuse needs three things: the other factory is of this type, the two wrapped
            // factories can reuse each other, and the base check passes.
            return (other is ContextPopupCheckableControlFactory otherAsCheckableControlFactory)
                    && _checkableControlFactory.CanReuse(otherAsCheckableControlFactory._checkableControlFactory)
                    && base.CanReuse(other);
        }
    }
}
