using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Controls.Shell
{
    // Written new (no part declares it): the command that opens the file a selected node calls in one of its editors, as
    // 351's VI method call view model makes it for the panel, diagram and icon editors (and 351's system-diagram form
    // overrides how the selection gives its files).

    /// <summary>Opens the target of each selected method call in the editor of <see cref="EditorType"/>.</summary>
    public class OpenEditorCommand : ShellSelectionCommand
    {
        /// <summary>Gets or sets the type of the editor to open (null: the document's default editor).</summary>
        public Type EditorType { get; set; }

        /// <inheritdoc />
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var envoy in TargetEnvoys(selection))
            {
                HandleOpenEditor(envoy);
            }
        }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return TargetEnvoys(selection).Any() && base.CanExecute(parameter, selection, host, site);
        }

        /// <summary>Opens a file in the editor of <see cref="EditorType"/>, activating its open editor if there is one.</summary>
        /// <param name="envoy">The file's envoy.</param>
        protected void HandleOpenEditor(Envoy envoy)
        {
            envoy.Edit(new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.ActivateAny, EditorType = EditorType });
        }

        private static IEnumerable<Envoy> TargetEnvoys(IEnumerable<IViewModel> selection)
        {
            return selection.OfType<IElementViewModel>()
                .Select(viewModel => (viewModel.Element as MethodCall)?.SelectedMethodCallTarget?.AssociatedEnvoy)
                .Where(envoy => envoy != null);
        }
    }
}
