using System.Collections.Generic;
using System.Windows.Documents;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Design
{
    // Written new from its callers (TextNodeViewModel creates it as the node's view, TextCodeNodeDocumentViewModel and
    // FindViewModel attach the find box to it, 223's C code commands read its view model): the text-code node's
    // control on a diagram. The editor fills the control, as the diagram control lays it out.

    /// <summary>
    /// The control that shows a text-code node on a diagram: a text-code diagram control whose editor edits the
    /// node's code.
    /// </summary>
    public class TextCodeNodeControl : TextCodeDiagramControl
    {
        /// <summary>
        /// Gets or sets the find box adorner that holds the find control while it is attached to this node; null when
        /// no find control is attached.
        /// </summary>
        public FindBoxAdorner FindAdorner { get; set; }

        /// <summary>
        /// Gets the text node view model this control shows, or null before it is bound to one.
        /// </summary>
        public TextNodeViewModel TextNodeViewModel => ViewModel as TextNodeViewModel;

        /// <summary>
        /// Creates the adorners shown while the node is selected: an empty find box over the editor, which the find
        /// command fills with its find control (TextCodeNodeDocumentViewModel.AttachFindControl).
        /// </summary>
        /// <returns>The adorners; none while the control has no editor.</returns>
        internal IEnumerable<Adorner> CreateHardSelectAdorners()
        {
            if (Editor == null)
            {
                yield break;
            }
            yield return new FindBoxAdorner(new PlatformVisual(Editor), PlatformVisual.NullVisual);
        }
    }
}
