/*
 * Registers, for the DSP diagram control, which view model the editor builds for each linear
 * algebra node type. The MEF attributes export a new provider instance per import. Its constructor
 * pairs each document model type with a factory that wraps the node in the matching view model.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.MultirateDiagram.Editor.View;
using NationalInstruments.Shell;
using M = NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
#pragma warning restore 644

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.ViewModel
{
    /// <summary>
    /// Exports our view model associations.
    /// </summary>
    [Export(typeof(IProvideViewModels))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportProvideViewModels(typeof(DspDiagramControl))]
    public class LinearAlgebraViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// <see cref="LinearAlgebraViewModelProvider"/> constructor
        /// </summary>
        public LinearAlgebraViewModelProvider()
        {
             // Each lambda runs when the editor needs a view model for a node of that model type
             // and passes the node straight to the view model constructor.
             AddSupportedModel<M.DotProduct>(e => new DotProductViewModel(e));
             AddSupportedModel<M.MatrixTranspose>(e => new MatrixTransposeViewModel(e));
             AddSupportedModel<M.MatrixMultiply>(e => new MatrixMultiplyViewModel(e));
        }
    }
}
