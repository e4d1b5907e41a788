/*
 * Base class for shell commands that only display text chosen from the current selection. When
 * attached to a visual, a subclass decides both whether the text shows and what it says. Running
 * the command changes nothing.
 */
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class SelectionBasedStaticTextCommand : ShellSelectionCommand
    {
        protected abstract string GetText(IEnumerable<IViewModel> selection);

        protected abstract bool TextShouldBeVisible(IEnumerable<IViewModel> selection);

        public override void AttachToVisual(
            PlatformVisual visual,
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Visibility and text are both written to the parameter before the base attach runs,
            // and both come from the same selection.
            parameter.Visible = TextShouldBeVisible(selection);
            TextCommandParameter.SetText(parameter, GetText(selection));
            base.AttachToVisual(visual, parameter, selection, host, site);
        }

        /// <summary>
        /// Execute is left empty because the command's whole effect happens in AttachToVisual.
        /// </summary>
        public override void Execute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // No-op. Stateless command.
        }
    }
}
