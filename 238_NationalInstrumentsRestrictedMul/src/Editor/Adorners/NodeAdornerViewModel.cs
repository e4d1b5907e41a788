using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Defines common information for node adorners.
    /// </summary>
    public abstract class NodeAdornerViewModel<T> : InformationAdornerViewModel
        where T : Node
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeAdornerViewModel{T}"/> class.
        /// </summary>
        protected NodeAdornerViewModel(T node)
            : base((node.Owner.Definition as DspDiagramModel), node.Owner as DisableDiagram)
        {
            // The base call has already dereferenced node.Owner, so node and its owner must be
            // non-null. The as-casts pass null for owners of other types.
            Node = node;
        }

        /// <summary>
        /// Gets the node that is displaying the information adorner.
        /// </summary>
        protected T Node { get; private set; }
    }
}
