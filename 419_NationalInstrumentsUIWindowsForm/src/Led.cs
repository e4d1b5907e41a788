namespace NationalInstruments.UI.WindowsForms
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Drawing.Design;
    using NationalInstruments.Restricted;
    using NationalInstruments.UI.WindowsForms.Internal;
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

    /// <summary>
    /// Represents a Measurement Studio Windows Forms LED control to display Boolean states.
    /// </summary>
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.LedDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [ToolboxItem(true)]
    [LicenseProvider(typeof(WindowsFormsLicenseProvider))]
    [Description("Represents a Measurement Studio Windows Forms LED control to display Boolean states.")]
    public class Led : Boolean, ILed, ICloneable, INotifyPropertyChanged
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="Led"></see> class with default settings. 
        /// </summary>
        public Led()
        {
            // The license is checked first, so an unlicensed control fails in its constructor; the
            // returned license is disposed at once.
            LicenseManager.Validate(typeof(Led), this).Dispose();
            // Each manager property key is wired to the method that raises its public event;
            // Dispose removes the same three handlers.
            PropertyChangedEvents.AddHandler(LedManager.PropertyBlinkMode, new PropertyChangedNotificationHandler(OnBlinkModeChanged));
            PropertyChangedEvents.AddHandler(LedManager.PropertyBlinkInterval, new PropertyChangedNotificationHandler(OnBlinkIntervalChanged));
            PropertyChangedEvents.AddHandler(LedManager.PropertyLedStyle, new PropertyChangedNotificationHandler(OnLedStyleChanged));
        }

        #endregion

        #region Overridden Base Properties

        /// <inheritdoc />
        protected override Size DefaultSize
        {
            get
            {
                ThrowExceptionIfDisposed();
                return LedManager.DefaultLedSize;
            }
        }

        #endregion
        /// <summary>
        /// Gets the manager associated with this <see cref="Led"></see> control.
        /// </summary>
        private LedManager LedManager
        {
            get
            {
                // Null if the manager is not a LedManager, so every member using it assumes
                // CreateManager returns one.
                LedManager m = Manager as LedManager;
                return m;
            }
        }

        /// <summary>
        /// Gets or sets the visual style of the LED control.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [Description("The visual style of the LED control.")]
        public LedStyle LedStyle
        {
            get
            {
                ThrowExceptionIfDisposed();
                return LedManager.LedStyle;
            }
            set
            {
                ThrowExceptionIfDisposed();
                if (value == null)
                    throw ExceptionBuilderBase.ArgumentNull("value");
                LedManager.LedStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="TimeSpan"/> that indicates the blink interval of the LED control.
        /// </summary>
        [Editor("NationalInstruments.Internal.Design.TimeSpanEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [TypeConverter(typeof(FormattedTimeSpanConverter))]
        [Category("Behavior")]
        [Description("The blink interval of the LED control represented in TimeSpan format (hh:mm:ss.fff).")]
        public TimeSpan BlinkInterval
        {
            get
            {
                ThrowExceptionIfDisposed();
                return LedManager.BlinkInterval;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // The interval must be positive and no longer than int.MaxValue milliseconds,
                // about 24.8 days; zero, negative or larger spans throw, so the value always fits
                // an int of milliseconds.
                if (value.TotalMilliseconds > int.MaxValue || value.TotalMilliseconds <= 0)
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                LedManager.BlinkInterval = value;
            }
        }

        /// <summary>
        /// Gets or sets an enumerated value that indicates when the LED control blinks.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines when the LED control blinks.")]
        public LedBlinkMode BlinkMode
        {
            get
            {
                ThrowExceptionIfDisposed();
                return LedManager.BlinkMode;
            }
            set
            {
                ThrowExceptionIfDisposed();
                // Casting any int to the enum compiles, so undefined values are rejected here
                // rather than reaching the manager.
                if (!Enum.IsDefined(typeof(LedBlinkMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(LedBlinkMode));
                LedManager.BlinkMode = value;
            }
        }


        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The lock and IsDisposed check keep the handler removal and disposing flag to one
                // pass when Dispose runs more than once.
                lock (this)
                {
                    if (!IsDisposed)
                    {
                        // The manager is told the control is going away before the handlers are
                        // removed and the base class disposes it.
                        LedManager.IsControlDisposing = true;
                        // New delegates over the same methods remove those added in the
                        // constructor, since equal target and method make equal delegates.
                        PropertyChangedEvents.RemoveHandler(LedManager.PropertyBlinkMode, new PropertyChangedNotificationHandler(OnBlinkModeChanged));
                        PropertyChangedEvents.RemoveHandler(LedManager.PropertyBlinkInterval, new PropertyChangedNotificationHandler(OnBlinkIntervalChanged));
                        PropertyChangedEvents.RemoveHandler(LedManager.PropertyLedStyle, new PropertyChangedNotificationHandler(OnLedStyleChanged));
                    }
                }
            }
            base.Dispose(disposing);
        }
        #region Serialization

        /// <summary>
        /// The designer finds these ShouldSerialize and Reset methods by name to decide what is
        /// written to form code and to restore defaults.
        /// </summary>
        private bool ShouldSerializeInteractionMode()
        {
            return LedManager.ShouldSerializeValue(BooleanManager.PropertyInteractionMode);
        }

        private bool ShouldSerializeLedStyle()
        {
            return LedManager.ShouldSerializeValue(LedManager.PropertyLedStyle);
        }

        private bool ShouldSerializeBlinkMode()
        {
            return LedManager.ShouldSerializeValue(LedManager.PropertyBlinkMode);
        }

        private bool ShouldSerializeBlinkInterval()
        {
            return LedManager.ShouldSerializeValue(LedManager.PropertyBlinkInterval);
        }

        private void ResetInteractionMode()
        {
            LedManager.ResetValue(BooleanManager.PropertyInteractionMode);
        }

        private void ResetLedStyle()
        {
            LedManager.ResetValue(LedManager.PropertyLedStyle);
        }

        private void ResetBlinkMode()
        {
            LedManager.ResetValue(LedManager.PropertyBlinkMode);
        }

        private void ResetBlinkInterval()
        {
            LedManager.ResetValue(LedManager.PropertyBlinkInterval);
        }
        #endregion

        #region Required By Architecture
        
        internal override ControlBaseManager CreateManager()
        {
            return new LedManager(new WindowsFormsControlBroker(this));
        }

        #endregion

        #region Events

        /// <summary>
        /// Raises the <see cref="LedStyleChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnLedStyleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LedManager.PropertyLedStyle);
        }

        /// <summary>
        /// Raises the <see cref="BlinkModeChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnBlinkModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LedManager.PropertyBlinkMode);
        }

        /// <summary>
        /// Raises the <see cref="BlinkIntervalChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnBlinkIntervalChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            RaiseEvent(e, LedManager.PropertyBlinkInterval);
        }

        /// <inheritdoc />
        protected override void OnCursorChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();
            base.OnCursorChanged(e);
            // Cursor changes are also reported through PropertyChanged so bound clients see them.
            OnPropertyChanged(new PropertyChangedEventArgs("Cursor"));
        }

        /// <summary>
        /// Occurs when the blink mode changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the blink mode changes.")]
        public event System.EventHandler BlinkModeChanged
        {
            add { AddEventHandler(LedManager.PropertyBlinkMode, value); }
            remove { RemoveEventHandler(LedManager.PropertyBlinkMode, value); }
        }

        /// <summary>
        /// Occurs when the blink interval changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the blink interval changes.")]
        public event System.EventHandler BlinkIntervalChanged
        {
            add { AddEventHandler(LedManager.PropertyBlinkInterval, value); }
            remove { RemoveEventHandler(LedManager.PropertyBlinkInterval, value); }
        }

        /// <summary>
        /// Occurs when the LED style changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the LED style changes.")]
        public event System.EventHandler LedStyleChanged
        {
            add { AddEventHandler(LedManager.PropertyLedStyle, value); }
            remove { RemoveEventHandler(LedManager.PropertyLedStyle, value); }
        }
#endregion

        #region Cloning

        /// <summary>
        /// Creates a copy of this instance of the <see cref="Led"/> class.
        /// </summary>
        /// <returns>A copy of the current instance.</returns>
        public virtual object Clone()
        {
            ThrowExceptionIfDisposed();
            // The copy is a fresh Led, so it passes its own license check and handler wiring
            // before state is copied.
            Led newControl = new Led();

            ((ISupportInitialize)newControl).BeginInit();
            // Manager state and base state are copied between BeginInit and EndInit so the copy
            // applies them as one batch rather than reacting to each property.
            LedManager.Clone(newControl.LedManager);
            base.Clone(newControl);
            ((ISupportInitialize)newControl).EndInit();

            return newControl;
        }


        #endregion

        #region Property change events

        internal override void OnIPropertyChangedInternal(PropertyKey propertyKey)
        {
            string propertyName = GetPropertyName(propertyKey);
            // Keys with no public name are not reported through PropertyChanged.
            if (propertyName != null)
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        internal override string GetPropertyName(PropertyKey propertyKey)
        {
            // LedStyle is the only key named here; every other key falls back to the base class,
            // which may return null.
            if (propertyKey == LedManager.PropertyLedStyle)
                return "LedStyle";
            return base.GetPropertyName(propertyKey);
        }

        /// <summary>
        ///  Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="e">A <see cref="PropertyChangedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e);
        }

        /// <summary>
        /// Occurs when a property on the control changes.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when a property on the control changes.")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { AddEventHandler(ControlElement.EventPropertyChanged, value); }
            remove { RemoveEventHandler(ControlElement.EventPropertyChanged, value); }
        }

        /// <summary>
        /// Enables the base class property changed events on this instance of <see cref="Led"/>.
        /// </summary>
        public void EnableBasePropertyChangedEvents()
        {
            ThrowExceptionIfDisposed();
            // Bound inherited properties raise PropertyChanged from then on; LedArray turns this
            // on for its item template.
            BindInheritedProperties();
        }

        /// <summary>
        /// Disables the base class property changed events on this instance of <see cref="Led"/>.
        /// </summary>
        public void DisableBasePropertyChangedEvents()
        {
            ThrowExceptionIfDisposed();
            // Undoes EnableBasePropertyChangedEvents; LedArray calls it on its template while
            // disposing.
            UnbindProperties();
        }
        #endregion
    }
}
