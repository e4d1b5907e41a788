using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
	/// <summary>
	/// Represents the array of Measurement Studio Windows Forms Boolean controls for displaying
	/// and editing boolean values.
	/// </summary>
	[Description("Represents the array of Measurement Studio Windows Forms Boolean controls for displaying and editing boolean values.")]
	[DefaultEvent("ValuesChanged")]
	public class BooleanArray<TControl> : ControlArray<TControl> 
		where TControl : Boolean, ICloneable, INotifyPropertyChanged, new()
	{
		static readonly PropertyKey _mutuallyExclusiveKey = new PropertyKey("MutuallyExclusive");
        static readonly Color _defaultBackColor = Color.Transparent;
		const bool _defaultMutuallyExclusive = false;
		const int _indexNone = -1;
		bool _updatingControls;
		bool _valuesChanged;
		bool _mutuallyExclusive;
		int _selectedIndex;

		/// <summary>
		/// Creates a new instance of <see cref="BooleanArray&lt;TControl&gt;"/>
		/// </summary>
		public BooleanArray() : base()
		{
			_updatingControls = false;
			_valuesChanged = false;
			_selectedIndex = _indexNone;
			_mutuallyExclusive = _defaultMutuallyExclusive;
            BackColor = _defaultBackColor;
		}

		internal BooleanArray(BooleanArray<TControl> value) : base(value)
		{
			_updatingControls = value._updatingControls;
			_valuesChanged = value._valuesChanged;
			_mutuallyExclusive = value._mutuallyExclusive;
			_selectedIndex = _indexNone;
			BackColor = value.BackColor;
		}

		/// <inheritdoc/>
		public override object Clone()
		{
			ThrowExceptionIfDisposed();
			BooleanArray<TControl> clone =  new BooleanArray<TControl>(this);
			return clone;
		}

		#region Properties

		/// <inheritdoc/>
		[Category("Appearance")]
		[Description("The background color of the control.")]
		public override Color BackColor
		{
			get
			{
			    ThrowExceptionIfDisposed();
				return base.BackColor;
			}
			set
			{
			    ThrowExceptionIfDisposed();
				base.BackColor = value;
			}
		}

		private bool ShouldSerializeBackColor()
		{
            return BackColor != _defaultBackColor;
		}

        /// <inheritdoc/>
        public override void ResetBackColor()
        {
            BackColor = _defaultBackColor;
        }

		/// <summary>
		/// The boolean values that this control represents. You can use any object that can be converted into a <see cref="BitArray"/>, 
        /// such as <see cref="BitArray"/>, <see cref="bool[]"/>, <see cref="ArrayList"/>, and others.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object BindingData
		{
			get 
			{
                ThrowExceptionIfDisposed();
				return GetValues();
			}
			// A value that cannot be converted to bool[] is ignored without an error.
			set 
			{
			    ThrowExceptionIfDisposed();
                if (DataConverter.CanConvert<bool[]>(value))
				{
					SetValues(DataConverter.Convert<bool[]>(value));
				}
			}
		}
		
        /// <summary>
        /// Indicates that only one item in the array can be checked at a time.
        /// </summary>
        /// <remarks>
        /// If this property is <b>True</b>, only one item in the array may be in the checked state. 
        /// When an item is checked, all other items are automatically unchecked.
        /// If this property is <b>False</b>, any number of items in the array may be checked at any one time. The default is <b>False</b>.
        /// </remarks>
		[Category("Behavior")]
		[Description("Allows the elements in the array to be mutually exclusive.")]
		public bool MutuallyExclusive
		{
			get
			{
                ThrowExceptionIfDisposed();
				return _mutuallyExclusive;
			}
			set
			{
			    ThrowExceptionIfDisposed();
				if (value != _mutuallyExclusive)
				{
					_mutuallyExclusive = value;
					OnPropertyChanged(_mutuallyExclusiveKey);

					// Turning exclusivity on clears every item, since existing values may have
					// more than one checked; turning it off keeps the values.
					if (_mutuallyExclusive)
					{
						ResetControlValues();
					}
				}
			}
		}

		private bool ShouldSerializeMutuallyExclusive()
		{
			return MutuallyExclusive;
		}

		private void ResetMutuallyExclusive()
		{
			MutuallyExclusive = _defaultMutuallyExclusive;
		}

        private void ResetControlValues()
		{
			for(int i = 0; i < Count; i++)
			{
				this[i].Value = false;
			}
			
			_selectedIndex = _indexNone;
		}

		internal override void ResetInternal()
		{
            SetValues(new bool[] { });
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Retrieves the logic values that this control is displaying.
		/// </summary>
		/// <returns>
		/// An array of booleans that are displaying to this control.
		/// </returns>
		public bool[] GetValues()
		{
			ThrowExceptionIfDisposed();
			bool[] data = new bool[Count];

			for (int i = 0; i < data.Length; i++)
			{
				data[i] = this[i].Value;
			}

			return data;
		}

        /// <summary>
        /// Specifies the data to be displayed by this control.
        /// </summary>
        /// <param name="data">The data that this control is to display.</param>
        public void SetValues(bool[] data)
		{
			ThrowExceptionIfDisposed();
			if (data == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("data");
			}
			SetValues(data, 0, data.Length);
		}

        /// <summary>
        /// Specifies the data to be displayed by this control.
        /// </summary>
        /// <param name="data">The data that this control is to display.</param>
        /// <param name="startIndex">The offset into the array at which to start retrieving values.</param>
        /// <param name="length">The number of values to retrieve starting at the offset.</param>
        public void SetValues(bool[] data, int startIndex, int length)
		{
			ThrowExceptionIfDisposed();
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }
		    if (startIndex < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex");
            }
            if (length < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }
            if (startIndex + length > data.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }
            // In mutually exclusive mode the new values are checked before any item changes, so an
            // invalid set throws without altering the display.
            if (_mutuallyExclusive && data.Length != 0)
			{
				int selectedIndex;
				bool[] values = GetValues();
                // Under strict length the slice from startIndex is checked on its own, since it
                // becomes the whole array.
                if (ScaleMode.Type == ControlArrayScaleModeType.StrictLength)
                {
                    values = new bool[length];
                    Array.ConstrainedCopy(data, startIndex, values, 0, length);
                }
                else if (length > Count)
                {
                    values = new bool[Count];
                    Array.ConstrainedCopy(data, startIndex, values, 0, Count);
                }
                else
                {
                    // When fewer values are given, the tail of the current values stays and takes
                    // part in the check.
                    for (int i = startIndex; i < startIndex + length; i++)
                    {
                        values[i - startIndex] = data[i];
                    }
                }
				if(TryGetSelectedIndex(values, out selectedIndex))
				{
					_selectedIndex = selectedIndex;
				}
				else
				{
					throw ExceptionBuilderBase.InvalidArgument("data", "The set of values provided is not mutually exclusive");
				}
			}
			
			try
			{
				BeginUpdate();

                switch (ScaleMode.Type)
                {
                    case ControlArrayScaleModeType.StrictLength:
                        // An empty set under strict length raises ValuesChanged only when the
                        // array was not already in its empty state.
                        if (length == 0)
                        {
                            if (!IsEmptyAutomaticScaleMode)
                            {
                                _valuesChanged = true;
                                EnsureItems(length);
                                EnsureEmptyAutomaticItem();
                            }
                        }
                        else if (length > 0)
                        {
                            if (length != ActualCount)
                            {
                                _valuesChanged = true;
                            }
                            RemoveEmptyAutomaticItem();
                            EnsureItems(length);
                        }
                        break;
                }

				// While this flag is set, item state changes only mark the array as changed, so
				// ValuesChanged is raised once after the loop rather than per item.
				_updatingControls = true;
                for (int i = startIndex; i < startIndex + length; i++)
				{
                    int j = i - startIndex;
				    // Values beyond the current item count are skipped.
				    if (j < Count)
				    {
				        this[j].Value = data[i];
				    }
				}
				_updatingControls = false;

				if(_valuesChanged)
				{
					OnValuesChanged(EventArgs.Empty);
					_valuesChanged = false;
				}
			}
			finally
			{
				// EndUpdate runs even when setting values throws, so update calls stay balanced.
				EndUpdate();
			}
		}

		/// <summary>
		/// Sets the values in this control array from a sample in the specified digital waveform.
		/// </summary>
		/// <param name="data">A <see cref="DigitalWaveform"/> containing the sample data to set this control to.</param>
		/// <param name="sampleIndex">A zero-based index of the sample in the data to set this control to.</param>
		/// <exception cref="ArgumentNullException"><paramref name="data"/> is a null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="sampleIndex"/> is not a valid zero-based index of <paramref name="data"/>.</exception>
		public void SetValuesFromSample(DigitalWaveform data, int sampleIndex)
		{
			if (data == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("data");
			}
			if (sampleIndex < 0 || sampleIndex >= data.Samples.Count)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("sampleIndex");
			}
			
			bool[] values = ToBoolArray(data.Samples[sampleIndex].States);
			SetValues(values);
		}

		/// <summary>
		/// Sets the values in this control array from a signal in the specified digital waveform.
		/// </summary>
		/// <param name="data">A <see cref="DigitalWaveform"/> containing the signal values to set this control to.</param>
		/// <param name="signalIndex">A zero-based index of the signal in the waveform to set this control to.</param>
		/// <exception cref="ArgumentNullException"><paramref name="data"/> is a null reference (Nothing in Visual Basic).</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="signalIndex"/> is not a zero-based index of <paramref name="data"/>.</exception>
		public void SetValuesFromSignal(DigitalWaveform data, int signalIndex)
		{
			if (data == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("data");
			}
			if (signalIndex < 0 || signalIndex >= data.Signals.Count)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("signalIndex");
			}

			bool[] values = ToBoolArray(data.Signals[signalIndex].States);
			SetValues(values);
		}

		private static bool[] ToBoolArray(DigitalStateCollection states)
		{
			bool[] data = new bool[states.Count];
			for (int i = 0; i < states.Count; i++)
			{
				DigitalState state = states[i];
				if (state == DigitalState.ForceUp)
				{
					data[i] = true;
				}
				else if (state == DigitalState.ForceDown)
				{
					data[i] = false;
				}
				else
				{
					throw ExceptionBuilder.DigitalWaveformHasInvalidStates("data");
				}
			}
			return data;

		}

		#endregion

		#region Overrides

		/// <inheritdoc/>
        protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			ThrowExceptionIfDisposed();
			TControl control = e.Control as TControl;
			if (control != null)
			{
				// Items added to the array take on its inherited properties and report state
				// changes to it; OnControlRemoved undoes both.
				control.BindInheritedProperties();
				control.StateChanged += new ActionEventHandler(ControlStateChanged);
			}
		}

		/// <inheritdoc/>
        protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			ThrowExceptionIfDisposed();

			TControl control = e.Control as TControl;
			if (control != null)
			{
				control.StateChanged -= new ActionEventHandler(ControlStateChanged);
				control.UnbindProperties();
			}
		}

		private void ControlStateChanged(object sender, EventArgs e)
		{
			if (_updatingControls)
            {
                _valuesChanged = true;
				return;
			}

			if (MutuallyExclusive)
            {
                EnsureOnlyOneSelected();
			}

            OnValuesChanged(e);
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised when a new set of data values is passed to the control.
		/// </summary>
		[Description("Occurs when a new set of data values is passed to the control.")]
		[Category("Data")]
		public event EventHandler ValuesChanged
		{
			add
			{
				AddEventHandlerInternal(_valuesChangedEvent, value);
			}
			remove
			{
                RemoveEventHandlerInternal(_valuesChangedEvent, value);
            }
        }
        static object _valuesChangedEvent = new object();

        /// <summary>
        /// Raises the <see cref="ValuesChanged" /> event.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs" /> that contains the event data.</param>
        protected virtual void OnValuesChanged(EventArgs e)
		{
            ThrowExceptionIfDisposed();
			EventHandler handler = Events[_valuesChangedEvent] as EventHandler;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region Private & Internal Methods

		private void EnsureOnlyOneSelected()
		{
			int newSelection = _indexNone;
			TControl ctrl;
			for(int i = 0; i < Count; i++)
            {
                ctrl = this[i];
                if (i != _selectedIndex && ctrl.Value)
                {
                    newSelection = i;
                    break;
                }
			}
			
			if (_selectedIndex != _indexNone)
			{
				ctrl = this[_selectedIndex];
                ctrl.ApplyValue(false);
			}
			_selectedIndex = newSelection;
		}

        private static bool TryGetSelectedIndex(bool[] values, out int index)
        {
            bool retVal = true;
            bool hasValue = false;
            index = _indexNone;
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i])
                {
                    if (!hasValue)
                    {
                        hasValue = true;
                        index = i;
                    }
                    else
                    {
                        retVal = false;
                        break;
                    }
                }
            }
            return retVal;
		}
		#endregion

		#region Fixed Size
        internal override void OnFixedCountChanged()
        {
            // A change of fixed count changes the number of values, so listeners are told.
            base.OnFixedCountChanged();
            OnValuesChanged(EventArgs.Empty);
        }
        #endregion
    }
}
