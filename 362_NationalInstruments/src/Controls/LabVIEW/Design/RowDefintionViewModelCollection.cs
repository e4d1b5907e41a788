/*
 * Collection of view models for a grid's row-definition list. It builds a RowDefinitionViewModel
 * for each row element and turns plain RowDefinition objects inserted by the editor into model
 * elements. Those elements carry only height, minimum and maximum. It keeps its own list of live
 * row view models, added on creation and dropped on removal. InvalidateActualHeights uses that
 * list to refresh every row's cached actual height before the property view model splits or merges
 * rows.
 */
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    using Controls = System.Windows.Controls;

    public class RowDefintionViewModelCollection : XamlElementViewModelCollection
    {
        private static readonly PropertyIdentifier _heightIdentifier = new PropertyIdentifier("Height");
        private static readonly PropertyIdentifier _minHeightIdentifier = new PropertyIdentifier("MinHeight");
        private static readonly PropertyIdentifier _maxHeightIdentifier = new PropertyIdentifier("MaxHeight");
        /// <summary>
        /// Holds only view models this collection created and has not yet removed, which keeps
        /// InvalidateActualHeights from touching rows that are gone.
        /// </summary>
        private readonly List<RowDefinitionViewModel> _activeViews = new List<RowDefinitionViewModel>();

        public RowDefintionViewModelCollection(CollectionPropertyViewModel owner, ListModelElement model)
            : base(owner)
        {
            // Assigning Source links the collection to the model's row list.
            Source = model;
        }

        protected override XamlElementViewModel CreateViewModel(XamlElement element)
        {
            RowDefinitionViewModel vm = new RowDefinitionViewModel(this, element);
            _activeViews.Add(vm);
            return vm;
        }

        public void InvalidateActualHeights()
        {
            // Each row rereads ActualHeight from its model and raises a change notification for
            // it.
            foreach (RowDefinitionViewModel row in _activeViews)
            {
                row.InvalidateActualHeight();
            }
        }

        protected override NationalInstruments.SourceModel.Modeling.Proxy.XamlElement BuildModelForItem(object item)
        {
            // Items must be RowDefinition objects; anything else fails this cast.
            var rowDef = (Controls.RowDefinition)item;
            // The element factory comes from the composition container of the source element's
            // host.
            var elementFactory = ((ExportProvider)((XamlElement)Source).Host.CompositionContainer).GetExportedValue<XamlElementFactory>();
            XamlElement element = elementFactory.FromType(typeof(Controls.RowDefinition));

            // Only Height, MinHeight and MaxHeight are transferred to the new model element.
            element.SetValueProperty(_heightIdentifier, rowDef.Height);
            element.SetValueProperty(_minHeightIdentifier, rowDef.MinHeight);
            element.SetValueProperty(_maxHeightIdentifier, rowDef.MaxHeight);

            return element;
        }

        protected override void OnViewModelRemoved(XamlElementViewModel model)
        {
            base.OnViewModelRemoved(model);
            // Keeps the live list in step with removals from the base collection.
            _activeViews.Remove((RowDefinitionViewModel)model);
        }
    }
}
