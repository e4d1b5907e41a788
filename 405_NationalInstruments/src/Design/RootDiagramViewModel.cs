using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (declared in no part; 341's system diagram derives its root diagram's view model from it): the view
    /// model of a definition's root diagram, the designer parent of the top-level elements. The designer makes one for
    /// a <see cref="RootDiagram"/>.
    /// </summary>
    public class RootDiagramViewModel : ViewElementParentViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="RootDiagramViewModel"/> class.</summary>
        /// <param name="diagram">The root diagram.</param>
        public RootDiagramViewModel(Element diagram)
            : base(diagram)
        {
        }

        /// <summary>Gets whether the diagram is highlighted while elements are dragged over it; true by default.</summary>
        public virtual bool ShowHighlightRect => true;

        /// <summary>Gets the adorners the diagram shows while elements dragged in it change their bounds (a message
        /// that the move is refused); none by default.</summary>
        /// <param name="infos">The dragged elements.</param>
        /// <returns>The adorners.</returns>
        public virtual IEnumerable<Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos)
        {
            return Enumerable.Empty<Adorner>();
        }
    }
}
