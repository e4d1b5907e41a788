/*
 * Wraps one row-definition model element for the grid property editor, exposing its height,
 * minimum, maximum and a cached actual height. The Height, MinHeight and MaxHeight setters never
 * write the model directly. Each one removes this view model from its owning collection and
 * inserts a freshly built RowDefinition at the same index inside one transaction, then reselects
 * that index. Model change notifications come in through the weak event listener and are raised
 * again under this view model's property names. The actual height is read at construction and
 * refreshed only when InvalidateActualHeight is called.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    using Controls = System.Windows.Controls;

    public class RowDefinitionViewModel : XamlElementViewModel, IWeakEventListener
    {
        private static readonly PropertyIdentifier _heightIdentifier = new PropertyIdentifier("Height");
        private static readonly PropertyIdentifier _minHeightIdentifier = new PropertyIdentifier("MinHeight");
        private static readonly PropertyIdentifier _maxHeightIdentifier = new PropertyIdentifier("MaxHeight");
        private static readonly PropertyIdentifier _actualHeightIdentifier = new PropertyIdentifier("ActualHeight");
        /// <summary>
        /// Snapshot of the model's ActualHeight; it goes stale until InvalidateActualHeight runs,
        /// so callers refresh it before doing arithmetic with it.
        /// </summary>
        private double _actualHeight;
        private RowDefintionViewModelCollection _owningCollection;

        public RowDefinitionViewModel(RowDefintionViewModelCollection owner, XamlElement element)
            : base(element)
        {
            _owningCollection = owner;
            // Rejects any element whose reflected type is not
            // System.Windows.Controls.RowDefinition, reporting the element argument.
            Verifier.Verify(element, element.ReflectedType == typeof(Controls.RowDefinition), ExceptionGenerator.Argument, "element");
            // Model is already available here because the base constructor received the element.
            ComputeActualHeight();
        }

        private RowDefintionViewModelCollection OwningCollection
        {
            get {
                return _owningCollection;
            }
        }

        protected override void RegisterForModelChanges()
        {
            base.RegisterForModelChanges();
            // An empty property name asks PropertyChangedEventManager for every property;
            // ReceiveWeakEvent then picks the names it cares about.
            PropertyChangedEventManager.AddListener(Model, this, String.Empty); // register for all properties for ActualHeight change notification
        }

        public GridLength Height
        {
            get { return (GridLength)Model.GetValueProperty(_heightIdentifier); }
            set
            {
                // Equal values return early, so no transaction is opened and the row is not
                // rebuilt.
                if (Height != value)
                {
                    var collection = OwningCollection;
                    // The index is taken before Remove, so the replacement goes back into the same
                    // slot.
                    int index = OwningCollection.IndexOf(this);
                    // Remove and Insert run in one transaction so the edit commits as a single
                    // change.
                    using (var trans = Model.TransactionManager.BeginTransaction("editing grid length"))
                    {
                        collection.Remove(this);
                        // The replacement copies the current MinHeight and MaxHeight, so only
                        // Height changes.
                        var newRow = new Controls.RowDefinition();
                        newRow.MinHeight = MinHeight;
                        newRow.MaxHeight = MaxHeight;
                        newRow.Height = value;
                        collection.Insert(index, newRow);

                        trans.Commit();
                    }
                    // This view model has left the collection, so the selection moves to its
                    // replacement by position, after the commit.
                    collection.Owner.SelectedIndex = index;
                }
            }
        }

        public GridUnitType HeightUnit
        {
            get
            {
                return Height.GridUnitType;
            }
            set
            {
                if (HeightUnit != value)
                {
                    // Keeps the number and swaps the unit, e.g. 2* becomes 2 pixels; the Height
                    // setter then rebuilds the row.
                    var newValue = new GridLength(HeightValue, value);
                    Height = newValue;
                }
            }
        }

        public double HeightValue
        {
            get
            {
                return Height.Value;
            }
            set
            {
                if (HeightValue != value)
                {
                    // Keeps the unit and swaps the number, e.g. 100 pixels set to 50 becomes 50
                    // pixels.
                    var newValue = new GridLength(value, HeightUnit);
                    Height = newValue;
                }
            }
        }

        public double MinHeight
        {
            get
            {
                return (double)Model.GetValueProperty(_minHeightIdentifier);
            }
            set
            {
                if (MinHeight != value)
                {
                    var collection = OwningCollection;
                    int index = OwningCollection.IndexOf(this);
                    using (var trans = Model.TransactionManager.BeginTransaction("editing min length"))
                    {
                        collection.Remove(this);
                        var newRow = new Controls.RowDefinition();
                        // Only the minimum takes the new value; Height and MaxHeight are copied
                        // from the current model.
                        newRow.MinHeight = value;
                        newRow.MaxHeight = MaxHeight;
                        newRow.Height = Height;
                        collection.Insert(index, newRow);
                        trans.Commit();
                    }
                    collection.Owner.SelectedIndex = index;
                }
            }
        }

        public double MaxHeight
        {
            get
            {
                return (double)Model.GetValueProperty(_maxHeightIdentifier);
            }
            set
            {
                if (MaxHeight != value)
                {
                    var collection = OwningCollection;
                    int index = OwningCollection.IndexOf(this);
                    using (var trans = Model.TransactionManager.BeginTransaction("editing max length"))
                    {
                        collection.Remove(this);
                        var newRow = new Controls.RowDefinition();
                        newRow.MinHeight = MinHeight;
                        // Only the maximum takes the new value; Height and MinHeight are copied
                        // from the current model.
                        newRow.MaxHeight = value;
                        newRow.Height = Height;
                        collection.Insert(index, newRow);
                        trans.Commit();
                    }
                    collection.Owner.SelectedIndex = index;
                }
            }
        }

        public double ActualHeight
        {
            get
            {
                return _actualHeight;
            }
        }

        private void ComputeActualHeight()
        {
            _actualHeight = (double)Model.GetValueProperty(_actualHeightIdentifier);
            if (double.IsPositiveInfinity(_actualHeight))
                _actualHeight = 0; // We don't want infinite heights
        }

        /// <summary>
        /// The merge and split code in the property view model calls this, directly or through the
        /// collection, before reading ActualHeight.
        /// </summary>
        public void InvalidateActualHeight()
        {
            ComputeActualHeight();
            RaisePropertyChanged("ActualHeight");
        }

        /// <summary>
        /// Any PropertyChangedEventManager event counts as handled, even for property names that
        /// are ignored; events from other managers return false.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var args = (PropertyChangedEventArgs)e;
                switch (args.PropertyName)
                {
                    // HeightValue and HeightUnit are derived from Height, so one Height change
                    // raises all three.
                    case "Height":
                        RaisePropertyChanged("Height");
                        RaisePropertyChanged("HeightValue");
                        RaisePropertyChanged("HeightUnit"); 
                        break;
                    case "MaxHeight":
                    case "MinHeight":
                        RaisePropertyChanged(args.PropertyName);
                        break;
                }
                return true; // Listener handled event.
            }
            return false;
        }
    }
}
