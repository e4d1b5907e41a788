using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: a selection of a designer's elements, as the menu editor's selection tool of part 318 records it in a
    // transaction (UserSelectionTag) and the view models are told of it when selected.
    public partial class ElementSelection
    {
        /// <summary>Initializes a new instance of the <see cref="ElementSelection"/> class.</summary>
        /// <param name="selectedElements">The selected elements, in the order they were selected.</param>
        public ElementSelection(IEnumerable<Element> selectedElements)
        {
            SelectedElements = selectedElements.Where(element => element != null).ToList();
        }

        /// <summary>Initializes a new instance of the <see cref="ElementSelection"/> class with nothing selected yet.</summary>
        public ElementSelection()
        {
            SelectedElements = new List<Element>();
        }

        /// <summary>Gets the selected elements (351's structures and 309's rules add to them).</summary>
        public List<Element> SelectedElements { get; }
    }
}
