/*
 * Opens editors for selected system-diagram items. Execute and CanExecute both map the selection
 * entries that implement ISystemDocumentContentViewModel to their system model content and use
 * only contents whose GetAssociatedEnvoy returns non-null. Execute calls the inherited
 * HandleOpenEditor once per such envoy.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
namespace NationalInstruments.VI.Design
{
    public class OpenEditorCommandFromSystemDiagram : OpenEditorCommand
    {
        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Selection entries of other view model types are skipped.
            var systemDocumentContents = selection.OfType<ISystemDocumentContentViewModel>().Select(s => s.SystemModelContent);
            foreach(ISystemModelContent systemDocumentContent in systemDocumentContents)
            {
                Envoy envoy = systemDocumentContent.GetAssociatedEnvoy();
                if (envoy != null)
                {
                    HandleOpenEditor(envoy);
                }
            }
        }

        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var systemDocumentContents = selection.OfType<ISystemDocumentContentViewModel>().Select(s => s.SystemModelContent);
            // An empty selection, or one whose contents have no envoy, returns false and disables
            // the command.
            return systemDocumentContents.Any(c => c.GetAssociatedEnvoy() != null);
        }
    }
}
