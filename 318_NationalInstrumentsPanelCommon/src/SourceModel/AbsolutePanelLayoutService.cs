using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The layout service of a panel with the absolute layout: children keep the positions and sizes they are given,
    /// no layout containers are made for them, and the panel grows to hold them.
    /// </summary>
    public class AbsolutePanelLayoutService : IPanelLayoutService
    {
        private readonly ControlPanelModel _panel;

        /// <summary>
        /// Initializes the service of a panel.
        /// </summary>
        /// <param name="panel">The panel.</param>
        public AbsolutePanelLayoutService(ControlPanelModel panel)
        {
            _panel = panel;
        }

        /// <inheritdoc />
        public bool TryCreateLayoutContainers(LayoutControlModel parentModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd, out IDictionary<VisualModel, VisualModel> newLayoutContainers)
        {
            // Controls are placed directly in their parent.
            newLayoutContainers = null;
            return false;
        }

        /// <inheritdoc />
        public bool TryGetLayoutInsertionEdge(LayoutControlModel potentialParentModel, ModelPosition startPosition,
            IEnumerable<VisualModel> modelsToAdd, out LayoutInsertionEdge insertionEdge)
        {
            // A drop position is the control's position: there is no insertion edge to show.
            insertionEdge = LayoutInsertionEdge.InvalidInsertionEdge;
            return false;
        }

        /// <inheritdoc />
        public int GetModelOrderIndex(VisualModel reparentingElement)
        {
            // The order of an absolutely placed control is its place among its owner's components (its z-order).
            var owner = reparentingElement?.Owner;
            return owner == null ? -1 : owner.Components.ToList().IndexOf(reparentingElement);
        }

        /// <inheritdoc />
        public void ResizePanelToAccommodateChildren()
        {
            var children = _panel.Children.OfType<VisualModel>().ToList();
            if (!children.Any())
            {
                return;
            }
            var right = children.Max(child => child.Left + child.Width + child.Margin.Right);
            var bottom = children.Max(child => child.Top + child.Height + child.Margin.Bottom);
            if (right > _panel.Width)
            {
                _panel.Width = right;
            }
            if (bottom > _panel.Height)
            {
                _panel.Height = bottom;
            }
        }

        /// <inheritdoc />
        public void UpdateModelBounds(IEnumerable<Tuple<VisualModel, SMRect>> modelsAndBounds)
        {
            foreach (var modelAndBounds in modelsAndBounds)
            {
                modelAndBounds.Item1.Bounds = modelAndBounds.Item2;
            }
        }
    }
}
