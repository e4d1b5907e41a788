/*
 * Keeps a GridLength dependency property and an editable copy of its unit and value in step.
 * GridLengthData holds the two fields and raises PropertyChanged when either one really changes.
 * GridLengthEditor binds its layout to one instance of it. An edit in the UI goes through that
 * change event and becomes a new GridLength on the property. A value set on the property from
 * outside is copied back into the data object while the editor's handler is detached, so the two
 * sides don't echo each other.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.PropertyEditing;
using NationalInstruments.Shell;

#endregion

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Type used by GridLengthEditor to marshal up/down its state.
    /// </summary>
    public sealed class GridLengthData : INotifyPropertyChanged        
    {
        private GridUnitType _unitType;        
        private double _value;

        /// <summary>
        /// Initializes the GridLengthData with the values of a GridLength.
        /// </summary>
        /// <param name="source"></param>
        public void InitFromGridLength(GridLength source)
        {
            // Each setter raises its own notification, so a listener still attached here would
            // briefly see the new unit paired with the old value.
            GridUnitType = source.GridUnitType;
            Value = source.Value;
        }

        /// <summary>
        /// Gets/sets the GridUnitType.
        /// </summary>
        public GridUnitType GridUnitType
        {
            get
            {
                return _unitType;
            }
            set
            {
                // Only a real change raises PropertyChanged, so assigning the current unit again
                // writes nothing back to the editor.
                if (_unitType != value)
                {
                    _unitType = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("GridUnitType"));
                }
            }
        }

        /// <summary>
        /// Gets/sets the GridLengthEditor.Value.
        /// </summary>
        public double Value
        {
            get 
            {
                return _value;
            }
            set
            {
                // Doubles are compared with !=, so NaN never equals itself and assigning NaN
                // raises a notification every time.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Value"));
                }
            }
        }

        /// <summary>
        /// Implementation of INotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call can't cause a null reference.
            var propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, e);
            }
        }

        /// <summary>
        /// Creates a GridLength from the data.
        /// </summary>
        /// <returns></returns>
        public GridLength CreateGridLength()
        {
            return new GridLength(Value, GridUnitType);
        }
    }

    /// <summary>
    /// A read/write editor for GridLength, allowing editing of custom grid rows.
    /// </summary>    
    public partial class GridLengthEditor : UserControl
    {
        /// <summary>
        /// The GridLenth property
        /// </summary>
        public static readonly DependencyProperty GridLengthProperty = DependencyProperty.Register(
            "GridLength", 
            typeof(GridLength), 
            typeof(GridLengthEditor), 
            new PropertyMetadata(OnGridLengthChanged));

        private readonly GridLengthData _gridLengthData;
        /// <summary>
        /// Initializes a new instance of the <see cref="GridLengthEditor"/> class.
        /// </summary>
        public GridLengthEditor()
        {
            InitializeComponent();
            _gridLengthData = new GridLengthData();
            _gridLengthData.PropertyChanged += OnGridLengthDataPropertyChanged;

            // Only these three units are offered, and this order sets their order in the selector.
            _unitSelector.ItemsSource = new List<GridUnitType>(new[] { GridUnitType.Pixel, GridUnitType.Star, GridUnitType.Auto });
            // Bindings inside the layout resolve against the data object rather than against the
            // control itself.
            LayoutRoot.DataContext = _gridLengthData;
        }

        private void OnGridLengthDataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to either field rebuilds a whole GridLength from both fields. Setting the
            // property then runs OnGridLengthChanged, which re-syncs the data object with its
            // handler detached.
            this.GridLength = _gridLengthData.CreateGridLength();            
        }

        /// <summary>
        /// Gets/sets the GridLength.
        /// </summary>
        public GridLength GridLength
        {
            get
            {
                return (GridLength)GetValue(GridLengthProperty);
            }
            set
            {
                SetValue(GridLengthProperty, value);
            }
        }

        private static void OnGridLengthChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var gridLengthEditor = sender as GridLengthEditor;
            // The callback is static and shared, so it casts the sender to reach the instance that
            // changed.
            if (gridLengthEditor != null)
            {
                gridLengthEditor.OnGridLengthChanged();
            }
        }

        private void OnGridLengthChanged()
        {
            // The handler is detached so that re-initialising the fields doesn't push a
            // half-updated GridLength back into the property. It is attached again afterwards.
            _gridLengthData.PropertyChanged -= OnGridLengthDataPropertyChanged;
            _gridLengthData.InitFromGridLength(this.GridLength);            
            _gridLengthData.PropertyChanged += OnGridLengthDataPropertyChanged;
        }
    }    
}
