using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Panel which knows how display nested diagram hardware into panels of a specific
    /// sort for the system dashboard.
    /// </summary>
    internal class SystemHardwarePartsViewControl : SystemHardwareControl
    {
        private Panel _childContentPanel;
        private INotifyCollectionChanged _nestedDiagrams;

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The panel is null if the template has no PART_ChildContentPanel, and in that case
            // UpdateNestedDiagrams does nothing.
            _childContentPanel = GetTemplateChild("PART_ChildContentPanel") as Panel;

            // This also runs from BindToElement, because either the template or the view model can
            // be ready first and the update needs both.
            UpdateNestedDiagrams();
        }
        
        /// <summary>
        /// Gets the view model for the structure control.
        /// </summary>
        public new StructureViewModel ViewModel => base.ViewModel as StructureViewModel;

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            // Every arrange pass tells the view model the positions may have changed; ViewModel is
            // assumed to be non-null by this point.
            ViewModel.DiagramPositionsChanged();

            return size;
        }

        /// <inheritdoc />
        public override void BindToElement(IViewElementViewModel viewModel)
        {
            base.BindToElement(viewModel);
            UpdateNestedDiagrams();

            if (_nestedDiagrams != null)
            {
                _nestedDiagrams.CollectionChanged -= OnNestedDiagramsCollectionChanged;
                _nestedDiagrams = null;
            }

            if (ViewModel.NestedDiagrams is INotifyCollectionChanged nestedDiagrams)
            {
                // The handler from any earlier bind is removed above, so only one handler is attached.
                _nestedDiagrams = nestedDiagrams;
                nestedDiagrams.CollectionChanged += OnNestedDiagramsCollectionChanged;
            }
        }

        private void OnNestedDiagramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateNestedDiagrams();
        }

        /// <inheritdoc />
        protected override void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(e);
            if (e.PropertyName == nameof(ViewModel.NestedDiagrams))
            {
                UpdateNestedDiagrams();
            }
        }

        private void UpdateNestedDiagrams()
        {
            // Stop attempts to run mid-binding before the ViewModel is initialized and the
            // control has been built so a template is available.
            if (ViewModel == null || _childContentPanel == null)
                return;

            // Record the old child controls, and their bound diagram viewmodel models
            List<SystemHardwareItemDiagramControl> oldChildControls = _childContentPanel
                .Children.OfType<SystemHardwareItemDiagramControl>()
                .ToList();
            // Old models are collected before any removal, so a control that is dropped in the
            // removal step still counts as existing and is not created again.
            var oldNestedDiagramModels = oldChildControls
                .Select(x => (object)x.DiagramViewModel.Model)
                .ToHashSet();

            // Removal must come before creation so the insert indices line up with the panel after
            // stale controls are gone.
            RemoveUnusedChildControls(oldChildControls);
            CreateChildControlsForNewNestedDiagrams(oldNestedDiagramModels);
        }

        /// <summary>
        /// Go through our current children, and remove any children corresponding to diagram view models
        /// that are no longer present. Note that we have some mixed content in our child controls - some are
        /// just structural adornments - the accesory region for example - that aren't specifically bound to
        /// the structure control's comment diagram viewmodels and so we should leave them alone.
        /// </summary>
        private void RemoveUnusedChildControls(IReadOnlyCollection<SystemHardwareItemDiagramControl> childControls)
        {
            foreach (var child in childControls)
            {
                // A control is dropped when its model is null or when its diagram belongs to
                // another structure. Controls of other types were filtered out by OfType and are
                // kept.
                var whoCaresModel = child.DiagramViewModel.Model == null;
                var belongsToADifferentStructure = child.DiagramViewModel.SystemHardwareDiagram.Structure != ViewModel.Structure;
                if (whoCaresModel || belongsToADifferentStructure)
                {
                    _childContentPanel.Children.Remove(child);
                }
            }
        }
        
        /// <summary>
        /// Go through our viewmodels, and create bound child controls that correspond to those viewmodels that
        /// haven't been bound to the view yet.
        /// </summary>
        private void CreateChildControlsForNewNestedDiagrams(HashSet<object> oldNestedDiagramModels)
        {
            // The index counts every nested diagram, including ones that already have controls, so
            // that a new control is inserted at its diagram's position. For example, diagrams A,
            // B, C where only B is new puts B at index 1.
            var index = 0;
            foreach (var diagramViewModel in ViewModel.NestedDiagrams.OfType<SystemHardwareDiagramViewModel>())
            {
                var nestedDiagram = diagramViewModel.Model as NestedDiagram;
                // Skipping models that already had controls prevents duplicate controls for the
                // same diagram.
                if (!(nestedDiagram is null) && !oldNestedDiagramModels.Contains(nestedDiagram))
                {
                    // It's a new viewmodel - create a new control and add it to the child collection
                    var childControl = CreateChildControl(diagramViewModel);
                    childControl.BindToElement(diagramViewModel);
                    _childContentPanel.Children.Insert(index, childControl);
                }

                // Placement in this loop is determined by the structure management service and already takes into
                // account what's still in the view
                index++;
            }
        }

        private SystemHardwareItemDiagramControl CreateChildControl(SystemHardwareDiagramViewModel diagramViewModel)
        {
            // Only plain slots get a slot control, while accessory slots and non-slots get a group
            // control.
            if (diagramViewModel.IsSlot && !diagramViewModel.IsAccessorySlot)
            {
                return new SystemHardwareSlotControl();
            }
            return new SystemHardwareGroupControl();
        }
    }
}
