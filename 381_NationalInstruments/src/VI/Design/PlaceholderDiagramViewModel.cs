using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Validation;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for one diagram inside a placeholder structure.
    /// </summary>
    public class PlaceholderDiagramViewModel : ViewElementParentViewModel
    {
        public PlaceholderDiagramViewModel(PlaceholderDiagram diagram) : base(diagram) {}

        /// <summary>
        /// Property to access the model as NationalInstruments.VI.SourceModel.PlaceholderDiagram
        /// </summary>
        public NationalInstruments.VI.SourceModel.PlaceholderDiagram PlaceholderSelectDiagram
        {
            get { return (NationalInstruments.VI.SourceModel.PlaceholderDiagram) Element; }
        }

        /// <summary>
        ///     Returns any margins to be applied when nodes are placed in a container that could be wider than its content
        /// </summary>
        public Thickness Margin
        {
            // Takes its margin from the owning structure's outer border thickness, so nodes placed
            // inside stay clear of the structure's frame.
            get
            {
                return PlaceholderSelectDiagram.Structure.OuterBorderThickness;
            }
        }
    }
}
