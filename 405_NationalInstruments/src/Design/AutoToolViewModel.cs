using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Design
{
    // Written new: the default tool of the menu editor of part 318 (a placement tool and its own selection tool).

    /// <summary>
    /// A designer's tool made of several tools: the designer starts with it and uses its selection tool
    /// (<see cref="SelectionTool"/>) as its own.
    /// </summary>
    public partial class AutoToolViewModel : IDesignerToolViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="AutoToolViewModel"/> class.</summary>
        /// <param name="tools">The tools, in the order they are tried.</param>
        public AutoToolViewModel(IEnumerable<IDesignerToolViewModel> tools)
        {
            Tools = tools.ToList();
        }

        /// <summary>Gets the tools.</summary>
        public IReadOnlyList<IDesignerToolViewModel> Tools { get; }

        /// <summary>Gets the selection tool among the tools, or null.</summary>
        public SelectionToolViewModel SelectionTool => Tools.OfType<SelectionToolViewModel>().FirstOrDefault();
    }
}
