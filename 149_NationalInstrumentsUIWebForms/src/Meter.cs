namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Represents a Meter control in the user interface to display a numeric value.
    /// </summary>
    [System.ComponentModel.Designer("NationalInstruments.UI.Internal.Design.WebForms.MeterDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [System.ComponentModel.LicenseProvider(typeof(NationalInstruments.UI.WebForms.Internal.WebFormsLicenseProvider))]
    [System.ComponentModel.ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [System.ComponentModel.Description("A Measurement Studio Web Forms meter control to display numeric values.")]
    public class Meter : NationalInstruments.UI.WebForms.RadialNumericPointer, NationalInstruments.UI.IMeter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.UI.WebForms.Meter"/> class.
        /// </summary>
        public Meter()
            : base()
        {
            // This will throw an exception if WebForms is not licensed.
            // Do not remove this call.
            System.ComponentModel.LicenseManager.Validate(typeof(NationalInstruments.UI.WebForms.Meter), this).Dispose();
            // The constructor stores the default spindle color explicitly rather than leaving it
            // to the manager; ShouldSerializeSpindleColor compares against this same field, so a
            // freshly built meter reports nothing to persist.
            this.SpindleColor = Meter.DefSpindleColor;
        }

        #region Public Properties

        #region SpindleColor

        /// <summary>
        /// Gets or sets the color of the pointer spindle, which is the common
        /// point around which the pointer revolves.
        /// </summary>
        /// <value>
        /// The color of the pointer spindle. <see cref="System.Drawing.Color.Gainsboro"/>
        /// is the default value.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// The control has been disposed.
        /// </exception>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The color of the base that connects the pointer to the meter.")]
        public System.Drawing.Color SpindleColor
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.MeterManager.SpindleColor;
            }

            set
            {
                this.ThrowExceptionIfDisposed();
                this.MeterManager.SpindleColor = value;
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns><see langword="true"/> if the property should be
        /// persisted; otherwise, <see langword="false"/>.
        /// </returns>
        /// <seealso cref="M:System.Object.Equals(System.Object)"/>
        private bool ShouldSerializeSpindleColor()
        {
            // Unlike the other properties, spindle color decides persistence by comparing against
            // DefSpindleColor here instead of asking the manager. Changing DefSpindleColor without
            // changing the constructor would make every new meter persist its color.
            return !this.SpindleColor.Equals(Meter.DefSpindleColor);
        }

        /// <summary>
        /// Resets the property value to its default value.
        /// </summary>
        private void ResetSpindleColor()
        {
            // Reset goes through the public setter, so it runs the disposed check and throws
            // ObjectDisposedException on a disposed control.
            this.SpindleColor = Meter.DefSpindleColor;
        }

        #endregion   // SpindleColor

        #region SpindleVisible

        /// <summary>
        /// Gets or sets a value determining whether the spindle of the pointer is visible.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if the spindle is visible; otherwise, <see langword="false"/>.
        /// The default value is <see langword="true"/>.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// The control has been disposed.
        /// </exception>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("A value indicating if the base that connects the pointer to the meter is visible.")]
        public bool SpindleVisible
        {
            get
            {
                this.ThrowExceptionIfDisposed();

                return this.MeterManager.SpindleVisible;
            }
            set
            {
                this.ThrowExceptionIfDisposed();

                this.MeterManager.SpindleVisible = value;
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns><see langword="true"/> if the property should be
        /// persisted; otherwise, <see langword="false"/>.
        /// </returns>
        /// <seealso cref="M:System.Object.Equals(System.Object)"/>
        private bool ShouldSerializeSpindleVisible()
        {
            // Persistence and reset for SpindleVisible are keyed on a property identifier defined
            // by RadialNumericPointerManager, so the default is the one that manager records, not
            // a value held in this class.
            return this.MeterManager.ShouldSerializeValue(NationalInstruments.Restricted.RadialNumericPointerManager.PropertySpindleVisible);
        }

        /// <summary>
        /// Resets the property value to its default value.
        /// </summary>
        private void ResetSpindleVisible()
        {
            this.MeterManager.ResetValue(NationalInstruments.Restricted.RadialNumericPointerManager.PropertySpindleVisible);
        }

        #endregion   // SpindleVisible

        #region Style

        /// <summary>
        /// Gets or sets the style that determines the appearance of the meter.
        /// </summary>
        /// <value>
        /// The style that determines the appearance of the control. <see cref="P:NationalInstruments.UI.MeterStyle.Default"/>
        /// is the default value.
        /// </value>
        /// <exception cref="System.ObjectDisposedException">
        /// The control has been disposed.
        /// </exception>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The style that determines the appearance of the meter.")]
        public NationalInstruments.UI.MeterStyle MeterStyle
        {
            get
            {
                this.ThrowExceptionIfDisposed();

                return this.MeterManager.MeterStyle;
            }
            set
            {
                this.ThrowExceptionIfDisposed();

                // A null style is rejected here before it reaches the manager, so the manager
                // never holds a null MeterStyle through this setter.
                if(value == null)
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("value");
                }

                this.MeterManager.MeterStyle = value;
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns><see langword="true"/> if the property should be
        /// persisted; otherwise, <see langword="false"/>.
        /// </returns>
        /// <seealso cref="M:System.Object.Equals(System.Object)"/>
        private bool ShouldSerializeMeterStyle()
        {
            // The identifier comes from NumericPointerManager, not RadialNumericPointerManager,
            // because style is tracked at the more general pointer level;
            // ShouldSerializeMeterStyle and ResetMeterStyle must keep using the same identifier.
            return this.MeterManager.ShouldSerializeValue(NationalInstruments.Restricted.NumericPointerManager.PropertyStyle);
        }

        /// <summary>
        /// Resets the property value to its default value.
        /// </summary>
        private void ResetMeterStyle()
        {
            this.MeterManager.ResetValue(NationalInstruments.Restricted.NumericPointerManager.PropertyStyle);
        }

        #endregion  // Style

        #region PointerLengthMode

        /// <summary>
        /// Gets or sets the mode that is used to decide the length of the Pointer.
        /// </summary>
        /// <value>
        /// The <see cref="NationalInstruments.UI.PointerLengthMode"/>
        /// value indicating the length mode of the control.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// Invalid value.
        /// </exception>
        /// <exception cref="System.ObjectDisposedException">
        /// The control has been disposed.
        /// </exception>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The mode that is used to decide the length of the pointer.")]
        public NationalInstruments.UI.PointerLengthMode PointerLengthMode
        {
            get
            {
                this.ThrowExceptionIfDisposed();
                return this.MeterManager.PointerLengthMode;
            }

            set
            {
                this.ThrowExceptionIfDisposed();
                // Enum casts let any integer reach this setter, so undefined values are rejected.
                // For example, (PointerLengthMode)99 throws, and the exception reports 99 as the
                // rejected value.
                if(!System.Enum.IsDefined(typeof(NationalInstruments.UI.PointerLengthMode), value))
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NationalInstruments.UI.PointerLengthMode));
                }

                this.MeterManager.PointerLengthMode = value;
            }
        }

        /// <summary>
        /// Determines whether the property should be persisted.
        /// </summary>
        /// <returns><see langword="true"/> if the property should be
        /// persisted; otherwise, <see langword="false"/>.
        /// </returns>
        /// <seealso cref="M:System.Object.Equals(System.Object)"/>
        private bool ShouldSerializePointerLengthMode()
        {
            // This reaches MeterManager without the disposed check that the public accessors make,
            // so designer serialization does not call ThrowExceptionIfDisposed. On a disposed
            // control what happens depends on the manager.
            return MeterManager.ShouldSerializeValue(NationalInstruments.Restricted.RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        /// <summary>
        /// Resets the property value to its default value.
        /// </summary>
        private void ResetPointerLengthMode()
        {
            MeterManager.ResetValue(NationalInstruments.Restricted.RadialNumericPointerManager.PropertyPointerLengthMode);
        }

        #endregion   // PointerLengthMode

        #endregion // Public Properties

        #region Internal Properties

        /// <summary>
        /// Gets the default <see cref="System.Web.UI.WebControls.Unit"/>
        /// value for the <see cref="P:System.Web.UI.WebControls.WebControl.Width"/>
        /// property.
        /// </summary>
        /// <value>
        /// The default <see cref="P:System.Web.UI.WebControls.WebControl.Width"/>
        /// value, which is the width of the default meter size in pixels.
        /// </value>
        internal override System.Web.UI.WebControls.Unit DefaultWidth
        {
            get
            {
                // Default width and height both read the same DefaultMeterSize, so the control's
                // default box is always the manager's default meter size in pixels.
                System.Drawing.Size size = NationalInstruments.Restricted.MeterManager.DefaultMeterSize;
                return System.Web.UI.WebControls.Unit.Pixel(size.Width);
            }
        }

        /// <summary>
        /// Gets the default <see cref="System.Web.UI.WebControls.Unit"/>
        /// value for the <see cref="P:System.Web.UI.WebControls.WebControl.Height"/>
        /// property.
        /// </summary>
        /// <value>
        /// The default <see cref="P:System.Web.UI.WebControls.WebControl.Height"/>
        /// value, which is the height of the default meter size in pixels.
        /// </value>
        internal override System.Web.UI.WebControls.Unit DefaultHeight
        {
            get
            {
                System.Drawing.Size size = NationalInstruments.Restricted.MeterManager.DefaultMeterSize;
                return System.Web.UI.WebControls.Unit.Pixel(size.Height);
            }
        }

        /// <summary>
        /// Gets the default value of the <see cref="P:NationalInstruments.UI.WebForms.Dial.DialColor"/> property.
        /// </summary>
        /// <value>The default color of the dial.</value>
        internal override System.Drawing.Color DefaultDialColor
        {
            get
            {
                // Gainsboro matches DefSpindleColor, so by default the dial and the spindle share
                // one color.
                return System.Drawing.Color.Gainsboro;
            }
        }

        #endregion  // Internal Properties

        #region Internal Methods

        /// <summary>
        /// Creates a <see cref="NationalInstruments.Restricted.ControlBaseManager"/>
        /// for a <see cref="NationalInstruments.UI.WebForms.ControlBase"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="NationalInstruments.Restricted.MeterManager"/>
        /// for a <see cref="NationalInstruments.UI.WebForms.ControlBase"/>.
        /// </returns>
        internal override NationalInstruments.Restricted.ControlBaseManager CreateManager()
        {
            // The manager is built from this control's Broker; MeterManager below relies on
            // Manager being the MeterManager created here.
            return new NationalInstruments.Restricted.MeterManager(this.Broker);
        }

        #endregion  // Internal Methods

        #region Private Properties

        /// <summary>
        /// Casts the <see cref="P:NationalInstruments.UI.WebForms.Meter.Manager"/>
        /// property to the manager type for this control.
        /// </summary>
        /// <value>
        /// A <see cref="P:NationalInstruments.UI.WebForms.Meter.Manager"/> that can be used to
        /// access <see cref="NationalInstruments.UI.WebForms.Meter"/> properties.
        /// </value>
        private NationalInstruments.Restricted.MeterManager MeterManager
        {
            get
            {
                // The "as" cast yields null rather than throwing if Manager is not a MeterManager,
                // so a subclass that returns another manager type from CreateManager would fail
                // later with a NullReferenceException in the property accessors.
                NationalInstruments.Restricted.MeterManager meterManager = this.Manager as NationalInstruments.Restricted.MeterManager;
                return meterManager;
            }
        }

        #endregion  // Private Properties

        #region Private Static Fields

        /// <summary>
        /// This one field is both the constructor's starting value and the persistence baseline for
        /// SpindleColor; it is static readonly, so every Meter shares it.
        /// </summary>
        private static readonly System.Drawing.Color DefSpindleColor = System.Drawing.Color.Gainsboro;

        #endregion  // Private Static Fields
    } // NationalInstruments.UI.WebForms.Meter
} // NationalInstruments.UI.WebForms
