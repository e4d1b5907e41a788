using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Stores, and provides setters/getters for an element in an array.
    /// We do not store the value in an array itself so that multidimensional arrays can be supported.
    /// </summary>
    public sealed class ArrayElementDataWrapper : INotifyPropertyChanged
    {
        /// <summary>
        /// The <see cref="ArrayElementDataWrapper.Value"/> property name.
        /// </summary>
        public const string ValuePropertyName = "Value";

        /// <summary>
        /// The <see cref="ArrayElementDataWrapper.IsAllocated"/> property name.
        /// </summary>
        public const string IsAllocatedPropertyName = "IsAllocated";

        private readonly ArrayElementIndex _privateBackingFieldForProperty_Index;
        private object _privateBackingFieldForProperty_Value;
        private bool _privateBackingFieldForProperty_IsAllocated;
        private PropertyChangedEventHandler _privateBackingFieldForEvent_PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayElementDataWrapper"/> class.
        /// </summary>
        /// <param name="index">Stored in the <see cref="Index"/> property.</param>
        /// <exception cref="ArgumentNullException"><paramref name="index"/> is a null reference (Nothing in Visual Basic).</exception>
        public ArrayElementDataWrapper(ArrayElementIndex index)
        {
            // A null index throws ArgumentNullException before anything is stored, so Index is
            // never null.
            index.GuardParam("index").NotNull();
            _privateBackingFieldForProperty_Index = index;
        }

        #region Public Properties

        /// <summary>
        /// Gets the array index.
        /// </summary>        
        public ArrayElementIndex Index
        {
            get
            {
                return _privateBackingFieldForProperty_Index;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>        
        public object Value
        {
            get
            {
                return _privateBackingFieldForProperty_Value;
            }

            set
            {
                // Uses object.Equals so boxed values equal in value do not raise a change, and
                // setting the same value twice raises PropertyChanged once.
                if (!object.Equals(_privateBackingFieldForProperty_Value, value))
                {
                    _privateBackingFieldForProperty_Value = value;

                    OnPropertyChanged(ValuePropertyName);
                }
            }
        }

        /// <summary>
        /// Indicates whether this element should be displayed in the <see cref="ArrayView"/>.
        /// </summary>
        public bool IsAllocated
        {
            get
            {
                return _privateBackingFieldForProperty_IsAllocated;
            }

            set
            {
                // Notifies only on a real change, so bindings are not refreshed for repeated
                // writes of the same flag.
                if (!object.Equals(_privateBackingFieldForProperty_IsAllocated, value))
                {
                    _privateBackingFieldForProperty_IsAllocated = value;

                    OnPropertyChanged(IsAllocatedPropertyName);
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

            // CompareExchange with null, null is an atomic read of the delegate field, so the
            // handler list cannot change between the null check and the call.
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
        /// Constructs a new instance of the <see cref="ArrayElementDataWrapper"/> class.
        /// </summary>
        /// <param name="index">Stored in the <see cref="Index"/> property.</param>
        /// <param name="value">Stored in the <see cref="Value"/> property.</param>
        /// <param name="isAllocated">Stored in the <see cref="IsAllocated"/>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="index"/> is a null reference (Nothing in Visual Basic).</exception>
        public ArrayElementDataWrapper(ArrayElementIndex index, object value, bool isAllocated) 
            : this(index)
        {
            // Set through the properties, not the fields, so PropertyChanged fires, though no
            // handler can be attached yet during construction.
            Value = value;
            IsAllocated = isAllocated;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this <see cref="ArrayElementDataWrapper"/>
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this <see cref="ArrayElementDataWrapper"/>.</returns>
        /// <remarks>
        /// The format returned is "<see cref="ArrayElementDataWrapper"/> : Index=<see cref="Index"/>, Value=<see cref="Value"/>, IsAllocated=<see cref="IsAllocated"/>"
        /// </remarks>
        public override string ToString()
        {
            // The shape is "ArrayElementDataWrapper: Index=..., Value=..., IsAllocated=...",
            // formatted with the current culture.
            return "{0}: Index={1}, Value={2}, IsAllocated={3}".FormatWithCurrentCulture(GetType().Name, Index, Value, IsAllocated);
        }
        #endregion
    }
}
