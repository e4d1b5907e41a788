using System;
using System.ComponentModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Data Grid Width Data Model
    /// </summary>
    public class DataGridWidthDataBaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set directly by the constructor, so creating a row raises no change and writes nothing
        /// back to the model.
        /// </summary>
        private double _value;

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the handler first keeps an unsubscribe between the check and the call from
            // leaving it null.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridWidthDataBaseModel"/> class.
        /// </summary>
        public DataGridWidthDataBaseModel(int index, string header, double value)
        {
            // Index is the column's model Index, the key used to find the column in both the model
            // and the view. Header is for display only.
            Index = index;
            Header = header;
            _value = value;
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        public int Index { get; private set; }
        /// <summary>
        /// Gets the header.
        /// </summary>
        public string Header { get; private set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Raises on every assignment, including an equal value. The owning editor model
                // turns each Value notification into a model transaction.
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
    }

    /// <summary>
    /// Data Grid Distributed Width Data Model
    /// </summary>
    public class DataGridDistributedWidthDataModel : DataGridWidthDataBaseModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridDistributedWidthDataModel" /> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="header">The header.</param>
        /// <param name="value">The value.</param>
        /// <param name="percentage">The Percentage.</param>
        public DataGridDistributedWidthDataModel(int index, string header, double value, string percentage)
            : base(index, header, value)
        {
            // Fixed at construction and never raised as changed. It updates only when the rows are
            // rebuilt.
            Percentage = percentage;
        }

        /// <summary>
        /// Gets the Percentage.
        /// </summary>
        public string Percentage { get; private set; }
    }

    /// <summary>
    /// Data Grid FitOneColumn Width Data Model
    /// </summary>
    public class DataGridFitOneColumnWidthDataModel : DataGridWidthDataBaseModel
    {
        private bool _isFit;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridFitOneColumnWidthDataModel" /> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="header">The header.</param>
        /// <param name="value">The value.</param>
        /// <param name="isFit">IsFit.</param>
        public DataGridFitOneColumnWidthDataModel(int index, string header, double value, bool isFit)
            : base(index, header, value)
        {
            _isFit = isFit;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is fit.
        /// </summary>
        public bool IsFit
        {
            get{return _isFit;}
            set
            {
                // Raises on every assignment. The editor model acts only when the new value is
                // true.
                _isFit = value;
                RaisePropertyChanged("IsFit");
            }
        }
    }

    /// <summary>
    /// Data Grid Fixed Size Widths Data Model
    /// </summary>
    public class DataGridFixedSizeColumnWidthDataModel : DataGridWidthDataBaseModel
    {
        private bool _isAuto;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridFixedSizeColumnWidthDataModel" /> class.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="header">The header.</param>
        /// <param name="value">The value.</param>
        /// <param name="isAuto">IsAuto.</param>
        public DataGridFixedSizeColumnWidthDataModel(int index, string header, double value, bool isAuto)
            : base(index, header, value)
        {
            _isAuto = isAuto;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is auto sized.
        /// </summary>
        public bool IsAuto
        {
            get { return _isAuto; }
            set
            {
                // The editor model's handler for these rows listens only for Value. Auto toggling
                // goes through HandleAutoSize.
                _isAuto = value;
                RaisePropertyChanged("IsAuto");
            }
        }
    }
}
