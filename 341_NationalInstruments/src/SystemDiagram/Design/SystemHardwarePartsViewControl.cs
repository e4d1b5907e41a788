using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Control that displays system hardware, including its parts (all other child elements from its diagram).
    /// </summary>
    internal sealed class SystemHardwarePartsViewControl : SystemHardwareControl
    {
        private Panel _childContentPanel;
        private INotifyCollectionChanged _nestedDiagrams;

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _childContentPanel = GetTemplateChild("PART_ChildContentPanel") as Panel;
            UpdateNestedDiagrams();
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Design.StructureViewModel"/> being displayed by the viewer.
        /// </summary>
        public new StructureViewModel ViewModel
        {
            get { return base.ViewModel as StructureViewModel; }
        }

        /// <summary>when overridden it returns new size.</summary>
        /// <param name="arrangeBounds">final size that parent computed.</param>
        /// <returns>return new Size.</returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            var size = base.ArrangeOverride(arrangeBounds);
            // Positions are reported after every arrange pass, so the view model sees layout
            // changes of nested diagrams.
            ViewModel.DiagramPositionsChanged();
            
            return size;
        }

        /// <summary>
        /// Performs actions necessary for a <see cref="IViewElementViewModel" /> instance to be rendered on the screen. This can be for a new or existing <see cref="IViewElementViewModel" />.
        /// </summary>
        /// <param name="viewModel">The <see cref="IViewElementViewModel" /> to which you want to bind to this <see cref="IViewElement" /> instance.</param>
        public override void BindToElement(IViewElementViewModel viewModel)
        {
            base.BindToElement(viewModel);

            UpdateNestedDiagrams();

            if (_nestedDiagrams != null)
            {
                _nestedDiagrams.CollectionChanged -= OnNestedDiagramsCollectionChanged;
                _nestedDiagrams = null;
            }

            if (ViewModel.NestedDiagrams is INotifyCollectionChanged notifyCollectionChanged)
            {
                // The handler of an earlier bind is removed above, so only one handler is attached.
                _nestedDiagrams = notifyCollectionChanged;
                notifyCollectionChanged.CollectionChanged += OnNestedDiagramsCollectionChanged;
            }
        }

        private void OnNestedDiagramsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            UpdateNestedDiagrams();
        }

        /// <summary>
        /// Called when a property needs to be updated in the view.
        /// </summary>
        /// <param name="e">Property changed event args.</param>
        protected override void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(e);

            if (e.PropertyName == nameof(ViewModel.NestedDiagrams))
            {
                UpdateNestedDiagrams();
            }
        }

        /// <summary>
        /// Syncs panel children with ViewModel.NestedDiagrams; both OnApplyTemplate and
        /// BindToElement call it, so it returns early until both the template panel and the view
        /// model exist.
        /// </summary>
        private void UpdateNestedDiagrams()
        {
            if ((ViewModel is null) || (_childContentPanel is null))
            {
                return;
            }

            List<SystemHardwareItemDiagramControl> originalChildControls = _childContentPanel.Children.OfType<SystemHardwareItemDiagramControl>().ToList();

            // Models are captured before removal, so a dropped or moved part's model still counts
            // as old and gets no new control here.
            HashSet<object> originalNestedDiagramModels = originalChildControls.Select(x => x.DiagramViewModel.Model).ToHashSet();

            RemoveUnusedChildControls(originalChildControls);
            CreateChildControlsForNewNestedDiagrams(originalNestedDiagramModels);
        }

        private void RemoveUnusedChildControls(IReadOnlyCollection<SystemHardwareItemDiagramControl> childControls)
        {
            foreach (var childControl in childControls)
            {
                // A control is removed when its diagram has no model or its diagram now belongs to
                // a different structure, as when a part moves elsewhere.
                if (childControl.DiagramViewModel.Model is null ||
                    childControl.DiagramViewModel.SystemHardwareDiagram.Structure != ViewModel.Structure)
                {
                    _childContentPanel.Children.Remove(childControl);
                }
            }
        }

        /// <summary>
        /// Only diagrams whose NestedDiagram model had no control before this update get a new
        /// control; existing controls are left in place.
        /// </summary>
        private void CreateChildControlsForNewNestedDiagrams(HashSet<object> oldNestedDiagramModels)
        {
            int indexToInsertChild = 0;
            // The index counts every SystemHardwareDiagramViewModel, not only new ones, so a new
            // control lands at its position in NestedDiagrams; for example, with two kept parts
            // and a new third, it is inserted at index 2.
            foreach (var nestedDiagram in ViewModel.NestedDiagrams.OfType<SystemHardwareDiagramViewModel>())
            {
                var nestedDiagramModel = nestedDiagram.Model as NestedDiagram;
                if (nestedDiagramModel != null && !oldNestedDiagramModels.Contains(nestedDiagramModel))
                {
                    var childControl = CreateChildControl(nestedDiagram);
                    childControl.BindToElement(nestedDiagram);
                    _childContentPanel.Children.Insert(indexToInsertChild, childControl);
                }

                indexToInsertChild++;
            }
        }

        private SystemHardwareItemDiagramControl CreateChildControl(SystemHardwareDiagramViewModel diagramViewModel)
        {
            // Plain slots get a slot control; accessory slots and non-slots get a group control.
            return diagramViewModel.IsSlot && !diagramViewModel.IsAccessorySlot
                ? new SystemHardwareSlotControl()
                : (SystemHardwareItemDiagramControl)new SystemHardwareGroupControl();
        }
    }
}
