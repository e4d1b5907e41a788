using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.DataSources;
using NationalInstruments.ShellControls.DataSources.Design;
using NationalInstruments.Controls.Graphs.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// A collection of axis view models. 
    /// </summary>
    public class AxisViewModelCollection : XamlElementViewModelCollection
    {
        /// <summary>
        /// Scale Kind property identifier 
        /// </summary>
        private static PropertyIdentifier _scaleKindPropIdentifier = new PropertyIdentifier("ScaleKind");
        
        /// <summary>
        /// Major Props Identifier. UI DoubleAxes scales are usually RangeLabeledDivisions.
        /// </summary>
        private static PropertyIdentifier _majDivisionPropIdentifier = new PropertyIdentifier("MajorDivisions");
        /// <summary>
        /// Major Grid Lines identifier.
        /// </summary>
        private static PropertyIdentifier _majGridLinesPropIdentifier = new PropertyIdentifier("MajorGridLines");
        /// <summary>
        /// Orientation property identifier.
        /// </summary>
        private static PropertyIdentifier _orientation = new PropertyIdentifier("Orientation");
        /// <summary>
        /// Location property identifier.
        /// </summary>
        private static PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier("Location");
        /// <summary>
        /// Label property identifier.
        /// </summary>
        private static PropertyIdentifier _labelPropIdentifier = new PropertyIdentifier("Label");

        /// <summary>
        /// List of axis that are active in the UI.
        /// </summary>
        private List<AxisViewModel> _activeViews = new List<AxisViewModel>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">Owner of this collection</param>
        /// <param name="model">Source model of this collection</param>
        public AxisViewModelCollection(GraphAxesViewModel owner, ListModelElement model) : base(owner)
        {
            // Assigning Source subscribes to the list and builds a view model for each axis
            // already in it.
            Source = model;
        }            

        /// <summary>
        /// Called by base class to create a view model from a model element.
        /// </summary>
        /// <param name="element">The model element.</param>
        /// <returns>The view model for the element.</returns>
        protected override XamlElementViewModel CreateViewModel(XamlElement element)
        {
            // Every view model created here stays in the active list until OnViewModelRemoved
            // drops it.
            AxisViewModel axisViewModel = new AxisViewModel(this, element);
            _activeViews.Add(axisViewModel);
            return axisViewModel;
        }

        /// <summary>
        /// Builds a proxy graph axis.
        /// 
        /// </summary>
        /// <param name="item">Original axis</param>
        /// <returns>Proxy DoubleAxis</returns>
        protected override XamlElement BuildModelForItem(object item)
        {
            // The item must be a DoubleAxis. Any other type throws InvalidCastException here.
            DoubleAxis originalAxis = (DoubleAxis)item;

            // Create the element
            XamlElementFactory factory = Source.Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            // The new axis gets its own fresh division and grid line elements rather than sharing
            // the original axis's.
            XamlElement elementAxis = factory.FromType(typeof(DoubleAxis));

            // Create major divisions for UI axis.
            XamlElement elementMajorDivisions = factory.FromType(typeof(RangeLabeledDivisions));
            elementAxis.SetValueProperty(_majDivisionPropIdentifier, elementMajorDivisions);

            // Create major gridlines for UI axis.
            XamlElement elementMajorGridLines = factory.FromType(typeof(GridLines));
            elementAxis.SetValueProperty(_majGridLinesPropIdentifier, elementMajorGridLines);

            // Set properties on the proxy axis.
            elementAxis.SetValueProperty(_orientation, originalAxis.Orientation);
            elementAxis.SetValueProperty(_locationPropIdentifier, originalAxis.Location);
            elementAxis.SetValueProperty(_labelPropIdentifier, originalAxis.Label);
            elementAxis.SetValueProperty(_scaleKindPropIdentifier, originalAxis.ScaleKind);

            return elementAxis;
        }

        /// <summary>
        /// Called when a view model is removed from the collection. override to process after base class.
        /// </summary>
        /// <param name="model">The removed view model.</param>
        protected override void OnViewModelRemoved(XamlElementViewModel model)
        {
            base.OnViewModelRemoved(model);
            // The cast holds because CreateViewModel only produces AxisViewModel instances.
            _activeViews.Remove((AxisViewModel)model);
        }
    }
}
