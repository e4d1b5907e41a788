/*
 * A small user control that edits a GridLength through a GridLengthData object used as the data
 * context of its layout root. An edit in the bound controls changes the data object, which pushes
 * a rebuilt GridLength into the GridLength dependency property. Setting that property from outside
 * copies it back into the data object. The two directions are kept from feeding each other by
 * detaching the data object's change handler while it is reloaded.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    [ExcludeFromCodeCoverage]
    public partial class GridLengthEditor : UserControl
    {
        private readonly GridLengthData _gridLengthData;

        public static readonly DependencyProperty GridLengthProperty =
            DependencyProperty.Register("GridLength", typeof (GridLength), typeof (GridLengthEditor),
            new PropertyMetadata(
                delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
                {
                    GridLengthEditor thisGridLength = sender as GridLengthEditor;
                    if (thisGridLength != null)
                    {
                        thisGridLength.OnGridLengthChanged();
                    }
                }));

        public GridLengthEditor()
        {
            InitializeComponent();
            _gridLengthData = new GridLengthData();
            _gridLengthData.PropertyChanged += OnGridLengthDataPropertyChanged;

            // Offers all three GridUnitType values, pixel first, as the choices of the unit
            // selector.
            _unitSelector.ItemsSource = new List<GridUnitType>
                                            {
                                                GridUnitType.Pixel,
                                                GridUnitType.Star,
                                                GridUnitType.Auto
                                            };

            LayoutRoot.DataContext = _gridLengthData;
        }

        private void OnGridLengthDataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each change of unit or value writes a new GridLength, which in turn triggers
            // OnGridLengthChanged. That reload runs with this handler detached.
            GridLength = _gridLengthData.CreateGridLength();
        }

        public GridLength GridLength
        {
            get { return (GridLength)GetValue(GridLengthProperty); }
            set { SetValue(GridLengthProperty, value); }
        }

        /// <summary>
        /// Detaching first matters because InitFromGridLength sets the unit and the value
        /// separately. If the handler stayed attached, the first assignment would write back a
        /// GridLength with the new unit and the old value before the value was copied.
        /// </summary>
        private void OnGridLengthChanged()
        {
            _gridLengthData.PropertyChanged -= OnGridLengthDataPropertyChanged;
            _gridLengthData.InitFromGridLength(GridLength);
            _gridLengthData.PropertyChanged += OnGridLengthDataPropertyChanged;
        }
    }
}
