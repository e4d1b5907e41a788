using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.VI.Design.Communication
{
    /// <summary>
    /// A command that will open an editor based on the content that the selection provides if
    /// that content has an associated open editor that can edit it.
    /// </summary>
    public class OpenEditorCommandFromSystemDiagram : OpenEditorCommand
    {
        #region General

        /// <summary>
        /// Executes this editor command.
        /// </summary>
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
                                     DocumentEditSite site)
        {
            // This command runs off of a System diagram, so we get all of the resources in the editor
            // and see if we can edit it any of them.
            foreach (var modelElement in selection
                .OfType<ISystemDocumentContentViewModel>()
                .Select(s => s.SystemModelContent))
            {
                // Content with no associated envoy is skipped. An editor is opened for each piece
                // of content that has one, so a selection of several items can open several
                // editors.
                var associatedEnvoy = modelElement.GetAssociatedEnvoy();
                if (associatedEnvoy != null)
                {
                    HandleOpenEditor(associatedEnvoy);
                }
            }
        }

        /// <inheritdoc />
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, 
            ICompositionHost host, DocumentEditSite site)
        {
            // This matches the filtering in Execute, so the command is enabled whenever at least
            // one selected item would open an editor.
            return selection
                .OfType<ISystemDocumentContentViewModel>()
                .Select(s => s.SystemModelContent)
                .Any(c => c.GetAssociatedEnvoy() != null);
        }

        #endregion
    }
}
