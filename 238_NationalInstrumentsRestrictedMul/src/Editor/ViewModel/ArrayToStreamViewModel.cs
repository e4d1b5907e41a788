using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// View model class for the <see cref="SourceModel.ArrayToStream"/> model.
    /// </summary>
    public class ArrayToStreamViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructs an instance of the <see cref="ArrayToStreamViewModel"/> class.
        /// </summary>
        /// <param name="node">The node that this is a view model for.</param>
        public ArrayToStreamViewModel(Node node)
          : base(node)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData => ViewModelUtilities.LoadCompositeNodeImage(this, "ArrayToStream");
    }
}
