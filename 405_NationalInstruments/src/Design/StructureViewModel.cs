using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the view model of a structure (a node that holds nested diagrams), with the
// members its callers use (341's system document structure view models derive from it and read its structure).
namespace NationalInstruments.Design
{
    /// <summary>The view model of a structure.</summary>
    public class StructureViewModel : NodeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="StructureViewModel"/> class.</summary>
        /// <param name="structure">The structure.</param>
        public StructureViewModel(Structure structure)
            : base(structure)
        {
        }

        /// <summary>Gets the structure.</summary>
        public Structure Structure => (Structure)Model;

        private double _borderOpacity = 1.0;

        /// <summary>Gets or sets the opacity of the structure's border alone (a compare view dims the border, not the
        /// structure's contents); the view models that draw the border read it.</summary>
        public double BorderOpacity
        {
            get => _borderOpacity;
            set
            {
                if (_borderOpacity != value)
                {
                    _borderOpacity = value;
                    NotifyPropertyChanged(nameof(BorderOpacity));
                }
            }
        }

        /// <summary>Gets the view model of the structure's nested diagram that is shown: its primary one's.</summary>
        public virtual ViewElementParentViewModel NestedDiagram =>
            EditControl?.FindOrCreateViewModelForModel(this, Structure.PrimaryNestedDiagram) as ViewElementParentViewModel;

        /// <summary>Gets the view models of all the structure's nested diagrams in the designer, in their order (none
        /// while the view model is in no designer).</summary>
        public virtual IEnumerable<ViewElementParentViewModel> NestedDiagrams =>
            EditControl == null || Structure == null
                ? Enumerable.Empty<ViewElementParentViewModel>()
                : Structure.NestedDiagrams.Select(diagram => EditControl.FindOrCreateViewModelForModel(this, diagram)).OfType<ViewElementParentViewModel>().ToList();

        /// <summary>Tells the listeners of <see cref="NestedDiagrams"/> that the nested diagrams' positions changed (the
        /// structure's control calls it after it arranges them: 341's, 351's).</summary>
        public void DiagramPositionsChanged()
        {
            NotifyPropertyChanged(nameof(NestedDiagrams));
        }
    }
}
