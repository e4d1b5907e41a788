using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.DataSources;
using NationalInstruments.ShellControls.DataSources.Design;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// A collection of color scale marker view models.
    /// </summary>
    public class ColorScaleMarkersViewModelCollection : XamlElementViewModelCollection
    {
        private static PropertyIdentifier _valuePropIdentifier = new PropertyIdentifier("Value");
        private static PropertyIdentifier _colorPropIdentifier = new PropertyIdentifier("Color");

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner of this collection</param>
        /// <param name="model">Source model of this collection</param>
        public ColorScaleMarkersViewModelCollection(IntensityGraphColorScaleViewModel owner, ListModelElement model)
            : base(owner)
        {
            Source = model;
        }

        /// <summary>
        /// Called by base class to create a view model from an element.
        /// </summary>
        /// <param name="element">The design element.</param>
        /// <returns>The view model for the element.</returns>
        protected override XamlElementViewModel CreateViewModel(XamlElement element)
        {
            // Each marker view model also receives the source list.
            ColorScaleMarkerViewModel viewModel = new ColorScaleMarkerViewModel(this, element, Source);
            return viewModel;            
        }

        /// <summary>
        /// Builds a single model element for a color scale marker.
        /// </summary>
        /// <param name="item">The original color scale marker.</param>
        /// <returns>The model element which can be used to create a view model</returns>
        protected override XamlElement BuildModelForItem(object item)
        {
            NationalInstruments.Controls.Data.ColorScaleMarker originalPlot = (NationalInstruments.Controls.Data.ColorScaleMarker)item;
            XamlElementFactory factory = Source.Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            XamlElement element = factory.FromType(typeof(NationalInstruments.Controls.Data.ColorScaleMarker));

            // Only Value and Color are copied onto the new marker element.
            element.SetValueProperty(_valuePropIdentifier, originalPlot.Value);
            element.SetValueProperty(_colorPropIdentifier, originalPlot.Color);

            return element;
        }

        /// <summary>
        /// This method is used when the color scale ordering is changed by the user, we need to reorder the
        /// Markers collection in the Model and also the view models. 
        /// </summary>
        public void OrderMarkers()
        {
            // Detaching stops the Source.Clear and Source.Add calls below from triggering a Reset
            // that would replace the existing view models with new ones.
            WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.RemoveListener(Source, this);
            // ToList takes the sorted snapshot now, because a deferred query would read
            // ElementViews after it is cleared and yield nothing. OrderBy is stable, so markers
            // with equal values keep their relative order.
            List<XamlElementViewModel> elements = this.OrderBy(p => ((ColorScaleMarkerViewModel)p).Value).ToList();
            // The list is cleared directly, so OnViewModelRemoved is not called and the same view
            // model instances are put back.
            ElementViews.Clear();

            // Clearing and refilling the source in one transaction makes the reorder a single undo
            // step. Each view model's own element is re-added, so both lists end in the same
            // order.
            using (IActiveTransaction tx = Source.TransactionManager.BeginTransaction("Changing color scale marker order", TransactionPurpose.User))
            {
                Source.Clear();
                foreach (XamlElementViewModel element in elements)
                {
                    ElementViews.Add(element);
                    Source.Add(element.Model);
                }
                tx.Commit();
            }


            WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.AddListener(Source, this);
            // Bound lists get a single Reset notification, raised after the listener is
            // reattached.
            RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Called when a view model is removed from the collection. override to process after base class.
        /// </summary>
        /// <param name="model">The removed view model.</param>
        protected override void OnViewModelRemoved(XamlElementViewModel model)
        {  
            base.OnViewModelRemoved(model);

        }
    }
}
