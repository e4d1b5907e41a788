using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the viewmodel for a placeholder diagram.
    /// </summary>
    /// <seealso cref="NationalInstruments.Design.ViewElementParentViewModel" />
    public class PlaceholderDiagramViewModel : ViewElementParentViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PlaceholderDiagramViewModel" /> class.</summary>
        /// <param name="diagram">The model this instance will manage.</param>
        public PlaceholderDiagramViewModel(PlaceholderDiagram diagram)
            : base(diagram)
        {
        }

        /// <summary>
        /// Gets the placeholder diagram.
        /// </summary>
        public PlaceholderDiagram PlaceholderSelectDiagram => (PlaceholderDiagram)Element;

        /// <summary>
        /// Gets the margin of this viewmodel.
        /// </summary>
        public Thickness Margin => (Thickness)PlaceholderSelectDiagram.Structure.OuterBorderThickness;
    }
}
