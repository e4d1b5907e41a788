using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View Model for Stacked Structures
    /// </summary>
    public interface IStackedStructureViewModel
    {
        /// <summary>Current Diagrams that belong to the stack structure</summary>
        IEnumerable<ViewElementParentViewModel> Diagrams { get; }

        /// <summary>Selected diagram in the structure</summary>
        ViewElementParentViewModel SelectedDiagram { get; set; }

        /// <summary>View Previous Diagram in the stack</summary>
        void ViewPreviousDiagram();
        /// <summary>View next Diagram in the stack</summary>
        void ViewNextDiagram();

        /// <summary>User Selector Visibility</summary>
        SMRect UserSelectorRect { get; set; }

        /// <summary>User Selector Opacity</summary>
        double CaseSelectorOpacity { get; set; }
    }
}
