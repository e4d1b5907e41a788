/*
 * Creates a labeled content host wrapping a parameter name control. On attach, it binds that
 * control to the first item of the current selection.
 */
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Design
{
    class CLibraryFunctionParameterNameControlFactory : VisualFactory
    {
        public CLibraryFunctionParameterNameControlFactory()
        {
            this.CreateLabel = true;
        }
        protected override PlatformVisual CreateVisual()
        {
            var parentControl = new ShellContentControl();
            parentControl.Content = new CLibraryFunctionParameterNameControl();
            return parentControl;
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The command source for the visual is expected to be the content host built in
            // CreateVisual, and its content to be the name control.
            var control = (CLibraryFunctionParameterNameControl)((ShellContentControl) GetCommandSourceForVisual(visual)).Content;
            var selection = context.Selection;
            // First throws on an empty selection, so attaching needs at least one selected item.
            control.Attach(selection.First());
            base.Attach(command, visual, context);
        }

        public override void Detach(PlatformVisual visual)
        {
            base.Detach(visual);
        }

    }
}
