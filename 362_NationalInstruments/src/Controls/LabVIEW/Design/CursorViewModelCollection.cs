/*
 * Holds the CursorViewModels for a graph's cursors, backed by a ListModelElement that is set as
 * Source. The base class calls CreateViewModel to wrap existing model elements and
 * BuildModelForItem to turn a Cursor object into a new model element. Each view model it creates
 * is recorded in _activeViews until OnViewModelRemoved drops it.
 */
using System.Collections.Generic;

using NationalInstruments.Controls.Graphs;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Expressions;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    // A collection of CursorViewModels
    public class CursorViewModelCollection : XamlElementViewModelCollection
    {
        public CursorViewModelCollection(GraphCursorsViewModel owner, ListModelElement model) : base(owner)
        {
            Source = model;
        }

        protected override XamlElementViewModel CreateViewModel(XamlElement element)
        {
            // The collection passes itself in, so the new view model can reach both this
            // collection and its GraphCursorsViewModel owner.
            CursorViewModel view = new CursorViewModel(this, element);
            _activeViews.Add(view);
            return view;
        }
        
        /// <summary>
        /// item must be a Cursor, or the cast throws. The factory comes from the composition
        /// container of Source's host, so Source must be a XamlElement with a host. Ten cursor
        /// properties are copied onto the new element; any other property keeps the value the
        /// factory gave it.
        /// </summary>
        protected override XamlElement BuildModelForItem(object item)
        {
            Cursor cursor = (Cursor)item;

            XamlElementFactory factory = ((XamlElement)Source).Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            XamlElement element = factory.FromType(typeof(Cursor));

            element.SetValueProperty(_snapToDataPropIdentifier, cursor.SnapToData);
            element.SetValueProperty(_allowablePlotsPropIdentifier, cursor.AllowablePlots);
            element.SetValueProperty(_labelPropIdentifier, cursor.Label);
            element.SetValueProperty(_targetSizePropIdentifier, cursor.TargetSize);
            element.SetValueProperty(_targetBrushPropIdentifier, cursor.TargetBrush);
            element.SetValueProperty(_targetShapePropIdentifier, cursor.TargetShape);
            element.SetValueProperty(_crosshairBrushPropIdentifier, cursor.CrosshairBrush);
            element.SetValueProperty(_crosshairThicknessPropIdentifier, cursor.CrosshairThickness);
            element.SetValueProperty(_horizontalCrosshairLengthPropIdentifier, cursor.HorizontalCrosshairLength);
            element.SetValueProperty(_verticalCrosshairLengthPropIdentifier, cursor.VerticalCrosshairLength);

            return element;
        }

        protected override void OnViewModelRemoved(XamlElementViewModel model)
        {
            base.OnViewModelRemoved(model);
            // The cast throws for a view model that is not a CursorViewModel. One that is not in
            // the list is left alone, because List.Remove just returns false.
            _activeViews.Remove((CursorViewModel)model);
        }

        /// <summary>
        /// These repeat the property names used by CursorViewModel. They must match the Cursor
        /// element's properties for the copied values to be stored under them.
        /// </summary>
        private static PropertyIdentifier _targetSizePropIdentifier = new PropertyIdentifier("TargetSize");
        private static PropertyIdentifier _snapToDataPropIdentifier = new PropertyIdentifier("SnapToData");
        private static PropertyIdentifier _horizontalCrosshairLengthPropIdentifier = new PropertyIdentifier("HorizontalCrosshairLength");
        private static PropertyIdentifier _verticalCrosshairLengthPropIdentifier = new PropertyIdentifier("VerticalCrosshairLength");
        private static PropertyIdentifier _labelPropIdentifier = new PropertyIdentifier("Label");
        private static PropertyIdentifier _targetBrushPropIdentifier = new PropertyIdentifier("TargetBrush");
        private static PropertyIdentifier _targetShapePropIdentifier = new PropertyIdentifier("TargetShape");
        private static PropertyIdentifier _crosshairBrushPropIdentifier = new PropertyIdentifier("CrosshairBrush");
        private static PropertyIdentifier _crosshairThicknessPropIdentifier = new PropertyIdentifier("CrosshairThickness");
        private static PropertyIdentifier _allowablePlotsPropIdentifier = new PropertyIdentifier("AllowablePlots");
        private List<CursorViewModel> _activeViews = new List<CursorViewModel>();
    }
}
