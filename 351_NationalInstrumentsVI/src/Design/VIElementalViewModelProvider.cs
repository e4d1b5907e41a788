/*
 * Tells a VI diagram control which view model to build for each source-model element type, by
 * registering one factory lambda per element type when the base provider asks for its supported
 * models.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This <see cref="NationalInstruments.VI.Design"/> handles code models that adhere to the <see cref="NationalInstruments.SourceModel"/>
    /// code model. 
    /// </summary>
    [ExportProvideViewModels(typeof(VIDiagramControl), "NationalInstruments.SourceModel")]
    [Weight(0.45)]
    [PartMetadata("RootContainer", "")]
    public class VIElementalViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Seven element types are registered here, and each lambda wraps the model element it is
        /// given in a new view model, so every call of a lambda yields a fresh instance.
        /// </summary>
        protected override void AddSupportedModels()
        {
            AddSupportedModel<Node>(e => new ViewElementViewModel(e));
            AddSupportedModel<Wire>(e => new VIWireViewModel(e));
            AddSupportedModel<DiagramLabel>(e => new DiagramLabelViewModel(e));
            AddSupportedModel<NestedDiagram>(e => new ViewElementParentViewModel(e));
            AddSupportedModel<BorderNode>(e => new BorderNodeViewModel(e));
            AddSupportedModel<PlaceholderTunnel>(e => new PlaceholderTunnelViewModel(e));
            AddSupportedModel<WireComment>(e => new WireCommentViewModel(e));
        }
    }
}
