/*
 * Provides an abstract Windows Forms control that shows a numeric value against a scale and acts
 * as a thin front end over a manager object built by CreateManager, which holds the actual state.
 * Each public property checks that the control is not disposed, validates its argument where rules
 * apply, and forwards to that manager. The constructor subscribes to the manager's property-change
 * notifications and events and routes them through virtual On methods into handler lists stored in
 * Events under the manager's keys, and Dispose removes the same subscriptions. A nested tip target
 * turns mouse hover and move into tooltip show and hide requests.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Security;
using System.Reflection;
using System.Globalization;
using System.Drawing.Design;
using System.Threading;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms.Internal;


using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms
{
    /// <include file='CommonDoc.xml' path='docs/block[@name="XmuNumericPointer"]/*' />
    [Designer("NationalInstruments.UI.Internal.Design.WindowsForms.NumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
    [DefaultProperty("Value")]
    [DefaultEvent("AfterChangeValue")]
    public abstract class NumericPointer : ControlBase, INumericPointer, INumericValueSource
    {
        /// <summary>
        /// Tooltip controller fed by the tip target made in the constructor; it is created once per
        /// control, disposed and set to null in Dispose, and no other member of this class reads
        /// it.
        /// </summary>
        private ToolTipController m_mouseHelper;

        #region Construction, Destruction, Initialization
        /// <include file='CommonDoc.xml' path='docs/block[@name="CtorNumericPointer"]/*' />
        protected NumericPointer()
            : base()
        {
            // Register property changed notifications
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyAutoDivisionSpacing, new PropertyChangedNotificationHandler(OnAutoDivisionSpacingChanged));
            // Each registration pairs a manager property key with the matching virtual On method,
            // so a change reported under that key ends up in RaiseEvent under the same key that
            // the public Changed event uses for its subscribers. Every key added here has a
            // matching RemoveHandler in Dispose, and the two lists must be kept in step when a
            // property is added.
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyRange, new PropertyChangedNotificationHandler(OnRangeChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyScaleType, new PropertyChangedNotificationHandler(OnScaleTypeChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyScaleLogBase, new PropertyChangedNotificationHandler(OnScaleLogBaseChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyScaleBaseLineColor, new PropertyChangedNotificationHandler(OnScaleBaseLineColorChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyScaleBaseLineVisible, new PropertyChangedNotificationHandler(OnScaleBaseLineVisibleChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyScaleBaseLineWidth, new PropertyChangedNotificationHandler(OnScaleBaseLineWidthChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyScaleVisible, new PropertyChangedNotificationHandler(OnScaleVisibleChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyValue, new PropertyChangedNotificationHandler(OnValueChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyOutOfRangeMode, new PropertyChangedNotificationHandler(OnOutOfRangeModeChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyAntiAliased, new PropertyChangedNotificationHandler(OnAntiAliasedChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyPointerColor, new PropertyChangedNotificationHandler(OnPointerColorChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyCoercionMode, new PropertyChangedNotificationHandler(OnCoercionModeChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyCoercionIntervalBase, new PropertyChangedNotificationHandler(OnCoercionIntervalBaseChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyCoercionInterval, new PropertyChangedNotificationHandler(OnCoercionIntervalChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyToolTipsEnabled, new PropertyChangedNotificationHandler(OnToolTipsEnabledChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyToolTipFormat, new PropertyChangedNotificationHandler(OnToolTipFormatChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyEditRangeNumericFormatMode, new PropertyChangedNotificationHandler(OnEditRangeNumericFormatModeChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyEditRangeDateTimeFormatMode, new PropertyChangedNotificationHandler(OnEditRangeDateTimeFormatModeChanged));
            PropertyChangedEvents.AddHandler(NumericPointerManager.PropertyEditRangeElapsedTimeFormat, new PropertyChangedNotificationHandler(OnEditRangeElapsedTimeFormatChanged));

            // Register control events.
            NumericPointerManager.BeforeChangeValue += new BeforeChangeNumericValueEventHandler(NumericPointerManager_BeforeChangeValue);
            // These subscriptions route manager events into this control. The value events and the
            // value-source events are subscribed separately, so the public BeforeChangeValue and
            // AfterChangeValue events and the INumericValueSource events keep separate handler
            // lists.
            NumericPointerManager.AfterChangeValue += new AfterChangeNumericValueEventHandler(NumericPointerManager_AfterChangeValue);
            NumericPointerManager.RangeFillsChanged += new CollectionChangeEventHandler(NumericPointerManager_RangeFillsChanged);
            NumericPointerManager.CustomDivisionsChanged += new CollectionChangeEventHandler(NumericPointerManager_CustomDivisionsChanged);
            NumericPointerManager.BeforeChangeValueSource += new BeforeChangeNumericValueEventHandler(NumericPointerManager_BeforeChangeValueSource);
            NumericPointerManager.AfterChangeValueSource += new AfterChangeNumericValueEventHandler(NumericPointerManager_AfterChangeValueSource);
            NumericPointerManager.ValueEnterRange += new ScaleRangeFillEventHandler(NumericPointerManager_ValueEnterRange);
            NumericPointerManager.ValueLeaveRange += new ScaleRangeFillEventHandler(NumericPointerManager_ValueLeaveRange);
            // The manager already exists at this point, since the lines above use it.
            // CreateControlTipTarget is virtual and runs inside this base constructor, so a
            // derived override executes before the derived class's own constructor body and cannot
            // rely on fields that body sets. The target it returns subscribes to this control's
            // MouseHover and MouseMove.
            m_mouseHelper = new ToolTipController(CreateControlTipTarget());
        }

        /// <summary>
        /// Factory override that fixes the manager type and wraps this control in a broker for it.
        /// The NumericPointerManager property casts Manager with as, so if this returned another
        /// manager type that property would give null and every forwarding member here would throw
        /// a NullReferenceException.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new NumericPointerManager(new WindowsFormsControlBroker(this));
        }

        /// <include file='CommonDoc.xml' path='docs/block[@name="DisposeBool"]/*' />
        protected override void Dispose(bool disposing)
        {
            // Subscriptions are removed only on an explicit Dispose; when disposing is false, only
            // base.Dispose runs.
            if (disposing)
            {
                // Locking on the control serializes concurrent Dispose calls, so the IsDisposed
                // test and the unsubscriptions below happen as one step.
                lock (this)
                {
                    // A later Dispose call, made after base.Dispose has marked the control
                    // disposed, finds IsDisposed true and skips all the removals below.
                    if (!IsDisposed)
                    {
                        // Set before any handler is removed, so the manager carries the disposing
                        // flag while the unsubscriptions below run.
                        NumericPointerManager.IsControlDisposing = true;

                        // Unregister control events.
                        NumericPointerManager.BeforeChangeValue -= new BeforeChangeNumericValueEventHandler(NumericPointerManager_BeforeChangeValue);
                        // Each removal builds a new delegate; removal still works because
                        // delegates compare equal when they have the same target and method, so
                        // this list must name exactly the handlers the constructor added.
                        NumericPointerManager.AfterChangeValue -= new AfterChangeNumericValueEventHandler(NumericPointerManager_AfterChangeValue);
                        NumericPointerManager.RangeFillsChanged -= new CollectionChangeEventHandler(NumericPointerManager_RangeFillsChanged);
                        NumericPointerManager.CustomDivisionsChanged -= new CollectionChangeEventHandler(NumericPointerManager_CustomDivisionsChanged);
                        NumericPointerManager.BeforeChangeValueSource -= new BeforeChangeNumericValueEventHandler(NumericPointerManager_BeforeChangeValueSource);
                        NumericPointerManager.AfterChangeValueSource -= new AfterChangeNumericValueEventHandler(NumericPointerManager_AfterChangeValueSource);
                        NumericPointerManager.ValueEnterRange -= new ScaleRangeFillEventHandler(NumericPointerManager_ValueEnterRange);
                        NumericPointerManager.ValueLeaveRange -= new ScaleRangeFillEventHandler(NumericPointerManager_ValueLeaveRange);

                        // Unregister property changed notifications
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyAutoDivisionSpacing, new PropertyChangedNotificationHandler(OnAutoDivisionSpacingChanged));
                        // Mirrors the constructor's AddHandler list key for key; the base-line
                        // width and visible keys are removed in the opposite order to their
                        // registration, which has no effect on removal. When a property is added
                        // to the constructor's list, its removal belongs here as well.
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyRange, new PropertyChangedNotificationHandler(OnRangeChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyScaleType, new PropertyChangedNotificationHandler(OnScaleTypeChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyScaleLogBase, new PropertyChangedNotificationHandler(OnScaleLogBaseChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyScaleBaseLineColor, new PropertyChangedNotificationHandler(OnScaleBaseLineColorChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyScaleBaseLineWidth, new PropertyChangedNotificationHandler(OnScaleBaseLineWidthChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyScaleBaseLineVisible, new PropertyChangedNotificationHandler(OnScaleBaseLineVisibleChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyScaleVisible, new PropertyChangedNotificationHandler(OnScaleVisibleChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyValue, new PropertyChangedNotificationHandler(OnValueChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyOutOfRangeMode, new PropertyChangedNotificationHandler(OnOutOfRangeModeChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyAntiAliased, new PropertyChangedNotificationHandler(OnAntiAliasedChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyPointerColor, new PropertyChangedNotificationHandler(OnPointerColorChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyCoercionMode, new PropertyChangedNotificationHandler(OnCoercionModeChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyCoercionIntervalBase, new PropertyChangedNotificationHandler(OnCoercionIntervalBaseChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyCoercionInterval, new PropertyChangedNotificationHandler(OnCoercionIntervalChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyToolTipsEnabled, new PropertyChangedNotificationHandler(OnToolTipsEnabledChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyToolTipFormat, new PropertyChangedNotificationHandler(OnToolTipFormatChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyEditRangeNumericFormatMode, new PropertyChangedNotificationHandler(OnEditRangeNumericFormatModeChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyEditRangeDateTimeFormatMode, new PropertyChangedNotificationHandler(OnEditRangeDateTimeFormatModeChanged));
                        PropertyChangedEvents.RemoveHandler(NumericPointerManager.PropertyEditRangeElapsedTimeFormat, new PropertyChangedNotificationHandler(OnEditRangeElapsedTimeFormatChanged));

                        // Dispose any disposable objects
                        if (m_mouseHelper != null)
                        {
                            // Disposing the controller and clearing the field leaves nothing for a
                            // repeated call to release here.
                            m_mouseHelper.Dispose();
                            m_mouseHelper = null;
                        }
                    }
                }
            }
            // Runs on every path, including the disposing-false path and a repeated call, so the
            // base class always gets to release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every member below reaches the manager through this cast. The as operator yields null
        /// instead of throwing when Manager is not a NumericPointerManager; the manager built by
        /// CreateManager above is one.
        /// </summary>
        private NumericPointerManager NumericPointerManager
        {
            get{return Manager as NumericPointerManager;}
        }
        #endregion

        #region Overrides

        /// <include file='CommonDoc.xml' path='docs/method[@name="ObjectToString"]/*' />
        public override string ToString()
        {
            // Throws on a disposed control before the manager is read, the same guard that each
            // property here starts with.
            ThrowExceptionIfDisposed();

            // Formats with the current culture, so a derived type named Meter holding 2.5 gives
            // "Meter: Value=2.5", and under a culture with a comma decimal separator "Meter:
            // Value=2,5". GetType gives the runtime derived type, never NumericPointer itself,
            // since the class is abstract.
            return string.Format(CultureInfo.CurrentCulture, "{0}: Value={1}", GetType().Name, Value);
        }

        #endregion

        #region Public Properties
        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerAutoDivisionSpacing"]/*' />
        [Category("Scale")]
        [Description("Indicates whether the scale automatically calculates the location of tick marks.")]
        public bool AutoDivisionSpacing
        {
            // Like every getter here, this checks for disposal and then returns the manager's
            // value; the control keeps no copy of its own.
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.AutoDivisionSpacing;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // No validation here; any bool is passed on, and a change reported under
                // PropertyAutoDivisionSpacing reaches OnAutoDivisionSpacingChanged through the
                // constructor's registration.
                NumericPointerManager.AutoDivisionSpacing = value;
            }
        }
        /// <summary>
        /// The Windows Forms designer finds ShouldSerializeX and ResetX methods by name through
        /// reflection, even when they are private. Each pair in this class delegates to the
        /// manager's ShouldSerializeValue and ResetValue with the property's key, so the manager
        /// decides what is written to designer code and what Reset restores.
        /// </summary>
        private bool ShouldSerializeAutoDivisionSpacing() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyAutoDivisionSpacing); }
        private void ResetAutoDivisionSpacing() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyAutoDivisionSpacing); }
        
        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerCustomDivisions"]/*' />
        [Category("Scale")]
        [Description("The collection of custom divisions on the scale.")]
        [MergableProperty(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public ScaleCustomDivisionCollection CustomDivisions { get{ ThrowExceptionIfDisposed(); return NumericPointerManager.CustomDivisions;}}

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerMajorDivisions"]/*' />
        [Category("Scale")]
        [Description("The major divisions on the scale.")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public ScaleLabeledDivisions MajorDivisions{ get{ ThrowExceptionIfDisposed(); return NumericPointerManager.MajorDivisions;}}

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerMinorDivisions"]/*' />
        [Category("Scale")]
        [Description("The minor divisions on the scale.")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public ScaleDivisions MinorDivisions{ get{ ThrowExceptionIfDisposed(); return NumericPointerManager.MinorDivisions;}}

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerRangeFills"]/*' />
        [Category("Scale")]
        [Description("The fills displayed on the scale.")]
        [MergableProperty(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public ScaleRangeFillCollection RangeFills{ get{ ThrowExceptionIfDisposed(); return NumericPointerManager.RangeFills;}}

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerRange"]/*' />
        [Category("Scale")]
        [Description("The minimum and maximum value of the scale.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Range Range
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.Range;
            }
            set
            {
                // The disposed check comes first, so a disposed control throws before any argument
                // validation runs.
                ThrowExceptionIfDisposed();

                // The checks run in order: null, then Range.Empty, then infinite ends. The manager
                // is assigned only after all three pass, so a rejected value leaves the current
                // range untouched.
                if(value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("Range");
                }

                // Range.Empty is refused even though it is a non-null object.
                if(value.Equals(Range.Empty))
                {
                    throw ExceptionBuilderBase.InvalidArgument("Range", string.Format("{0} must not be Range.Empty.", "Range"));
                }

                // A range from negative infinity to 10 throws here, as does a range from 0 to
                // positive infinity.
                if(double.IsNegativeInfinity(value.Minimum) || double.IsPositiveInfinity(value.Maximum))
                {
                    throw ExceptionBuilder.RangeDoesNotSupportSpecialValues("Range");
                }

                // Reached only by a non-null, non-empty range whose minimum is not negative
                // infinity and whose maximum is not positive infinity.
                NumericPointerManager.Range = value;
            }
        }
        private bool ShouldSerializeRange() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyRange); }
        private void ResetRange() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyRange); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerScaleType"]/*' />
        [Category("Scale")]
        [Description("The type of the scale.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.NumericPointerScaleTypeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        public ScaleType ScaleType
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ScaleType;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Enum.IsDefined refuses an integer cast to ScaleType that matches no member,
                // which the enum-typed parameter would otherwise accept; the thrown error carries
                // that integer.
                if (!Enum.IsDefined(typeof(ScaleType), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(ScaleType));
                }

                // Reached only by a defined ScaleType member.
                NumericPointerManager.ScaleType = value;
            }
        }
        private bool ShouldSerializeScaleType() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyScaleType); }
        private void ResetScaleType() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyScaleType); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerScaleLogBase"]/*' />
        [Category("Scale")]
        [Description("The base of the logarithm to use for a logarithmic scale.")]
        public double ScaleLogBase
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ScaleLogBase;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // The order decides which error is thrown. 1.0 and every value at or below zero,
                // including negative infinity, get the log-base error. NaN passes this test
                // because both comparisons with NaN are false, and it is caught by the next check,
                // as is positive infinity. For example, 10 and 0.5 pass, while 1.0 and -2 throw
                // here.
                if (value == 1.0 || value <= 0.0)
                {
                    throw ExceptionBuilder.LogBaseOutOfRange("value");
                }

                // Reached by NaN and by positive values other than 1; of these, only NaN and
                // positive infinity are refused.
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }

                // Reached only by a finite base above zero other than 1.
                NumericPointerManager.ScaleLogBase = value;
            }
        }
        private bool ShouldSerializeScaleLogBase() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyScaleLogBase); }
        private void ResetScaleLogBase() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyScaleLogBase); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerScaleBaseLineColor"]/*' />
        [Category("Scale")]
        [Description("The color of the base line connecting the tick marks.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [AmbientValue(typeof(Color), "")]
        public Color ScaleBaseLineColor
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ScaleBaseLineColor;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Any Color value is passed on without checks.
                NumericPointerManager.ScaleBaseLineColor = value;
            }
        }
        private bool ShouldSerializeScaleBaseLineColor() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyScaleBaseLineColor); }
        private void ResetScaleBaseLineColor() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyScaleBaseLineColor); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerScaleBaseLineVisible"]/*' />
        [Category("Scale")]
        [Description("Indicates whether the base line connecting the tick marks is displayed.")]
        public bool ScaleBaseLineVisible
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ScaleBaseLineVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();

                NumericPointerManager.ScaleBaseLineVisible = value;
            }
        }
        private bool ShouldSerializeScaleBaseLineVisible() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyScaleBaseLineVisible); }
        private void ResetScaleBaseLineVisible() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyScaleBaseLineVisible); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerScaleBaseLineWidth"]/*' />
        [Category("Scale")]
        [Description("The thickness of the base line connecting the tick marks.")]
        public int ScaleBaseLineWidth
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ScaleBaseLineWidth;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // The smallest accepted width is 1; 0 and every negative value throw, so the
                // manager never receives a width below 1 from this setter.
                if (value < 1)
                {
                    throw ExceptionBuilder.ArgumentOutOfRangeNegativeOrZero("value");
                }

                // Reached only by widths of 1 or more.
                NumericPointerManager.ScaleBaseLineWidth = value;
            }
        }
        private bool ShouldSerializeScaleBaseLineWidth() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyScaleBaseLineWidth); }
        private void ResetScaleBaseLineWidth() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyScaleBaseLineWidth); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerScaleVisible"]/*' />
        [Category("Scale")]
        [Description("Indicates whether the scale is displayed.")]
        public bool ScaleVisible
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ScaleVisible;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Any bool is passed on; OnScaleVisibleChanged raises ScaleVisibleChanged for
                // changes reported under PropertyScaleVisible.
                NumericPointerManager.ScaleVisible = value;
            }
        }
        private bool ShouldSerializeScaleVisible() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyScaleVisible); }
        private void ResetScaleVisible() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyScaleVisible); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerValue"]/*' />
        [Bindable(true)]
        [Category("Data")]
        [Description("The value of the control.")]
        public double Value
        {
            get
            {
                ThrowExceptionIfDisposed();

                // Reads the manager on each call, the same number that GetValue and the interface
                // GetValue return.
                return NumericPointerManager.Value;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // No check is made here, so NaN, infinities and values outside Range all reach the
                // manager. OutOfRangeMode and the coercion properties are also stored on the
                // manager, not here.
                NumericPointerManager.Value = value;
            }
        }
        
        /// <summary>
        /// Explicit interface member, so code holding the control as INumericValueSource reaches
        /// the protected GetValue, which reads the same manager value as the Value property.
        /// </summary>
        double INumericValueSource.GetValue()
        {
            return GetValue();
        }
        
        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerGetValue"]/*' />
        protected double GetValue()
        {
            // The explicit interface GetValue adds no check of its own and relies on this one.
            ThrowExceptionIfDisposed();
            
            return NumericPointerManager.Value;
        }
        
        /// <summary>
        /// Interface entry point for setting a value from a source; the action is handed on
        /// unchanged to SetValue and then to the manager's SetValueFromSource, without going
        /// through the Value setter.
        /// </summary>
        void INumericValueSource.SetValue(double value, Action action)
        {
            SetValue(value, action);
        }
        
        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerSetValue"]/*' />
        protected void SetValue(double value, Action action)
        {
            // Interface callers reach this check through the explicit SetValue above, which adds
            // none of its own.
            ThrowExceptionIfDisposed();
        
            // Uses the manager's SetValueFromSource, a separate method from the Value setter, and
            // passes the caller's action along with the value.
            NumericPointerManager.SetValueFromSource(value, action);
        }
        
        private bool ShouldSerializeValue() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyValue); }
        private void ResetValue() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyValue); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerOutOfRangeMode"]/*' />
        [Category("Behavior")]
        [Description("Specifies the behavior of the control when the value is set outside the limits of the range.")]
        public NumericOutOfRangeMode OutOfRangeMode
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.OutOfRangeMode;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Same guard as ScaleType: an integer cast to NumericOutOfRangeMode that names no
                // member throws before the manager is touched.
                if (!Enum.IsDefined(typeof(NumericOutOfRangeMode), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericOutOfRangeMode));
                }

                // Reached only by a defined NumericOutOfRangeMode member.
                NumericPointerManager.OutOfRangeMode = value;
            }
        }
        private bool ShouldSerializeOutOfRangeMode() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyOutOfRangeMode); }
        private void ResetOutOfRangeMode() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyOutOfRangeMode); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerAntiAliased"]/*' />
        [Category("Appearance")]
        [Description("Indicates whether the control draws anti-aliased.")]
        public bool AntiAliased
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.AntiAliased;
            }
            set
            {
                ThrowExceptionIfDisposed();

                NumericPointerManager.AntiAliased = value;
            }
        }
        private bool ShouldSerializeAntiAliased() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyAntiAliased); }
        private void ResetAntiAliased() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyAntiAliased); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerPointerColor"]/*' />
        [Category("Appearance")]
        [Description("The color of the pointer on the control.")]
        public Color PointerColor
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.PointerColor;
            }
            set
            {
                ThrowExceptionIfDisposed();

                NumericPointerManager.PointerColor = value;
            }
        }
        private bool ShouldSerializePointerColor() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyPointerColor); }
        private void ResetPointerColor() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyPointerColor); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerCoercionMode"]/*' />
        [Category("Behavior")]
        [Description("The mode used to coerce the value of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public NumericCoercionMode CoercionMode
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.CoercionMode;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Null is refused; any other mode is passed on without further checks.
                if(value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                NumericPointerManager.CoercionMode = value;
            }
        }
        private bool ShouldSerializeCoercionMode() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyCoercionMode); }
        private void ResetCoercionMode() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyCoercionMode); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerCoercionIntervalBase"]/*' />
        [Category("Behavior")]
        [Description("The base of the interval used for coercing the value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [AmbientValue(double.NaN)]
        public double CoercionIntervalBase
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.CoercionIntervalBase;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Only infinities are refused. NaN passes, and the property declares double.NaN as
                // its ambient value; any finite value, including zero and negatives, goes to the
                // manager.
                if (double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeInfinity("value");
                }

                // Reached by NaN and by every finite value.
                NumericPointerManager.CoercionIntervalBase = value;
            }
        }
        private bool ShouldSerializeCoercionIntervalBase() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyCoercionIntervalBase); }
        private void ResetCoercionIntervalBase() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyCoercionIntervalBase); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerCoercionInterval"]/*' />
        [Category("Behavior")]
        [Description("The interval used for coercing the value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public double CoercionInterval
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.CoercionInterval;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Unlike CoercionIntervalBase, NaN is refused here along with both infinities,
                // before the zero test. A negative finite interval such as -0.5 passes both
                // checks.
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }

                // Coming after the NaN check keeps the two errors distinct: NaN or infinity
                // reports one error, and 0.0 reports a plain out-of-range error. Negative zero
                // compares equal to 0.0 and is refused too.
                if(value == 0.0)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                }

                // Reached only by finite, non-zero intervals.
                NumericPointerManager.CoercionInterval = value;
            }
        }
        private bool ShouldSerializeCoercionInterval() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyCoercionInterval); }
        private void ResetCoercionInterval() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyCoercionInterval); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerEditRangeNumericFormatMode"]/*' />
        [Category("Behavior")]
        [Description("The mode used to format the value that is displayed when you click on an editable minimum or maximum value label.")]
        public NumericFormatMode EditRangeNumericFormatMode
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.EditRangeNumericFormatMode;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Null is refused; any other mode is passed on.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                NumericPointerManager.EditRangeNumericFormatMode = value;
            }
        }
        private bool ShouldSerializeEditRangeNumericFormatMode() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyEditRangeNumericFormatMode); }
        private void ResetEditRangeNumericFormatMode() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyEditRangeNumericFormatMode); }


        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerEditRangeElapsedTimeFormat"]/*' />
        [Category("Behavior")]
        [Description("The format used to display the value you click on an editable minimum or maximum value label.")]
        [Editor("NationalInstruments.UI.Internal.Design.ElapsedTimeFormatEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.Drawing.Design.UITypeEditor))]
        public string EditRangeElapsedTimeFormat
        {
            get
            {
                ThrowExceptionIfDisposed();

                // The manager stores a FormatString, and this property exposes only its format
                // text: the getter returns Format, and the setter wraps the text in a new
                // FormatString.
                return NumericPointerManager.EditRangeElapsedTimeFormat.Format;
            }
            set
            {
                ThrowExceptionIfDisposed();

                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                // Setting an identical string again skips the assignment, so no new FormatString
                // is made and the manager sees no assignment.
                if (NumericPointerManager.EditRangeElapsedTimeFormat.Format != value)
                {
                    // Always builds the FormatString in ElapsedTime mode, whatever mode the stored
                    // value had.
                    NumericPointerManager.EditRangeElapsedTimeFormat = new FormatString(FormatStringMode.ElapsedTime, value);
                }
            }
        }
        private bool ShouldSerializeEditRangeElapsedTimeFormat() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyEditRangeElapsedTimeFormat); }
        private void ResetEditRangeElapsedTimeFormat() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyEditRangeElapsedTimeFormat); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerEditRangeDateTimeFormatMode"]/*' />
        [Category("Behavior")]
        [Description("The mode used to format the value that is displayed when you click on an editable minimum or maximum value label.")]
        public DateTimeFormatMode EditRangeDateTimeFormatMode
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.EditRangeDateTimeFormatMode;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // Null is refused; any other mode is passed on.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }

                NumericPointerManager.EditRangeDateTimeFormatMode = value;
            }
        }
        private bool ShouldSerializeEditRangeDateTimeFormatMode() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyEditRangeDateTimeFormatMode); }
        private void ResetEditRangeDateTimeFormatMode() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyEditRangeDateTimeFormatMode); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerToolTipsEnabled"]/*' />
        [Category("Behavior")]
        [Description("Indicates if the value of the control is shown in a tooltip when the mouse hovers over the pointer.")]
        public bool ToolTipsEnabled
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ToolTipsEnabled;
            }
            // The tip target reads this flag on every hover, so turning it off stops new show
            // requests, while mouse moves still send hide requests.
            set
            {
                ThrowExceptionIfDisposed();

                NumericPointerManager.ToolTipsEnabled = value;
            }
        }
        private bool ShouldSerializeToolTipsEnabled() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyToolTipsEnabled); }
        private void ResetToolTipsEnabled() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyToolTipsEnabled); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerToolTipFormat"]/*' />
        [Category("Behavior")]
        [Description("The format string used to format the value displayed in the tooltip.")]
        [AmbientValue(null)]
        public FormatString ToolTipFormat
        {
            get
            {
                ThrowExceptionIfDisposed();

                return NumericPointerManager.ToolTipFormat;
            }
            set
            {
                ThrowExceptionIfDisposed();

                // The tip target reads this format each time it builds tooltip text, so a change
                // takes effect on the next hover.
                NumericPointerManager.ToolTipFormat = value;
            }
        }
        private bool ShouldSerializeToolTipFormat() { return NumericPointerManager.ShouldSerializeValue(NumericPointerManager.PropertyToolTipFormat); }
        private void ResetToolTipFormat() { NumericPointerManager.ResetValue(NumericPointerManager.PropertyToolTipFormat); }

        /// <include file='CommonDoc.xml' path='docs/property[@name="XmuNumericPointerInteractionMouseCursors"]/*' />
        [Category("Appearance")]
        [Description("The mouse cursors used for different interactions with the numeric pointer control.")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public NumericPointerInteractionMouseCursors InteractionMouseCursors
        {
           // Read-only; the cursors object comes from the manager and is serialized as content, so
           // the designer edits its members instead of replacing the object.
           get
           { 
               ThrowExceptionIfDisposed();

               return NumericPointerManager.InteractionMouseCursors;
           }
        }
        #endregion

        #region Events
        /// <summary>
        /// Public subscriptions go into Events under EventBeforeChangeValue. The manager's
        /// BeforeChangeValue reaches them through the constructor's subscription and the virtual
        /// OnBeforeChangeValue, so a derived override that skips the base call also keeps this
        /// event from firing.
        /// </summary>
        [Category("Action")]
        [Description("Occurs before the value changes, allowing for the change event to be canceled.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuBeforeChangeValue"]/*' />
        public event BeforeChangeNumericValueEventHandler BeforeChangeValue
        {
            add{ AddEventHandler(NumericPointerManager.EventBeforeChangeValue, value);}
            remove{ RemoveEventHandler(NumericPointerManager.EventBeforeChangeValue, value);}
        }
        
        /// <summary>
        /// Explicit interface event with its own key, EventBeforeChangeValueSource, so handlers
        /// added through INumericValueSource never run for the public BeforeChangeValue, and the
        /// reverse; NumericPointerManager_BeforeChangeValueSource raises them directly.
        /// </summary>
        event BeforeChangeNumericValueEventHandler INumericValueSource.BeforeChangeValue
        {
            add{ AddEventHandler(NumericPointerManager.EventBeforeChangeValueSource, value);}
            remove{ RemoveEventHandler(NumericPointerManager.EventBeforeChangeValueSource, value);}
        }

        /// <summary>
        /// Same pattern as BeforeChangeValue, under EventAfterChangeValue, raised from
        /// OnAfterChangeValue.
        /// </summary>
        [Category("Action")]
        [Description("Occurs after the value has changed.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuAfterChangeValue"]/*' />
        public event AfterChangeNumericValueEventHandler AfterChangeValue
        {
            add{ AddEventHandler(NumericPointerManager.EventAfterChangeValue, value);}
            remove{ RemoveEventHandler(NumericPointerManager.EventAfterChangeValue, value);}
        }
        
        /// <summary>
        /// Interface counterpart of AfterChangeValue, kept under EventAfterChangeValueSource and
        /// raised directly by NumericPointerManager_AfterChangeValueSource.
        /// </summary>
        event AfterChangeNumericValueEventHandler INumericValueSource.AfterChangeValue
        {
            add{ AddEventHandler(NumericPointerManager.EventAfterChangeValueSource, value);}
            remove{ RemoveEventHandler(NumericPointerManager.EventAfterChangeValueSource, value);}
        }

        /// <summary>
        /// Handlers stored under EventRangeFillsChanged run when the manager's RangeFillsChanged
        /// fires, through NumericPointerManager_RangeFillsChanged and OnRangeFillsChanged.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the content of the range fill collection changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuMinorDivisionsRangeFillsChanged"]/*' />
        public event CollectionChangeEventHandler RangeFillsChanged
        {
            add { AddEventHandler(NumericPointerManager.EventRangeFillsChanged, value); }
            remove { RemoveEventHandler(NumericPointerManager.EventRangeFillsChanged, value); }
        }

        /// <summary>
        /// Same route as RangeFillsChanged, under EventCustomDivisionsChanged, raised through
        /// OnCustomDivisionsChanged.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the content of the custom divisions collection changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerCustomDivisionsChanged"]/*' />
        public event CollectionChangeEventHandler CustomDivisionsChanged
        {
            add { AddEventHandler(NumericPointerManager.EventCustomDivisionsChanged, value); }
            remove { RemoveEventHandler(NumericPointerManager.EventCustomDivisionsChanged, value); }
        }

        /// <summary>
        /// Stored under EventValueEnterRange; OnValueEnterRange raises it through
        /// RaiseScaleRangeFillEvent with this control as sender.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the value changes such that the Value enters the range of a ScaleRangeFill in RangeFills collection.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerValueEnterRange"]/*' />
        public event ScaleRangeFillEventHandler ValueEnterRange
        {
            add { AddEventHandler(NumericPointerManager.EventValueEnterRange, value); }
            remove { RemoveEventHandler(NumericPointerManager.EventValueEnterRange, value); }
        }
        
        /// <summary>
        /// Stored under EventValueLeaveRange and raised the same way as ValueEnterRange, through
        /// OnValueLeaveRange.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the value changes such that the Value exits the range of a ScaleRangeFill in RangeFills collection.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerValueLeaveRange"]/*' />
        public event ScaleRangeFillEventHandler ValueLeaveRange
        {
            add { AddEventHandler(NumericPointerManager.EventValueLeaveRange, value); }
            remove { RemoveEventHandler(NumericPointerManager.EventValueLeaveRange, value); }
        }

        /// <summary>
        /// From here on, each Changed event uses the manager's property key itself as its event
        /// key. That is the same key the constructor registers with PropertyChangedEvents and the
        /// matching On method passes to RaiseEvent, so swapping or renaming a key in any of these
        /// three places disconnects the event.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the auto division spacing changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerAutoDivisionSpacingChanged"]/*' />
        public event EventHandler AutoDivisionSpacingChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyAutoDivisionSpacing, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyAutoDivisionSpacing, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the range changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerRangeChanged"]/*' />
        public event EventHandler RangeChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyRange, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyRange, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the scale type changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerScaleTypeChanged"]/*' />
        public event EventHandler ScaleTypeChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyScaleType, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyScaleType, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the scale log base changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerScaleLogBaseChanged"]/*' />
        public event EventHandler ScaleLogBaseChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyScaleLogBase, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyScaleLogBase, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the scale base line color changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerScaleBaseLineColorChanged"]/*' />
        public event EventHandler ScaleBaseLineColorChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyScaleBaseLineColor, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyScaleBaseLineColor, value); }
        }


        [Category("Property Changed")]
        [Description("Occurs when the visibility of the scale base line changes.")]      
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerScaleBaseLineVisibleChanged"]/*' />
        public event EventHandler ScaleBaseLineVisibleChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyScaleBaseLineVisible, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyScaleBaseLineVisible, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the scale base line width changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerScaleBaseLineWidthChanged"]/*' />
        public event EventHandler ScaleBaseLineWidthChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyScaleBaseLineWidth, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyScaleBaseLineWidth, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the visibility of the scale changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerScaleVisibleChanged"]/*' />
        public event EventHandler ScaleVisibleChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyScaleVisible, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyScaleVisible, value); }
        }

        /// <summary>
        /// ValueChanged is keyed by PropertyValue and raised by OnValueChanged. It is separate from
        /// AfterChangeValue, which is keyed by EventAfterChangeValue and carries
        /// AfterChangeNumericValueEventArgs; a handler that needs those args subscribes to
        /// AfterChangeValue.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the value changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerValueChanged"]/*' />
        public event EventHandler ValueChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyValue, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyValue, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the out of range mode changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerOutOfRangeModeChanged"]/*' />
        public event EventHandler OutOfRangeModeChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyOutOfRangeMode, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyOutOfRangeMode, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the anti-aliased value changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerAntiAliasedChanged"]/*' />
        public event EventHandler AntiAliasedChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyAntiAliased, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyAntiAliased, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the pointer color changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerPointerColorChanged"]/*' />
        public event EventHandler PointerColorChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyPointerColor, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyPointerColor, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the coercion mode changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerCoercionModeChanged"]/*' />
        public event EventHandler CoercionModeChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyCoercionMode, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyCoercionMode, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the coercion interval base changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerCoercionIntervalBaseChanged"]/*' />
        public event EventHandler CoercionIntervalBaseChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyCoercionIntervalBase, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyCoercionIntervalBase, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the coercion interval changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerCoercionIntervalChanged"]/*' />
        public event EventHandler CoercionIntervalChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyCoercionInterval, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyCoercionInterval, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the tooltip enabled value changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerToolTipsEnabledChanged"]/*' />
        public event EventHandler ToolTipsEnabledChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyToolTipsEnabled, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyToolTipsEnabled, value); }
        }

        [Category("Property Changed")]
        [Description("Occurs when the tooltip format changes.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerToolTipFormatChanged"]/*' />
        public event EventHandler ToolTipFormatChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyToolTipFormat, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyToolTipFormat, value); }
        }


        [Category("Property Changed")]
        [Description("Occurs when the numeric mode used to format the value that is displayed when you click an editable minimum or maximum value label on a scale.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerEditRangeNumericFormatModeChanged"]/*' />
        public event EventHandler EditRangeNumericFormatModeChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyEditRangeNumericFormatMode, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyEditRangeNumericFormatMode, value); }
        }

        
        [Category("Property Changed")]
        [Description("Occurs when the date-time mode used to format the value that is displayed when you click an editable minimum or maximum value label on a scale.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerEditRangeDateTimeFormatModeChanged"]/*' />
        public event EventHandler EditRangeDateTimeFormatModeChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyEditRangeDateTimeFormatMode, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyEditRangeDateTimeFormatMode, value); }
        }

        /// <summary>
        /// The three EditRange events follow the same key rule. This one is tied to the
        /// elapsed-time format object, which the EditRangeElapsedTimeFormat setter replaces only
        /// when the text differs.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the elapsed time format used to format the value that is displayed when you click an editable minimum or maximum value label on a scale.")]
        /// <include file='CommonDoc.xml' path='docs/event[@name="XmuNumericPointerEditRangeElapsedTimeFormatChanged"]/*' />
        public event EventHandler EditRangeElapsedTimeFormatChanged
        {
            add { AddEventHandler(NumericPointerManager.PropertyEditRangeElapsedTimeFormat, value); }
            remove { RemoveEventHandler(NumericPointerManager.PropertyEditRangeElapsedTimeFormat, value); }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Each manager event lands in a private handler that calls the matching virtual On method,
        /// so derived classes can react or suppress by overriding; the manager's sender is dropped,
        /// and the On method raises with this control as sender.
        /// </summary>
        private void NumericPointerManager_BeforeChangeValue(object sender, BeforeChangeNumericValueEventArgs e)
        {
            OnBeforeChangeValue(e);
        }
        /// <summary>
        /// Same forwarding as for BeforeChangeValue: the manager's after-change args go to the
        /// virtual OnAfterChangeValue.
        /// </summary>
        private void NumericPointerManager_AfterChangeValue(object sender, AfterChangeNumericValueEventArgs e)
        {
            OnAfterChangeValue(e);
        }
        /// <summary>
        /// Collection changes reported by the manager pass their args unchanged to the virtual On
        /// method.
        /// </summary>
        private void NumericPointerManager_RangeFillsChanged(object sender, CollectionChangeEventArgs e)
        {
            OnRangeFillsChanged(e);
        }
        private void NumericPointerManager_CustomDivisionsChanged(object sender, CollectionChangeEventArgs e)
        {
            OnCustomDivisionsChanged(e);
        }
        /// <summary>
        /// Invokes the interface subscribers directly, without a virtual hook, passing this control
        /// as sender and the manager's args object as it arrived. The as cast gives null when no
        /// handler is stored under the key, and then nothing runs.
        /// </summary>
        void NumericPointerManager_BeforeChangeValueSource(object sender, BeforeChangeNumericValueEventArgs e)
        {
            var eventHandler = Events[NumericPointerManager.EventBeforeChangeValueSource] as BeforeChangeNumericValueEventHandler;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        /// <summary>
        /// Same direct raise as the before-change source handler, under
        /// EventAfterChangeValueSource.
        /// </summary>
        void NumericPointerManager_AfterChangeValueSource(object sender, AfterChangeNumericValueEventArgs e)
        {
            var eventHandler = Events[NumericPointerManager.EventAfterChangeValueSource] as AfterChangeNumericValueEventHandler;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }
        /// <summary>
        /// Shared by ValueEnterRange and ValueLeaveRange; the key picks the list, and a missing
        /// entry gives null from the as cast, so nothing is raised.
        /// </summary>
        private void RaiseScaleRangeFillEvent(object eventKey, ScaleRangeFillEventArgs e)
        {
            ScaleRangeFillEventHandler eventHandler = Events[eventKey] as ScaleRangeFillEventHandler;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }
        /// <summary>
        /// Range entry and exit from the manager go to the virtual On methods, which add the
        /// disposed check and pick the key.
        /// </summary>
        private void NumericPointerManager_ValueEnterRange(object sender, ScaleRangeFillEventArgs e)
        {
            OnValueEnterRange(e);
        }
        private void NumericPointerManager_ValueLeaveRange(object sender, ScaleRangeFillEventArgs e)
        {
            OnValueLeaveRange(e);
        }
        #endregion

        #region Methods
        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnBeforeChangeValue"]/*' />
        protected virtual void OnBeforeChangeValue(BeforeChangeNumericValueEventArgs e)
        {
            ThrowExceptionIfDisposed();

            // Events gives null for a key with no handlers, so this null test is what makes
            // raising with no subscribers do nothing.
            BeforeChangeNumericValueEventHandler eventHandler = Events[NumericPointerManager.EventBeforeChangeValue] as BeforeChangeNumericValueEventHandler;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnAfterChangeValue"]/*' />
        protected virtual void OnAfterChangeValue(AfterChangeNumericValueEventArgs e)
        {
            ThrowExceptionIfDisposed();

            // Same lookup as OnBeforeChangeValue, under EventAfterChangeValue.
            AfterChangeNumericValueEventHandler eventHandler = Events[NumericPointerManager.EventAfterChangeValue] as AfterChangeNumericValueEventHandler;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnRangeFillsChanged"]/*' />
        protected virtual void OnRangeFillsChanged(CollectionChangeEventArgs e)
        {
            // Collection-change raising is delegated to RaiseCollectionChangeEvent with the
            // collection's event key.
            RaiseCollectionChangeEvent(e, NumericPointerManager.EventRangeFillsChanged);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuMinorDivisionsRangeFillsChanged"]/*' />
        protected virtual void OnCustomDivisionsChanged(CollectionChangeEventArgs e)
        {
            // Same delegation as OnRangeFillsChanged, with the custom divisions key.
            RaiseCollectionChangeEvent(e, NumericPointerManager.EventCustomDivisionsChanged);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnValueEnterRange"]/*' />
        protected virtual void OnValueEnterRange(ScaleRangeFillEventArgs e)
        {
            ThrowExceptionIfDisposed();

            // The range-fill args from the manager reach subscribers unchanged.
            RaiseScaleRangeFillEvent(NumericPointerManager.EventValueEnterRange, e);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnValueLeaveRange"]/*' />
        protected virtual void OnValueLeaveRange(ScaleRangeFillEventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseScaleRangeFillEvent(NumericPointerManager.EventValueLeaveRange, e);
        }


        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnAutoDivisionSpacingChanged"]/*' />
        protected virtual void OnAutoDivisionSpacingChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            // Each property On method has the same two steps: the disposed check, then RaiseEvent
            // with the property key shared with the public Changed event. An override must call
            // the base to keep that event firing.
            RaiseEvent(e, NumericPointerManager.PropertyAutoDivisionSpacing);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnRangeChanged"]/*' />
        protected virtual void OnRangeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyRange);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnScaleTypeChanged"]/*' />
        protected virtual void OnScaleTypeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyScaleType);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnScaleLogBaseChanged"]/*' />
        protected virtual void OnScaleLogBaseChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyScaleLogBase);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnScaleBaseLineColorChanged"]/*' />
        protected virtual void OnScaleBaseLineColorChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyScaleBaseLineColor);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnScaleBaseLineVisibleChanged"]/*' />
        protected virtual void OnScaleBaseLineVisibleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyScaleBaseLineVisible);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnScaleVisibleChanged"]/*' />
        protected virtual void OnScaleVisibleChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyScaleVisible);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnScaleBaseLineWidthChanged"]/*' />
        protected virtual void OnScaleBaseLineWidthChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyScaleBaseLineWidth);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnValueChanged"]/*' />
        protected virtual void OnValueChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            // Reached through the PropertyValue registration in the constructor; AfterChangeValue
            // is raised separately through OnAfterChangeValue.
            RaiseEvent(e, NumericPointerManager.PropertyValue);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnOutOfRangeModeChanged"]/*' />
        protected virtual void OnOutOfRangeModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyOutOfRangeMode);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnAntiAliasedChanged"]/*' />
        protected virtual void OnAntiAliasedChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyAntiAliased);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnPointerColorChanged"]/*' />
        protected virtual void OnPointerColorChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyPointerColor);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnCoercionModeChanged"]/*' />
        protected virtual void OnCoercionModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyCoercionMode);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnCoercionIntervalBaseChanged"]/*' />
        protected virtual void OnCoercionIntervalBaseChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyCoercionIntervalBase);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnCoercionIntervalChanged"]/*' />
        protected virtual void OnCoercionIntervalChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyCoercionInterval);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnToolTipsEnabledChanged"]/*' />
        protected virtual void OnToolTipsEnabledChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyToolTipsEnabled);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnToolTipFormatChanged"]/*' />
        protected virtual void OnToolTipFormatChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyToolTipFormat);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnEditRangeNumericFormatModeChanged"]/*' />
        protected virtual void OnEditRangeNumericFormatModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyEditRangeNumericFormatMode);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnEditRangeDateTimeFormatModeChanged"]/*' />
        protected virtual void OnEditRangeDateTimeFormatModeChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            RaiseEvent(e, NumericPointerManager.PropertyEditRangeDateTimeFormatMode);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerOnEditRangeElapsedTimeFormatChanged"]/*' />
        protected virtual void OnEditRangeElapsedTimeFormatChanged(EventArgs e)
        {
            ThrowExceptionIfDisposed();

            // Last of the property On methods; its key ties it to
            // EditRangeElapsedTimeFormatChanged.
            RaiseEvent(e, NumericPointerManager.PropertyEditRangeElapsedTimeFormat);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerMovePrevious"]/*' />
        public bool MovePrevious()
        {
            ThrowExceptionIfDisposed();

            // Public stepping goes to the manager's MovePrevious; the bool comes straight from the
            // manager and is not interpreted here.
            return NumericPointerManager.MovePrevious();
        }

        bool INumericValueSource.MovePrevious(Action action)
        {
            ThrowExceptionIfDisposed();

            // The interface version passes the action to MovePreviousFromSource, keeping source
            // calls on their own manager method in the same way SetValue uses SetValueFromSource.
            return NumericPointerManager.MovePreviousFromSource(action);
        }
        
        /// <include file='CommonDoc.xml' path='docs/method[@name="XmuNumericPointerMoveNext"]/*' />
        public bool MoveNext()
        {
            ThrowExceptionIfDisposed();

            // Public stepping forward, returning the manager's bool unchanged.
            return NumericPointerManager.MoveNext();
        }

        bool INumericValueSource.MoveNext(Action action)
        {
            ThrowExceptionIfDisposed();

            // Source counterpart of MoveNext; the action goes to MoveNextFromSource.
            return NumericPointerManager.MoveNextFromSource(action);
        }
        
        /// <summary>
        /// Explicit INumericPointer member that returns the protected GetStyle result, so interface
        /// callers get the style while GetStyle stays protected for derived classes.
        /// </summary>
        NumericPointerStyle INumericPointer.GetStyle()
        {
            return GetStyle();
        } 
        
        /// <include file='CommonDoc.xml' path='docs/method[@name="XmlNumericPointerGetStyle"]/*' />
        protected NumericPointerStyle GetStyle()
        {
            ThrowExceptionIfDisposed();

            // Returns whatever the manager's Style property gives.
            return NumericPointerManager.Style;
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="OnGetService"]/*' />
        protected override object GetService(Type service)
        {
            // IsAssignableFrom is true when the requested type is IDivisionDataProvider or a type
            // it derives from or implements; for example, a request for typeof(object) matches
            // here and returns the manager. The manager is also returned for the graphics-creation
            // service below.
            if (service.IsAssignableFrom(typeof(IDivisionDataProvider)))
            {
                return NumericPointerManager;
            }
            else if (service.IsAssignableFrom(typeof(Restricted.IGraphicsCreationService)))
            {
                return NumericPointerManager;
            }
            // Any other request goes to the base class.
            return base.GetService(service);
        }

        /// <include file='CommonDoc.xml' path='docs/method[@name="OnIsInputKey"]/*' />
        protected override bool IsInputKey(Keys keyData)
        {
            // Returns true when keyData contains the bits of Down, Left, Up or Right, so arrow
            // keys, also with modifiers such as Shift, reach the control's own key handling
            // instead of moving focus. When none of the tests match it returns false without
            // consulting the base class.
            if ((keyData & Keys.Down) == Keys.Down ||
                (keyData & Keys.Left) == Keys.Left ||
                (keyData & Keys.Up) == Keys.Up ||
                (keyData & Keys.Right) == Keys.Right)
            {
                return true;
            }
            
            return false;
        }
        #endregion

        #region ControlTipMouse methods
        /// <summary>
        /// Virtual factory called once from the constructor; derived controls can return a
        /// ControlTipTarget subclass that overrides GetValueAt and FormatValueText.
        /// </summary>
        internal virtual ControlTipTarget CreateControlTipTarget()
        {
            return new ControlTipTarget(this);
        }

        /// <summary>
        /// Links the owning control's mouse events to the tooltip controller: a hover produces a
        /// show request with formatted value text, and any mouse move produces a hide request, both
        /// sent through RaiseRequest.
        /// </summary>
        internal class ControlTipTarget : ControlEventSourceBase
        {
            /// <summary>
            /// The owning control; set in the constructor and cleared to null on disposal, after
            /// which GetOwner returns null.
            /// </summary>
            NumericPointer m_control;
            

            public ControlTipTarget(NumericPointer control)
                : base(control)
            {
                m_control = control;
                // The control's events hold delegates to this target, so the control keeps it
                // reachable until DisposeResources removes both handlers.
                m_control.MouseHover += new EventHandler(this.OnMyMouseHover);
                m_control.MouseMove += new MouseEventHandler(m_control_MouseMove);
            }

            /// <include file='CommonDoc.xml' path='docs/method[@name="NumericPointerMouseHelper.Dispose(bool)"]/*' />
            protected override void DisposeResources(bool disposing)
            {
                // Only explicit disposal unsubscribes; base.DisposeResources runs in every case.
                if (disposing)
                {
                    lock (this)
                    {
                        // The lock and the IsDisposed test make a repeated call skip the removals,
                        // which would otherwise dereference the cleared m_control.
                        if (!IsDisposed())
                        {
                            m_control.MouseHover -= new EventHandler(this.OnMyMouseHover);
                            m_control.MouseMove -= new MouseEventHandler(m_control_MouseMove);
                            // Cleared after both handlers are removed, so the target no longer
                            // holds the control.
                            m_control = null;
                        }
                    }
                }

                base.DisposeResources(disposing);
            }

            /// <include file='CommonDoc.xml' path='docs/property[@name="NumericPointerMouseHelper.Control"]/*' />
            protected NumericPointer GetOwner()
            {
                // Gives derived targets access to the owning control; returns null once the target
                // is disposed.
                return m_control;
            }

            private void OnMyMouseHover(object sender, EventArgs e)
            {
                // MousePosition is in screen coordinates, and PointToClient converts it to the
                // control's client area. For example, with the client origin at screen (100, 200),
                // a cursor at (130, 250) becomes (30, 50), which is passed to GetValueAt and sent
                // with the tip.
                Point customPoint = m_control.PointToClient(Control.MousePosition);
                // The enabled flag is read on every hover, so while tooltips are off no text is
                // built and no request is raised.
                if (m_control.ToolTipsEnabled)
                {
                    // GetValueAt maps the point to a value. In this base class it always returns
                    // NaN, so FormatValueText gives an empty string unless a derived target
                    // overrides GetValueAt.
                    String toolTipText = this.FormatValueText(this.GetValueAt(customPoint.X, customPoint.Y));
                    // The show request carries the text and the client point; it is raised even
                    // when the text is empty.
                    RaiseRequest(ToolTipRequestEventArgs.Show(toolTipText, customPoint));
                }
            }

            /// <include file='CommonDoc.xml' path='docs/method[@name="NumericPointerMouseHelper.OnGetControlTipText"]/*' />
            protected virtual string FormatValueText(double plotIndex)
            {                
                // Kept when the input is NaN, so a point with no value yields empty text instead
                // of a formatted NaN.
                string retValue = String.Empty;

                if (!double.IsNaN(plotIndex))
                {
                    FormatString format = m_control.ToolTipFormat;
                    // The composite format "{0}" around an already formatted string returns that
                    // string unchanged; the numeric formatting itself comes from
                    // ToolTipFormat.FormatDouble.
                    retValue = string.Format(Thread.CurrentThread.CurrentCulture, "{0}", format.FormatDouble(plotIndex));
                }
                return retValue;
                
            }

            /// <include file='CommonDoc.xml' path='docs/method[@name="NumericPointerMouseHelper.OnGetPlotIndex"]/*' />
            protected virtual double GetValueAt(int x, int y)
            {
                // Base behavior: no point maps to a value. Derived targets override this to report
                // the value under (x, y).
                return double.NaN;
            }

            void m_control_MouseMove(object sender, MouseEventArgs e)
            {
                // Any mouse movement over the control asks for the tip to be hidden, so a tip
                // shown on hover goes away as soon as the cursor moves.
                RaiseRequest(ToolTipRequestEventArgs.Hide());
            }
        }

        #endregion
    }
}
