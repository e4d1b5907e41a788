using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.Restricted;
using NationalInstruments.UI.WindowsForms.Internal;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>
    /// Represents an array of numeric edit controls.
    /// </summary>
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.NumericEditArrayDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [Description("Represents the array of Measurement Studio Windows Forms numeric edit controls for displaying and editing numeric values.")]
    [ToolboxItem(true)]
    [DefaultEvent("ValuesChanged")]
	public class NumericEditArray : ControlArray<NumericEdit>
	{
        // true if a value is being programatically changed
        bool settingValues;

        // true if a value change event has occured while changing values
        bool valuesChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericEditArray"/> class.
        /// </summary>
        public NumericEditArray()
        {
            LicenseManager.Validate(typeof(NumericEditArray),this).Dispose();
            settingValues = false;
            valuesChanged = false;
        }

        /// <summary>
        /// Copies the update flags along with the base state, so a clone made during SetValues
        /// carries the same pending-change state.
        /// </summary>
        internal NumericEditArray(NumericEditArray original)
            :base(original)
        {
            settingValues = original.settingValues;
            valuesChanged = original.valuesChanged;
        }

        internal override void InitializeTemplate()
        {
            base.InitializeTemplate();

            // The template raises base property-changed events like the live items; Dispose turns
            // this off again.
            ItemTemplate.EnableBasePropertyChangedEvents();
            ItemTemplate.Size = DefaultTemplateSize;
            // Reset required to properly set default values.
            Reset();
            ApplyDefaultSize();
        }

        /// <summary>
		/// Releases the unmanaged resources used by the control and optionally
        /// releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>True</b> to release both managed 
        /// and unmanaged resources; <b>false</b> to release only 
        /// unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !IsDisposed)
            {
                ItemTemplate.DisableBasePropertyChangedEvents();
            }

            base.Dispose(disposing);
        }

        internal override Size DefaultTemplateSize
        {
            get { return new Size(120, 20); }
        }

        /// <summary>
        /// Returns a copy of the control array.
        /// </summary>
        /// <returns>A copy of the control array.</returns>
        public override object Clone()
        {
            ThrowExceptionIfDisposed();
            NumericEditArray copy = new NumericEditArray(this);
            return copy;
        }

        /// <summary>
        /// Gets or sets the values of the array for data binding.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true)]
        public object BindingData
        {
            get
            {
                ThrowExceptionIfDisposed();
                return GetValues();
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Values that cannot be converted to double[] are ignored without raising an
                // error, so the current values stay as they are.
                if (NationalInstruments.DataConverter.CanConvert<double[]>(value))
                {
                    SetValues(NationalInstruments.DataConverter.Convert<double[]>(value));
                }
            }
        }

        internal override void ResetInternal()
        {
            // An empty array with length 0 is the reset path: in AutomaticFitToData mode the items
            // are cleared and only the placeholder remains.
            SetValues(new double[0]);
        }

        /// <summary>
        /// Returns an array of values of all numeric edit controls in the array.
        /// </summary>
        /// <returns>Array of values.</returns>
        public double[] GetValues()
        {
            ThrowExceptionIfDisposed();
            double[] values = new double[Count];

            for (int i = 0; i < values.Length; i++)
            {
                values[i] = this[i].Value;
            }

            return values;
        }

        /// <summary>
        /// Sets the values of all numeric edit controls in the array.
        /// </summary>
        /// <param name="data">Array of values to set</param>
        public void SetValues(double[] data)
        {
            ThrowExceptionIfDisposed();
            if (data == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("data");
            }
            SetValues(data, 0, data.Length);
        }

        /// <summary>
        /// Sets the values of the specified number of numeric edit controls in the array.
        /// </summary>
        /// <param name="data">Array of values to set</param>
        /// <param name="startIndex">Index to start setting values to</param>
        /// <param name="length">Number of values to set</param>
        public void SetValues(double[] data, int startIndex, int length)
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
            // Rejects ranges that run past the end of data. This check assumes startIndex + length
            // does not overflow int.
            if (startIndex + length > data.Length)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("length");
            }

            // Increments the update depth; the finally block calls EndUpdate even when an
            // exception is thrown, so the array is never left stuck in an update.
            try
            {
                BeginUpdate();

                switch (ScaleMode.Type)
                {
                    // In FixedCount mode the item count never follows the data; values beyond
                    // Count are dropped by the check inside the loop.
                    case ControlArrayScaleModeType.FixedCount:
                        break;
                    case ControlArrayScaleModeType.AutomaticFitToData:
						// length == 0 is an explicit reset of the control
						if (length == 0)
						{
							if (IsEmptyAutomaticScaleMode == false)
							{
								valuesChanged = true;
								EnsureItems(length);
								EnsureEmptyAutomaticItem();
							}
						}
						else if(length > 0)
						{
							// A change in the number of items counts as a change of values even
							// when every written value matches the old one.
							if(length != ActualCount)
							{
								valuesChanged = true;
							}
							// The placeholder item shown while the array is empty is removed
							// before sizing to the data, so it is not counted among the data
							// items.
							RemoveEmptyAutomaticItem();
							EnsureItems(length);
						}
                        break;
                }

                // From here until line 223, value changes from individual items only set
                // valuesChanged, so one group update raises ValuesChanged at most once.
                settingValues = true;

                // Copies data[startIndex .. startIndex+length-1] to items 0 .. length-1. For
                // example, startIndex 2 and length 3 puts data[2], data[3] and data[4] into items
                // 0, 1 and 2.
                for (int i = startIndex; i < (startIndex + length); i++)
                {
                    int index = i - startIndex;
					// EnsureItems may alter Count, so check against Count.
					if (index < Count) 
					{
						this[index].Value = data[i];
					}               
                }

                settingValues = false;

                // The flag may have been set by a count change in AutomaticFitToData or by any
                // item whose value changed. It is cleared after raising, so the next call starts
                // clean.
                if (valuesChanged)
                {
                    OnValuesChanged(EventArgs.Empty);
                    valuesChanged = false;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Every added NumericEdit is subscribed here, and OnControlRemoved unsubscribes it, so a
        /// removed item stops feeding ValuesChanged.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ThrowExceptionIfDisposed();
            NumericEdit addedControl = e.Control as NumericEdit;
            if (addedControl != null)
            {
                addedControl.EnableBasePropertyChangedEvents();

                addedControl.ValueChanged += thisControl_ValueChanged;
            }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            ThrowExceptionIfDisposed();
			NumericEdit removedControl = e.Control as NumericEdit;
            if (removedControl != null)
            {
                removedControl.ValueChanged -= thisControl_ValueChanged;
                removedControl.DisableBasePropertyChangedEvents();
            }
        }

        /// <summary>
        /// Edits made by the user raise ValuesChanged immediately; changes made by SetValues are
        /// deferred and merged into one event.
        /// </summary>
        void thisControl_ValueChanged(object sender, EventArgs e)
        {
            if (settingValues)
            {
                valuesChanged = true;
                return;
            }
            OnValuesChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="ValuesChanged"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
		protected virtual void OnValuesChanged(EventArgs e)
		{
            ThrowExceptionIfDisposed();
			// Handlers are kept in the component's Events list under a private key, which the
			// ValuesChanged accessors add to and remove from.
			EventHandler handler = Events[EVENT_KEY_VALUESCHANGED] as EventHandler;
			if (handler != null)
			{
                handler.Invoke(this, e);
			}
		}

		/// <summary>
		/// Called when ScaleModeType changes from or to FixedCount.
		/// Raises ValuesChanged.
		/// </summary>
		internal override void OnFixedCountChanged()
		{
			base.OnFixedCountChanged();
			// Switching to or from FixedCount can change how many items are visible, so listeners
			// are notified even though no values were written.
			OnValuesChanged(EventArgs.Empty);
		}

		/// <summary>
        /// Occurs when the values of the controls visible in the control array change.
        /// </summary>
		[Category("Data")]
		[Description("Occurs when a new set of data values is passed to the control.")]
		public event EventHandler ValuesChanged
		{
			add { AddEventHandlerInternal(EVENT_KEY_VALUESCHANGED, value); }
			remove { RemoveEventHandlerInternal(EVENT_KEY_VALUESCHANGED, value); }
		}

		// Event keys for all events
		private static readonly object EVENT_KEY_VALUESCHANGED = new object();
	}
}
