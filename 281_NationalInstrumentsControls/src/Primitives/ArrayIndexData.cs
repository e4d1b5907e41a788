using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Controls;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// This class is used to store the data associated with an index.
    /// </summary>
    /// <seealso cref="ArrayElementIndex"/>
    public sealed class ArrayIndexData : INotifyPropertyChanged
    {
        private readonly Control _privateBackingFieldForProperty_Parent;
        private int _privateBackingFieldForProperty_Index;
        private PropertyChangedEventHandler _privateBackingFieldForEvent_PropertyChanged;

        /// <summary>
        /// The <see cref="ArrayIndexData.Index"/> property name.
        /// </summary>
        public const string IndexPropertyName = "Index";

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayIndexData"/> class.
        /// </summary>
        /// <param name="parent">Stored in <see cref="ArrayIndexData.Parent"/>.</param>
        public ArrayIndexData(Control parent)
        {
            // Parent is taken as given and may be null; it is never changed afterwards.
            _privateBackingFieldForProperty_Parent = parent;
        }

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="System.Windows.Controls.Control"/> to which this instance is bound.
        /// </summary>
        public Control Parent
        {
            get
            {
                return _privateBackingFieldForProperty_Parent;
            }
        }

        /// <summary>
        /// Gets or sets the 0-based index for which this instance contains information.
        /// </summary>
        public int Index
        {
            get
            {
                return _privateBackingFieldForProperty_Index;
            }

            set
            {
                // Negative indexes throw before the field is touched, so Index is never below
                // zero.
                value.GuardParam("value").Satisfies(value >= 0, "Value must be greater than or equal to zero.");

                // Only a real change raises PropertyChanged, so writing the current index again
                // notifies nobody.
                if (!object.Equals(_privateBackingFieldForProperty_Index, value))
                {
                    _privateBackingFieldForProperty_Index = value;
                    OnPropertyChanged(IndexPropertyName);
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _privateBackingFieldForEvent_PropertyChanged += value;
            }

            remove
            {
                _privateBackingFieldForEvent_PropertyChanged -= value;
            }
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            e.GuardParam("e").NotNull();

            // The delegate is read atomically once into a local so a handler removed on another
            // thread cannot null it mid-call.
            PropertyChangedEventHandler handler = Interlocked.CompareExchange(ref _privateBackingFieldForEvent_PropertyChanged, null, null);
            if (!object.ReferenceEquals(handler, null))
            {
                handler(this, e);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the PropertyChanged event.")]
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(e);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this <see cref="ArrayIndexData"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this <see cref="ArrayIndexData"/>.</returns>
        /// <remarks>
        /// The format returned is "<see cref="ArrayIndexData"/> : Index=<see cref="ArrayIndexData.Index"/>"
        /// </remarks>
        public override string ToString()
        {
            // Produces text such as "ArrayIndexData: Index=3", formatted with the current culture.
            return "{0}: {1}={2}".FormatWithCurrentCulture(GetType().Name, IndexPropertyName, Index);
        }
        #endregion
    }
}
