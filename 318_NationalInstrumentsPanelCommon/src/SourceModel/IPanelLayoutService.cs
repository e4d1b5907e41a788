using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Service for panel layouts.
    /// </summary>
    public interface IPanelLayoutService
    {
        /// <summary>
        /// Try to create containers that could be used along with panel layout to layout models added inside the panel. 
        /// </summary>
        /// <param name="parentModel">The model onto which <paramref name="modelsToAdd"/> should be added.</param>
        /// <param name="startPosition">The allowed starting position where the insertion can start, along that edge direction.</param>
        /// <param name="modelsToAdd">The set of these models should be added simultaneously every time this method call is made.</param>
        /// <param name="newLayoutContainers">Layout containers to create, — where keys are to-be-parented models, whose
        /// respective values are their new parents.</param>
        /// <returns>The layout containers were created and insertion can start from <paramref name="startPosition"/> edge.</returns>
        bool TryCreateLayoutContainers(
            LayoutControlModel parentModel,
            ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd,
            out IDictionary<VisualModel, VisualModel> newLayoutContainers);

        /// <summary>
        /// Try to get the layout insertion edge of the <paramref name="potentialParentModel"/>.
        /// </summary>
        /// <param name="potentialParentModel">The to-be-parent-candidate whose insertion edge is querying.</param>
        /// <param name="startPosition">The allowed starting that insertion can start, along that edge direction.</param>
        /// <param name="modelsToAdd">Thoese models are eventually colleted as-is to be parented under</param>
        /// <param name="insertionEdge">The <see cref="LayoutInsertionEdge"/> which describes the insert information.</param>
        /// <returns>Suceeded to get a value <paramref name="insertionEdge"/>.</returns>
        bool TryGetLayoutInsertionEdge(LayoutControlModel potentialParentModel, ModelPosition startPosition, IEnumerable<VisualModel> modelsToAdd,
            out LayoutInsertionEdge insertionEdge);

        /// <summary>
        /// The order index <paramref name="reparentingElement" /> really belongs to in the layout.
        /// </summary>
        /// <param name="reparentingElement">The target model that User requests to new layout.</param>
        /// <returns>The order index this model really really belongs to in the layout.</returns>
        int GetModelOrderIndex(VisualModel reparentingElement);

        /// <summary>
        /// Resize the control panel to accommodate children controls.
        /// </summary>
        void ResizePanelToAccommodateChildren();

        /// <summary>
        /// Update given models to given bounds.
        /// </summary>
        /// <param name="modelsAndBounds">The model and bounds. In this tuple, <see cref="Tuple{T1,T2}.Item1"/> is model and <see cref="Tuple{T1,T2}.Item2"/> is bounds.</param>
        void UpdateModelBounds(IEnumerable<Tuple<VisualModel, Core.SMRect>> modelsAndBounds);
    }
}
