using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the exported selection observers that name a kind of editor (ExportMetadataKeys.AttachToDocumentEditor,
    // e.g. 309's terminal owner listener on "Diagram") are attached to each new selection of an edit control whose editor is
    // of that kind (its palette identifier), and detached when the edit control is cleaned up.
    public partial class DocumentEditControl
    {
        private List<ISelectionChangedObserver> _selectionObservers;

        /// <summary>Attaches the exported observers of the edit control's kind of editor to a new selection of its designer.</summary>
        /// <param name="selection">The view models selected now.</param>
        internal void AttachSelectionObservers(IEnumerable<IViewModel> selection)
        {
            var host = Host;
            if (host == null)
            {
                return;
            }
            if (_selectionObservers == null)
            {
                object kind;
                _selectionObservers = host.GetExports<ISelectionChangedObserver, IDictionary<string, object>>()
                    .Where(export => export.Metadata.TryGetValue(ExportMetadataKeys.AttachToDocumentEditor, out kind) && Equals(kind, EditorInfo?.PaletteIdentifier))
                    .Select(export => export.Value)
                    .ToList();
            }
            foreach (var observer in _selectionObservers)
            {
                observer.Attach(selection, host, EditSite);
            }
        }

        private void DetachSelectionObservers()
        {
            _selectionObservers?.ForEach(observer => observer.Detach());
            _selectionObservers = null;
        }
    }
}
