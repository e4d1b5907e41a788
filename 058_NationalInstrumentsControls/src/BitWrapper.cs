namespace NationalInstruments.Controls
{
    using System;
    using System.ComponentModel;
    using NationalInstruments.Controls.Internal;
    using SWC = System.Windows.Controls;

    /// <summary>
    /// A wrapper class that handles the NotifyProperty work for binding a boolean property.
    /// </summary>
    public sealed class BitWrapper : INotifyPropertyChanged
    {
        private bool _bitValue;

        private string _positionLabel;

        private bool _readOnly;

        private System.Windows.Thickness _margin;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot leave a null delegate to invoke.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the state of the property that this bit is bound to.
        /// </summary>
        public bool BitValue
        {
            get { return this._bitValue; }

            set
            {
                // The event is raised only on a real change, so a two-way binding writing back the
                // same value does not start another round of notifications.
                if (this._bitValue != value)
                {
                    this._bitValue = value;
                    this.OnPropertyChanged("BitValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the label for the position of the bit in a binary number.
        /// </summary>
        public string PositionLabel
        {
            get { return this._positionLabel; }

            set
            {
                // Ordinal comparison means labels that differ only in case still count as a
                // change. Two nulls compare equal and raise nothing.
                if (string.Compare(this._positionLabel, value, StringComparison.Ordinal) != 0)
                {
                    this._positionLabel = value;
                    this.OnPropertyChanged("PositionLabel");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not this bit is read-only.
        /// </summary>
        public bool ReadOnly
        {
            get { return this._readOnly; }

            set
            {
                if (this._readOnly != value)
                {
                    this._readOnly = value;
                    this.OnPropertyChanged("ReadOnly");
                }
            }
        }

        /// <summary> 
        /// Gets or sets the <see cref="SWC.Thumb"/>'s outer margin in layout 
        /// pass. Negatives values are allowed. For the Margin dependency property, we cannot set the Animatable property because
        /// the XML parser for the Style uses TypeConvertor on the DependecyProperty Margin which fails
        /// </summary>
        public System.Windows.Thickness Margin
        {
            get { return this._margin; }

            set
            {
                // Thickness compares by value across all four sides, so assigning an equal margin
                // raises no event.
                if (this._margin != value)
                {
                    this._margin = value;
                    this.OnPropertyChanged("Margin");
                }
            }
        }
    }
}
