/*
 * Holds a GridLength as two separately bindable properties that raise change notifications. This
 * is needed because a GridLength struct cannot have its parts set one at a time. GridLengthEditor
 * binds its controls to these properties and rebuilds a GridLength through CreateGridLength
 * whenever either part changes.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    /// <summary>
    /// This is a class to allow us to maintain a data binding.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class GridLengthData : INotifyPropertyChanged
    {
        private GridUnitType _unitType;
        private double _value;

        /// <summary>
        /// The unit is set before the value, and each raises PropertyChanged only if it differs. A
        /// listener can therefore see two events, and between them a GridLength that pairs the new
        /// unit with the old value.
        /// </summary>
        public void InitFromGridLength(GridLength source)
        {
            GridUnitType = source.GridUnitType;
            Value = source.Value;
        }

        public GridUnitType GridUnitType
        {
            get { return _unitType; }
            set
            {
                if (_unitType != value)
                {
                    _unitType = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("GridUnitType"));
                }
            }
        }

        public double Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Value"));
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        #endregion

        /// <summary>
        /// Builds a fresh struct from the current two parts. GridLength's constructor throws for a
        /// negative, NaN or infinite value.
        /// </summary>
        public GridLength CreateGridLength()
        {
            return new GridLength(Value, GridUnitType);
        }
    }
}
