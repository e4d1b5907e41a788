using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Defines a set of adorners for DSP node execution properties that are applied to nodes, loops, and parameter ports.
    /// </summary>
    public class NodeExecutionPropertiesAdornerSet : InformationAdornerSet
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeExecutionPropertiesAdornerSet" /> class.
        /// </summary>
        /// <param name="adornerManager">The adorner manager.</param>
        /// <param name="designer">The designer.</param>
        /// <param name="commandName">The resource name of the command that controls the visibility of this adorner.</param>
        public NodeExecutionPropertiesAdornerSet(
            AdornerManager adornerManager,
            DesignerEditControl designer, 
            string commandName)
            : base(adornerManager, designer, commandName)
        {
        }

        /// <inheritdoc />
        public override void AddAdornersToVisual(FrameworkElement visual)
        {
            IViewModel viewModel = visual.DataContext as IViewModel;
            // Only node models get adorners. DisableStructure is excluded, and visuals whose
            // DataContext is not an IViewModel are ignored.
            if (viewModel != null && (viewModel.Model is Node) && !(viewModel.Model is DisableStructure))
            {
                // Parameter ports are tested first so they get the parameter-port view model. A
                // ParameterPort whose view model is not a ParameterPortViewModel falls through to
                // the later branches.
                if ((viewModel.Model is ParameterPort) && viewModel is ParameterPortViewModel)
                {
                    ParameterPortAdornerViewModel adornerViewModel = new ParameterPortAdornerViewModel((ParameterPortViewModel)viewModel);
                    AddAdorner((FrameworkElement)visual, new NodeExecutionPropertiesAdorner(visual, adornerViewModel, ZoomLevel, -1));
                }
                else if (viewModel.Model is PortBase)
                {
                    DataPortExecutionPropertiesAdornerViewModel adornerViewModel = new DataPortExecutionPropertiesAdornerViewModel((PortBase)viewModel.Model);
                    AddAdorner((FrameworkElement)visual, new NodeExecutionPropertiesAdorner(visual, adornerViewModel, ZoomLevel, -1));
                }
                else
                {
                    NodeExecutionPropertiesAdornerViewModel adornerViewModel = new NodeExecutionPropertiesAdornerViewModel((Node)viewModel.Model);
                    AddAdorner((FrameworkElement)visual, new NodeExecutionPropertiesAdorner(visual, adornerViewModel, ZoomLevel, 0));
                }
            }
        }
    }
}
