/*
 * Creates the process selector visual by building the combo box, applying its template, and then
 * binding a new view model to it.
 */
using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.RemoteNativeTarget.Design
{
    internal class BuiltApplicationProcessSelectorVisualFactory : VisualFactory
    {
        protected override PlatformVisual CreateVisual()
        {
            var view = new BuiltApplicationProcessSelectorControl();
            // Applied before binding so the template parts exist when the view model wires up the
            // view.
            view.ApplyTemplate();

            var viewModel = new BuiltApplicationProcessSelectorViewModel();
            viewModel.BindToView(view);
            return view;
        }
    }
}
