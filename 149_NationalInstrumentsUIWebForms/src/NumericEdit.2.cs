using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NationalInstruments.UI.WebForms.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// Represents an Measurement Studio Web Forms numeric edit control to display and edit numeric values.
    /// </summary>
    [ToolboxItem("NationalInstruments.UI.Internal.Design.WebForms.WebFormsToolboxItem, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [Description("A Measurement Studio Web Forms numeric edit control to display and edit numeric values.")]
    [DefaultEvent("AfterChangeValue")]
    [DefaultProperty("Value")]
    [ValidationProperty("Value")]
    [ParseChildren(true)]
    [PersistChildren(false)]
    [LicenseProvider(typeof(NationalInstruments.UI.WebForms.Internal.WebFormsLicenseProvider))]
    [Designer("NationalInstruments.UI.Internal.Design.WebForms.NumericEditDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    public class NumericEdit : WebControl, INumericControl, IRefreshCallbackEventHandler, IPostBackDataHandler, ICallbackEventHandler
    {
        /// <summary>
        /// Each default is used both by the constructor and by the matching ShouldSerialize and
        /// Reset pair. Changing one changes which values the designer persists.
        /// </summary>
        private const bool s_defaultCausesValidation = false;
        private const bool s_defaultAutoPostBack = false;
        private const NumericEditWebInteractionMode s_defaultInteractionMode = NumericEditWebInteractionMode.Editable;
        private const HorizontalAlign s_defaultTextAlign = HorizontalAlign.NotSet;
        private const NumericOutOfRangeMode s_defaultOutOfRangeMode = NumericOutOfRangeMode.CoerceToRange;
        private static readonly NumericCoercionMode s_defaultCoercionMode = NumericCoercionMode.None;
        /// <summary>
        /// This one instance is shared by every control. FormatMode starts as this same object, and
        /// ShouldSerializeFormatMode compares against it with Equals.
        /// </summary>
        private static readonly NumericFormatMode s_defaultFormatMode = NumericFormatMode.CreateSimpleDoubleMode();
        private static readonly Range s_defaultRange = Range.All;
        private const string s_defaultValidationGroup = "";
        private const double s_defaultValue = 0;
        private const double s_defaultCoercionInterval = 1;
        private const double s_defaultCoercionIntervalBase = 0;
        private static readonly Unit s_defaultWidth = Unit.Pixel(100);

        private const string TypeText = "text";
        private const string FocusEvent = "onfocus";
        private const string KeyPressEvent = "onkeypress";
        private const string TrueReadOnly = "readonly";
  
        private bool _isDisposed;
        private NumericControl _numericControl;
        private bool _autoPostBack;
        private bool _causesValidation;
        private string _validationGroup;
        private NumericFormatMode _numericFormatMode;
        private NumericEditWebInteractionMode _interactionMode;
        private HorizontalAlign _textAlign;
        private string _callbackEventArgument;
        // Old value kept between LoadPostData and RaisePostDataChangedEvent.
        private double? _afterChangeEventOldValue;
        private ViewStateData _webControlStateBag;
        private NumericEditWebInteractionMouseCursors _interactionMouseCursors;
        private static readonly object s_afterChangeValue = new object();
        private static readonly object s_beforeChangeValue = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericEdit"/> class.
        /// </summary>
        /// <overloads>
        /// Initializes a new instance of the <see cref="NumericEdit"/> class.
        /// </overloads>
        /// <devdoc>
        /// Some properties propagate to other properties, so the order in which
        /// we set property defaults is relevant.
        /// </devdoc>
        public NumericEdit()  : base()
        {
            // check license
            LicenseManager.Validate(typeof(NumericEdit), this).Dispose();

            _isDisposed = false;
            // This must be created before the coercion, range and value setters below, because
            // they all forward to NumericControl.
            _numericControl = new NumericControl(this, true);
            _causesValidation = s_defaultCausesValidation;
            _validationGroup = s_defaultValidationGroup;
            _autoPostBack = s_defaultAutoPostBack;
            _numericFormatMode = s_defaultFormatMode;
            _interactionMode = s_defaultInteractionMode;
            _textAlign = s_defaultTextAlign;
            _callbackEventArgument = null;
            _afterChangeEventOldValue = null;
            _webControlStateBag = null;
            _interactionMouseCursors = new NumericEditWebInteractionMouseCursors();
            // Coercion settings and Range are assigned before Value, as the devdoc note requires.
            // Width comes last and matches the 100px in the DefaultValue attribute on Width.
            CoercionInterval = s_defaultCoercionInterval;
            CoercionIntervalBase = s_defaultCoercionIntervalBase;
            CoercionMode = s_defaultCoercionMode;
            OutOfRangeMode = s_defaultOutOfRangeMode;
            Range = s_defaultRange;
            Value = s_defaultValue;
            Width = s_defaultWidth;
        } // NumericEdit

        /// <devdoc>
        /// Although derived controls should not override Dispose, if they do they generally must call the base 
        /// class's Dispose method.
        /// </devdoc>
        /// <seealso cref="Dispose(bool)"/>
        public sealed override void Dispose()
        {
            try
            {
                if (!IsDisposed)
                {
                    // Dispose of unmanaged resources.
                    Dispose(true);

                    // Don't call the finalizer as all resources have been disposed.
                    GC.SuppressFinalize(this);
                }
            }
            finally
            {
                // Runs in finally so the Control teardown happens even if Dispose(true) throws. A
                // second Dispose skips Dispose(true) but still calls the base.
                base.Dispose();
            }
        } // Dispose

        /// <devdoc>
        /// Disposes of the resources (other than memory) used by this 
        /// class.
        /// </devdoc>
        /// <remarks>
        /// This method guarantees that it will always be called before 
        /// the finalizer (~NumericEdit) is called. Classes overriding this 
        /// method should make sure call <see cref="M:System.Object.Finalize"/> 
        /// explicitly from their finalizers (~classname), which is the recommended procedure.
        /// </remarks>
        /// <param name="disposing">
        /// A value indicating whether unmanaged resources 
        /// only should be disposed.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the flag is set. After this, every member guarded by CheckValid throws
            // ObjectDisposedException outside design mode.
            if (disposing && !IsDisposed)
            {
                // Dispose of managed resources.
                _isDisposed = true;
            }
        } // Dispose

        /// <devdoc>
        /// Finalizer protecting against unclean termination when Dispose is not
        /// called.
        /// </devdoc>
        /// <seealso cref="Dispose()"/>
        ~NumericEdit()
        {
            // Calls Dispose with disposing=false 
            // since the finalizer thread should never access any managed 
            // objects that are also accessed from other threads, as there is
            // no synchronization.
            Dispose(false);
        } // Finalizer

        /// <summary>
        /// The explicit interface member forwards to the protected virtual GetService, so
        /// subclasses can extend the lookup.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        /// <summary>
        /// Returns the string representation for the numeric edit control, using the
        /// current culture.
        /// </summary>
        public override string ToString()
        {
            // Throws if disposed, like the properties. Value is formatted with the current
            // culture.
            CheckValid();
            return String.Format(CultureInfo.CurrentCulture,
                "{0}: Value={1}",
                GetType().Name,
                Value);
        }

        protected virtual object GetService(Type serviceType)
        {
            // Lookup order is this control, then its own Site, then the page's Site. A null
            // service type returns null.
            object service = null;

            // Make sure the service type is not null
            if (serviceType != null)
            {
                // Check to see if someone is asking for us.
                if (serviceType.IsInstanceOfType(this))
                    service = this;
                else if (Site != null)
                    service = Site.GetService(serviceType);

                // Try the page's site if we still don't have a service
                if (service == null && Page != null && Page.Site != null)
                    service = Page.Site.GetService(serviceType);
            }

            return service;
        }  

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the control has been disposed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed //Hidden
        {
            get
            {
                return _isDisposed;
            }
        } // IsDisposed

        /// <include file='NumericEditDocExamples.xml' path='docs/doc[@for="NumericEdit.AutoPostBack"]/*'/>
        [Category("Behavior")]
        [Description("A value indicating whether an automatic postback to the server occurs whenever the user changes the text in the numeric edit control and then hits Enter or tabs out of the control.")]
        [Themeable(false)]
        public bool AutoPostBack
        {
            get
            {
                CheckValid();
                return _autoPostBack;
            }
            set
            {
                CheckValid();
                _autoPostBack = value;
            }
        } // AutoPostBack

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.AutoPostBack"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the <see cref="NumericEdit.AutoPostBack"/> property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeAutoPostBack() => AutoPostBack != s_defaultAutoPostBack;

        /// <summary>
        /// Resets the <see cref="NumericEdit.AutoPostBack"/> property to its default value.
        /// </summary>
        private void ResetAutoPostBack() => AutoPostBack = s_defaultAutoPostBack;

        /// <summary>
        /// Gets or sets a value indicating whether validation is performed when text is entered interactively in the numeric edit control.
        /// </summary>
        [Category("Behavior")]
        [Description("A value indicating whether validation is performed when text is entered interactively in the numeric edit control.")]
        [Themeable(false)]
        public bool CausesValidation
        {
            get
            {
                CheckValid();
                return _causesValidation;
            }
            set
            {
                CheckValid();
                _causesValidation = value;
            }
        }

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.CausesValidation"/> property should be persisted.
        /// </summary>
        /// <returns>true if the CausesValidation property should be persisted; otherwise, false.</returns>
        private bool ShouldSerializeCausesValidation() => CausesValidation != s_defaultCausesValidation;

        /// <summary>
        /// Resets the <see cref="NumericEdit.CausesValidation"/> property to its default value.
        /// </summary>
        private void ResetCausesValidation() => CausesValidation = s_defaultCausesValidation;

        /// <summary>
        /// Gets or sets the group of controls for which the numeric edit control causes validation when it posts back to the server.
        /// </summary>
        /// <value>The group of controls for which the numeric edit control causes validation.</value>
        [Category("Behavior")]
        [Description("The group of controls for which the numeric edit control causes validation when it posts back to the server.")]
        [Themeable(false)]
        public string ValidationGroup
        {
            get
            {
                CheckValid();
                return _validationGroup;
            }
            set
            {
                CheckValid();
                // Null is rejected. The default group is s_defaultValidationGroup.
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                _validationGroup = value;
            }
        }

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.ValidationGroup"/> property should be persisted.
        /// </summary>
        /// <returns>true if the <see cref="NumericEdit.ValidationGroup"/> property should be persisted; otherwise, false.</returns>
        private bool ShouldSerializeValidationGroup() => ValidationGroup != s_defaultValidationGroup;

        /// <summary>
        /// Resets the <see cref="NumericEdit.ValidationGroup"/> property to its default value.
        /// </summary>
        private void ResetValidationGroup() => ValidationGroup = s_defaultValidationGroup;

        /// <include file='../../UI/DocExamples/NumericEdit_CoercionIntervalDescription1.xml' path='docs/doc[@for="NumericEdit.CoercionInterval"]/*'/>
        /// <include file='../../UI/DocExamples/NumericEdit_CoercionIntervalDescription2.xml' path='docs/doc[@for="NumericEdit.CoercionInterval"]/*'/>
        [Category("Behavior")]
        [Description("The interval used for coercing the value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Themeable(false)]
        public double CoercionInterval
        {
            get
            {
                CheckValid();
                return NumericControl.CoercionInterval;
            }
            set
            {
                CheckValid();
                // Zero, infinite and NaN intervals are rejected. Negative finite intervals are
                // accepted.
                if (value == 0 || Double.IsInfinity(value) || Double.IsNaN(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                }
                NumericControl.CoercionInterval = value;
            }
        } // CoercionInterval

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.CoercionInterval"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the CoercionInterval property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeCoercionInterval() => CoercionInterval != s_defaultCoercionInterval;

        /// <summary>
        /// Resets the <see cref="NumericEdit.CoercionInterval"/> property to its default value.
        /// </summary>
        private void ResetCoercionInterval() => CoercionInterval = s_defaultCoercionInterval;

        /// <include file='NumericEditDocExamples.xml' path='docs/doc[@for="NumericEdit.CoercionIntervalBase"]/*'/>
        [Category("Behavior")]
        [Description("The base of the interval used for coercing the value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Themeable(false)]
        public double CoercionIntervalBase
        {
            get
            {
                CheckValid();
                return NumericControl.CoercionIntervalBase;
            }
            set
            {
                CheckValid();
                // Only infinite bases are rejected here.
                if (Double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                }
                NumericControl.CoercionIntervalBase = value;
            }
        } // CoercionIntervalBase

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.CoercionIntervalBase"/> property should be persisted
        /// in code serialization.
        /// </summary>
        /// <returns><b>true</b> if the CoercionIntervalBase property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeCoercionIntervalBase() => CoercionIntervalBase != s_defaultCoercionIntervalBase;

        /// <summary>
        /// Resets the <see cref="NumericEdit.CoercionIntervalBase"/> property to its default value.
        /// </summary>
        private void ResetCoercionIntervalBase() => CoercionIntervalBase = s_defaultCoercionIntervalBase;

        /// <include file='NumericEditDocExamples.xml' path='docs/doc[@for="NumericEdit.CoercionMode"]/*'/>
        [Themeable(false)]
        [Category("Behavior")]
        [TypeConverter("NationalInstruments.UI.Converters.NumericEditCoercionModeConverter, NationalInstruments.UI, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
        [Description("The mode used to coerce the value of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public NumericCoercionMode CoercionMode
        {
            get
            {
                CheckValid();
                return NumericControl.CoercionMode;
            }
            set
            {
                CheckValid();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                NumericControl.CoercionMode = value;
            }
        } // CoercionMode

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.CoercionMode"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the CoercionMode property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeCoercionMode() => CoercionMode != s_defaultCoercionMode;

        /// <summary>
        /// Resets the <see cref="NumericEdit.CoercionMode"/> property to its default value.
        /// </summary>
        private void ResetCoercionMode() => CoercionMode = s_defaultCoercionMode;

        /// <include file='NumericEditDocExamples.xml' path='docs/doc[@for="NumericEdit.FormatMode"]/*'/>
        [Category("Behavior")]
        [Description("The mode used to format the value of the control.")]
        public NumericFormatMode FormatMode
        {
            get
            {
                CheckValid();
                return _numericFormatMode;
            }
            set
            {
                CheckValid();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                _numericFormatMode = value;
            }
        } // FormatMode

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.FormatMode"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the FormatMode property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeFormatMode() => !FormatMode.Equals(s_defaultFormatMode);

        /// <summary>
        /// Resets the <see cref="NumericEdit.FormatMode"/> property to its default value.
        /// </summary>
        private void ResetFormatMode() => FormatMode = s_defaultFormatMode;

        /// <summary>
        /// Gets a string representation of the value of the control which is formatted according to the <see cref="NumericEdit.FormatMode"/>
        /// property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FormattedValue
        {
            get
            {
                CheckValid();
                return GetFormattedValueForHTML();
            }
        } // FormattedValue

        /// <summary>
        /// Gets or sets user interactions that are supported by the control.
        /// </summary>
        [Category("Behavior")]
        [Description("The user interactions that are supported by the control.")]
        [Themeable(false)]
        public NumericEditWebInteractionMode InteractionMode
        {
            get
            {
                CheckValid();
                return _interactionMode;
            }
            set
            {
                CheckValid();
                // Enum.IsDefined rejects any integer cast to the enum that is not a named member.
                if (!Enum.IsDefined(typeof(NumericEditWebInteractionMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericEditWebInteractionMode));
                _interactionMode = value;
            }
        } // InteractionMode

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.InteractionMode"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the InteractionMode property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeInteractionMode() => s_defaultInteractionMode != InteractionMode;

        /// <summary>
        /// Resets the <see cref="NumericEdit.InteractionMode"/> property to its default value.
        /// </summary>
        private void ResetInteractionMode() => InteractionMode = s_defaultInteractionMode;

        /// <include file='NumericEditDocExamples.xml' path='docs/doc[@for="NumericEdit.TextAlign"]/*'/>
        [Category("Appearance")]
        [Description("The horizontal alignment of the text in the numeric edit.")]
        public HorizontalAlign TextAlign
        {
            get
            {
                CheckValid();
                return _textAlign;
            }
            set
            {
                CheckValid();
                if (!Enum.IsDefined(typeof(HorizontalAlign), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(HorizontalAlign));
                _textAlign = value;
            }
        } // TextAlign

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.TextAlign"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the TextAlign property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeTextAlign() => s_defaultTextAlign != TextAlign;

        /// <summary>
        /// Resets the <see cref="NumericEdit.TextAlign"/> property to its default value.
        /// </summary>
        private void ResetTextAlign() => TextAlign = s_defaultTextAlign;

        /// <include file='../../UI/DocExamples/NumericEdit_Range.xml' path='docs/doc[@for="NumericEdit.OutOfRangeMode"]/*'/>
        [Category("Behavior")]
        [Description("The behavior of the control when the value is out of range.")]
        [Themeable(false)]
        public NumericOutOfRangeMode OutOfRangeMode
        {
            get
            {
                CheckValid();
                return NumericControl.OutOfRangeMode;
            }
            set
            {
                CheckValid();
                if (!Enum.IsDefined(typeof(NumericOutOfRangeMode), value))
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int)value, typeof(NumericOutOfRangeMode));
                NumericControl.OutOfRangeMode = value;
            }
        } // OutOfRangeMode

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.OutOfRangeMode"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the OutOfRangeMode property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeOutOfRangeMode() => s_defaultOutOfRangeMode != OutOfRangeMode;

        /// <summary>
        /// Resets the <see cref="NumericEdit.OutOfRangeMode"/> property to its default value.
        /// </summary>
        private void ResetOutOfRangeMode() => OutOfRangeMode = s_defaultOutOfRangeMode;

        /// <include file='../../UI/DocExamples/NumericEdit_Range.xml' path='docs/doc[@for="NumericEdit.Range"]/*'/>
        [Category("Behavior")]
        [Description("The minimum and maximum values of the control.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(System.Drawing.Design.UITypeEditor))]
        [Themeable(false)]
        public Range Range
        {
            get
            {
                CheckValid();
                return NumericControl.Range;
            }
            set
            {
                CheckValid();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("Range");
                }
                // Both null and Range.Empty are rejected before anything reaches NumericControl.
                if (value == Range.Empty)
                {
                    throw ExceptionBuilderBase.InvalidArgument(
                        "Range",
                        String.Format("{0} must not be Range.Empty.",
                        "Range"));
                }
                NumericControl.Range = value;
            }
        } // Range

        /// <summary>
        /// Indicates whether the <see cref="NumericEdit.Range"/> property should be persisted.
        /// </summary>
        /// <returns><b>true</b> if the Range property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeRange() => !Range.Equals(s_defaultRange);

        /// <summary>
        /// Resets the <see cref="NumericEdit.Range"/> property to its default value.
        /// </summary>
        private void ResetRange() => Range = s_defaultRange;

        /// <summary>
        /// This method indicates whether to serialize the value of the <see cref="NumericEdit.Value"/>
        /// property.
        /// </summary>
        /// <returns><b>true</b> if the Value property should be persisted; otherwise, <b>false</b>.</returns>
        private bool ShouldSerializeValue() => Value != s_defaultValue;

        /// <summary>
        /// Resets the <see cref="NumericEdit.Value"/> property to its default value.
        /// </summary>
        private void ResetValue() => Value = s_defaultValue;

        /// <summary>
        /// Gets or sets the value of the control.
        /// </summary>
        [Category("Appearance")]
        [Description("The value of the control.")]
        [Bindable(true, BindingDirection.TwoWay)]
        [Themeable(false)]
        public double Value
        {
            get
            {
                CheckValid();
                return NumericControl.Value;
            }
            set
            {
                CheckValid();
                // Programmatic assignment goes through SetValue with Action.Programmatic, which
                // skips the clamp in CoerceValue.
                SetValue(value, Action.Programmatic);
            }
        } // Value

        /// <summary>
        /// Gets or sets the width of the text input element in the control in pixels.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(typeof(Unit), "100px")]
        [Description("A unit that represents the width of the numeric edit. Overrides the WebControl.Width property.")]
        public override Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        } // Width

        /// <summary>
        /// Gets or sets a value indicating whether the control is enabled.
        /// </summary>
        /// <returns><b>true</b> if the control is enabled; otherwise, <b>false</b>. The default is <b>true</b>.</returns>
        [Bindable(false)]
        public override bool Enabled
        {
            get 
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        } // Enabled

        /// <summary>
        /// Gets or sets a value indicating whether a server control is rendered as UI on the page.
        /// </summary>
        /// <returns><b>true</b> if the control is visible; otherwise, <b>false</b>.</returns>
        [Bindable(false)]
        public override bool Visible
        {
            get 
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        } // Visible

        /// <summary>
        /// Gets the mouse cursors used for different interactions with the numeric edit control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        [Description("The mouse cursors used for different interactions with the numeric edit control.")]
        public NumericEditWebInteractionMouseCursors InteractionMouseCursors
        {
            get
            {
                CheckValid();
                return _interactionMouseCursors;
            }
        } // InteractionMouseCursors

        #endregion Properties

        #region Events

        /// <include file='NumericEditDocExamples.xml' path='docs/doc[@for="NumericEdit.AfterChangeValue"]/*'/>
        [Category("Action")]
        [Description("Occurs after the numeric edit value has changed.")]
        public event AfterChangeNumericValueEventHandler AfterChangeValue
        {
            add
            {
                CheckValid();
                Events.AddHandler(s_afterChangeValue, value);
            }
            remove
            {
                // Remove skips CheckValid, so handlers can still be detached after disposal.
                Events.RemoveHandler(s_afterChangeValue, value);
            }
        } // AfterChangeValue
  
        /// <summary>
        /// Raises the <see cref="NumericEdit.AfterChangeValue"/> event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnAfterChangeValue(AfterChangeNumericValueEventArgs e)
        {
            // Handlers are stored in Control.Events under the static keys s_afterChangeValue and
            // s_beforeChangeValue. With no subscriber the lookup yields null and nothing is
            // raised.
            AfterChangeNumericValueEventHandler handler = Events[s_afterChangeValue] as AfterChangeNumericValueEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        } // OnAfterChangeValue

        /// <include file='NumericEditDocExamples.xml' path='docs/doc[@for="NumericEdit.BeforeChangeValue"]/*'/>
        [Category("Action")]
        [Description("Occurs before the numeric edit value changes, allowing the change event to be cancelled.")]
        public event BeforeChangeNumericValueEventHandler BeforeChangeValue
        {
            add
            {
                CheckValid();
                Events.AddHandler(s_beforeChangeValue, value);
            }
            remove
            {
                Events.RemoveHandler(s_beforeChangeValue, value);
            }
        } // BeforeChangeValue
  
        /// <summary>
        /// Raises the <see cref="NumericEdit.BeforeChangeValue"/> event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void OnBeforeChangeValue(BeforeChangeNumericValueEventArgs e)
        {
            BeforeChangeNumericValueEventHandler handler = Events[s_beforeChangeValue] as BeforeChangeNumericValueEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        } // OnBeforeChangeValue

        #endregion

        #region Deployment and Client/Server split methods

        /// <summary>
        /// Gets the <see cref='System.Web.UI.HtmlTextWriterTag'/> value that corresponds to this Web server control
        /// rendered as Html for Input tag. This property is used primarily by control developers.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Input;
            }
        } // TagKey

        /// <summary>
        /// An input element cannot hold content, so child controls are refused;
        /// EmptyControlCollection throws when one is added.
        /// </summary>
        protected override ControlCollection CreateControlCollection()
        {
            return new EmptyControlCollection(this);
        }

        protected virtual RefreshCallbackResult RaiseRefreshCallbackEvent()
        {
            // Both representations are sent: the printable text for the input and the parseable
            // value for the hidden field.
            return RefreshCallbackResult.CreateValueResult(ClientID,
                GetFormattedValueForHTML(),
                WebControlHelper.GetHiddenFieldId(this),
                GetValueForHTML());
        }

        protected virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool isChanged = false;

            if (postCollection != null)
            {
                // Current value in UI
                string valuePosted = postCollection[WebControlHelper.GetHiddenFieldId(this)];

                double newValue;
                // If the text cannot be parsed or equals the current value, nothing changes, no
                // event is raised and false is returned. The comparison uses the posted number
                // before clamping. Example: Value 10, Range 0 to 10, posted 15. The values differ,
                // so the events fire and SetValue stores 10.
                if (FormatMode.TryParse(valuePosted, out newValue)
                    && Value != newValue)
                {
                    // The old value is kept so that RaisePostDataChangedEvent can create the
                    // AfterChangeValue event args.
                    BeforeChangeNumericValueEventArgs beforeArgs = new BeforeChangeNumericValueEventArgs(Value, newValue, Action.ByKeyboard, false);
                    OnBeforeChangeValue(beforeArgs);

                    // Handlers can veto the change through Cancel; a cancelled change leaves Value
                    // and the old-value field untouched.
                    if (!beforeArgs.Cancel)
                    {
                        // The old value must be captured before SetValue replaces it. A cancelled
                        // change stores nothing and returns false.
                        _afterChangeEventOldValue = Value;
                        SetValue(newValue, Action.ByKeyboard);
                        isChanged = true;
                    }
                }

            }
            return isChanged;
        }

        protected virtual void RaisePostDataChangedEvent()
        {
            // This runs only after LoadPostData returned true, because ASP.NET calls it only for
            // controls that reported a change. That path always sets _afterChangeEventOldValue
            // first, so reading .Value cannot throw. The new value is read back from Value, so it
            // already includes the range clamp applied by SetValue.
            AfterChangeNumericValueEventArgs args = new AfterChangeNumericValueEventArgs(_afterChangeEventOldValue.Value,
                Value, Action.ByKeyboard);
            OnAfterChangeValue(args);

            // Server validation runs only on the AutoPostBack path, and only after the
            // AfterChangeValue handlers have run.
            if (this.AutoPostBack
                && CausesValidation
                && Page != null)
            {
                Page.Validate(ValidationGroup);
            }
        }

        /// <summary>
        /// This method is invoked on the server to update state based on action event data sent by the client.
        /// </summary>
        /// <param name="eventArgument"></param>
        protected virtual void RaiseCallbackEvent(string eventArgument)
        {
            // ASP.NET calls RaiseCallbackEvent and then GetCallbackResult on the same instance in
            // one callback request. The argument is therefore only kept here, and the parsing and
            // events happen in GetCallbackResult.
            _callbackEventArgument = eventArgument;
        }

        /// <summary>
        /// Retrieves the result of a client callback after the server-side Web event is complete.
        /// </summary>
        /// <returns></returns>
        /// <remarks>Currently, ASP.NET only provides support for a single string result from a callback
        /// Event to be placed back on the client. This single string joins all the values which need
        /// to change on the client after a callback event.</remarks>
        protected virtual string GetCallbackResult()
        {
            // If there is no argument, or FormatMode cannot parse it, no events are raised and the
            // current server value is sent back unchanged.
            if (Editable && CallbackEventArgument != null)
            {
                double parsedEventArg;
                if (FormatMode.TryParse(CallbackEventArgument, out parsedEventArg))
                {
                    // The value is read before SetValue, so the after event carries the value that
                    // was replaced.
                    double currentValue = Value;
                    BeforeChangeNumericValueEventArgs beforeArgs = new BeforeChangeNumericValueEventArgs(currentValue, parsedEventArg, Action.ByKeyboard, false);

                    OnBeforeChangeValue(beforeArgs);

                    if (!beforeArgs.Cancel)
                    {
                        SetValue(parsedEventArg, Action.ByKeyboard);
                        AfterChangeNumericValueEventArgs afterArgs = new AfterChangeNumericValueEventArgs(currentValue, Value, Action.ByKeyboard);
                        OnAfterChangeValue(afterArgs);
                    }
                }
            }

            string javascriptRenderId = WebControlHelper.GetClientPageId(this);
            string disposeClientId = this.UniqueID;
            string currentServerValue = GetFormattedValueForHTML();
            string valueHideFieldId = WebControlHelper.GetHiddenFieldId(this);
            string valueHideFieldValue = GetValueForHTML();

            // ASP.NET returns one string per callback, so the five values are joined. Keep this
            // argument order in step with the code that splits the string.
            return ClientScripts.NumericEditClientScripts.JoinArguments(javascriptRenderId, disposeClientId, currentServerValue, valueHideFieldId, valueHideFieldValue);
        } // GetCallbackResult

        #endregion Deployment and Client/Server split methods

        #region Commands

        private void CheckValid()
        {
            // Design mode skips the check, so the designer can still use an instance whose
            // IsDisposed is true.
            if (!DesignMode && IsDisposed)
            {
                throw ExceptionBuilderBase.ObjectDisposed(this);
            }
        }

        #endregion Commands

        #region Internal

        private NumericControl NumericControl => _numericControl;

        private string CallbackEventArgument => _callbackEventArgument;

        /// <summary>
        /// Adds the HTML attributes of the input element to render.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // The base call writes the id, the style and, for a disabled control, the disabled
            // attribute. Name, type, value and alignment are added after it.
            base.AddAttributesToRender(writer);

            if (writer != null)
            {
                AddNumericEditAttributes(writer);

                if (Enabled)
                {
                  // This branch runs only when Enabled is true, so readonly is rendered exactly
                  // when InteractionMode is ReadOnly. A disabled control gets neither the readonly
                  // attribute nor any event attributes.
                  if (!Enabled || InteractionMode == NumericEditWebInteractionMode.ReadOnly)
                  {
                      AddReadOnlyAttribute(writer);
                  }
                  else
                  {
                      AddCommandAttribute(writer);
                  }
                }
            }
        }

        /// <summary>
        /// This method is called right before the control is rendered, so it is the last opportunity
        /// to set properties and register information that the control is dependent upon.
        /// </summary>
        /// <seealso cref="Control.OnPreRender" />
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (!DesignMode && UsesClientSupport)
            {
                WebControlHelper.RegisterClientSupportScript(this);
            }

            if (UsesBehaviorSupport)
            {
                WebControlHelper.RegisterBehaviorScript(this, Context);
            }

            if (Page != null && Page.ClientScript != null)
            {
                // The hidden field is registered on every render with the parseable form of the
                // current value. It is the field LoadPostData reads and that the refresh and
                // callback results target. Registering through ScriptManager also emits it during
                // partial-page updates.
                ScriptManager.RegisterHiddenField(this, WebControlHelper.GetHiddenFieldId(this), GetValueForHTML());

                if (CanUseClientBehavior)
                {
                    // The key is this control's behavior name, so each instance registers its own
                    // startup script. A key already registered for this type is not added twice.
                    ScriptManager.RegisterStartupScript(this, typeof(NumericEdit), WebControlHelper.GetBehaviorName(this), BehaviorScripts.NumericEditScripts.BuildNumericEditScript(this), true);
                }
            }
        } // OnPreRender

        private void WriteCustomData(TextWriter writer)
        {
            WriteCustomData(writer, String.Empty);
        } // WriteCustomData

        private void WriteCustomData(TextWriter writer, string exclude)
        {
            // In design mode, or without a page, nothing is written, so the xml element is
            // rendered empty.
            if (!DesignMode && Page != null)
            {
                var settings = new XmlWriterSettings();
                // The fragment is embedded inside the HTML page, so no XML declaration is written.
                settings.OmitXmlDeclaration = true;

                using (XmlWriter customDataWriter = XmlWriter.Create(writer, settings))
                {
                    customDataWriter.WriteStartElement("NumericEdit");
                    customDataWriter.WriteAttributeString("Cursor", InteractionMouseCursors.GetInteractionCursor(InteractionMode));
                    customDataWriter.WriteEndElement();
                    customDataWriter.Close();
                }
            }
        } // WriteCustomData

        /// <summary>
        /// Outputs server control content to a provided HtmlTextWriter object and stores tracing information about 
        /// the control if tracing is enabled.
        /// </summary>
        /// <seealso cref="RenderContents" />
        protected override void Render(HtmlTextWriter writer)
        {
            if (Page != null)
            {
                // Throws unless the control sits inside a server-side form, which the postback and
                // the hidden field both rely on.
                Page.VerifyRenderingInServerForm(this);
            }

            base.Render(writer);

            // The xml data element follows the input and is written only when client behavior is
            // in use. Its id comes from GetXmlFieldId.
            if (CanUseClientBehavior)
            {
                // Render server-side data to client
                writer.AddAttribute(HtmlTextWriterAttribute.Id, WebControlHelper.GetXmlFieldId(this));
                writer.RenderBeginTag(HtmlTextWriterTag.Xml);
                WriteCustomData(writer);
                writer.RenderEndTag();
            }

        } // Render

        #region State Management


        /// <summary>
        /// Tracks view-state changes to the server control so they can be stored in the StateBag object for the server control.
        /// </summary>
        /// <remarks>
        /// The System.Web.UI.Control.TrackViewState method is invoked only on a server control that has not been initialized
        /// with the System.Web.UI.Control.Init event. For more information about how and when the
        /// System.Web.UI.Control.Init event is raised, see ASP.NET Page Life Cycle Overview.
        /// </remarks>
        protected override void TrackViewState()
        {
            base.TrackViewState();
            // The bag is captured only on the first call, when tracking starts. SaveViewState
            // applies it only if this ran.
            if (_webControlStateBag == null)
            {
                _webControlStateBag = ViewStateData.GetStateBag(this);
            }
        }

        /// <summary>
        /// Saves the changes to a server control's view state to an System.Object. This object is
        /// then persisted into string representation by the ViewState property.
        /// </summary>
        protected override object SaveViewState()
        {
            ViewStateData stateBag = ViewStateData.GetStateBag(this);
            if (_webControlStateBag != null)
                stateBag.Apply(_webControlStateBag);

            return stateBag.GetSavedState();
        }


        /// <summary>
        /// Restores view-state information from a previous request that was saved with the
        /// System.Web.UI.Control.SaveViewState() method.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            ViewStateData stateBag = ViewStateData.FromSavedState(savedState);
            // State that ViewStateData does not recognise, where FromSavedState returns null, is
            // handed to the base implementation.
            if (stateBag != null)
            {
                try
                {
                    // Properties are restored between BeginInit and EndInit. The finally block
                    // makes sure EndInit runs even if Restore throws.
                    NumericControl.BeginInit();
                    stateBag.Restore(this);
                }
                finally
                {
                    NumericControl.EndInit();
                }
            }
            else
                base.LoadViewState(savedState);
        }

        #endregion State Management

        /// <summary>
        /// The control must include client-side code to implement interactive behavior.
        /// </summary>
        private bool UsesClientSupport => Enabled;

        /// <summary>
        /// The control must leverage a client-side behavior deployment to implement 
        /// interactive behavior. 
        /// </summary>
        private bool UsesBehaviorSupport => Enabled;

        /// <summary>
        /// Determines if the client-side code will take advantage of the client-side behaviors 
        /// deployment, if available.
        /// </summary>
        private bool CanUseClientBehavior
        {
            get
            {
                // Client behavior requires Enabled as well as the BrowserHelper check. A disabled
                // control never renders the xml element or the startup script.
                return Enabled && ((int)BrowserHelper.GetIEVersion(Context) >= 2);
            }
        }

        /// <summary>
        /// The control supports rich-client interactions that require client/server collaboration.
        /// </summary>
        private bool SupportsRichClientInteraction => Editable && BrowserHelper.SupportsAjaxCallbacks(Page);

        /// <summary>
        /// The control supports interaction through editing.
        /// </summary>
        private bool Editable => Enabled && InteractionMode != NumericEditWebInteractionMode.ReadOnly;

        /// <summary>
        /// Renders the element containing information about the control.
        /// </summary>
        /// <param name="writer">the HtmlWriter</param>
        private void AddNumericEditAttributes(HtmlTextWriter writer)
        {
            if (writer != null)
            {
                // add name
                if (UniqueID != null)
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);

                // add type to be text
                writer.AddAttribute(HtmlTextWriterAttribute.Type, TypeText);

                //add value
                writer.AddAttribute(HtmlTextWriterAttribute.Value, GetFormattedValueForHTML());

                //add style parameters - -> {text-align:left}
                if (TextAlign != HorizontalAlign.NotSet)
                {
                    // NotSet is filtered out above and writes no style. Every other defined member
                    // maps to its CSS keyword.
                    switch (TextAlign)
                    {
                        case HorizontalAlign.Center:
                            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "center");
                            break;
                        case HorizontalAlign.Justify:
                            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "justify");
                            break;
                        case HorizontalAlign.Left:
                            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "left");
                            break;
                        case HorizontalAlign.Right:
                            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Renders the "ReadOnly" Attribute.
        /// </summary>
        /// <param name="writer">the HtmlWriter</param>
        private static void AddReadOnlyAttribute(HtmlTextWriter writer)
        {
            if (writer != null)
                writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, TrueReadOnly);
        }

        /// <summary>
        /// Renders the command attributes for a numeric edit control that is enabled, but not readonly.
        /// </summary>
        /// <param name="writer">the html writer</param>
        private void AddCommandAttribute(HtmlTextWriter writer)
        {
            if (writer != null && !DesignMode)
            {
                // Not reached in design mode, so the designer surface renders no script
                // attributes.
                writer.AddAttribute(FocusEvent, ClientScripts.NumericEditClientScripts.BuildOnFocusScript(this));
                if (Page != null)
                {
                    // AutoPostBack takes priority over callbacks. With it set, a change causes a
                    // full postback handled by LoadPostData. Otherwise, when the control is
                    // editable and the page supports callbacks, a change goes through
                    // GetCallbackResult. In the remaining case only a change script is attached,
                    // with no postback or callback reference.
                    if (AutoPostBack)
                    {
                        PostBackOptions eventReference = GetPostBackOptions();
                        string callbackFunction = Page.ClientScript.GetPostBackEventReference(eventReference);
                        writer.AddAttribute(HtmlTextWriterAttribute.Onchange, ClientScripts.NumericEditClientScripts.BuildOnChangeWithScript(this, callbackFunction));
                        writer.AddAttribute(KeyPressEvent, "return NI.NumericEdit.OnKeyPress();");
                    }
                    else if (SupportsRichClientInteraction)
                    {
                        string quotedClientId = WebControlHelper.QuoteString(ClientID);
                        string jsClientCallback = ClientScripts.NumericEditClientScripts.BuildCallbackArgumentScript(this);
                        // ClientID, quoted as a script literal, is the context value handed to
                        // NI.NumericEdit.ClientCallback together with the callback result.
                        string callbackFunction = Page.ClientScript.GetCallbackEventReference(this, jsClientCallback, "NI.NumericEdit.ClientCallback", quotedClientId);

                        writer.AddAttribute(KeyPressEvent, "return NI.NumericEdit.OnKeyPress();");
                        writer.AddAttribute(HtmlTextWriterAttribute.Onchange,
                                               ClientScripts.NumericEditClientScripts.BuildOnChangeWithScript(this,
                                                                     callbackFunction));
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Onchange, ClientScripts.NumericEditClientScripts.BuildOnChangeScript(this));
                    }
                }
            }
        }

        /// <summary>
        /// Returns PostBackOptions for this control in conjunction with its validation properties 
        /// and a text box.
        /// </summary>
        /// <returns>The options that are previously configured.</returns>
        private PostBackOptions GetPostBackOptions()
        {
            // The event argument is empty because the value travels in the hidden field, not in
            // the postback argument.
            PostBackOptions eventReference = new PostBackOptions(this, String.Empty);

            if (CausesValidation)
            {
                // This is the same ValidationGroup that RaisePostDataChangedEvent passes to
                // Page.Validate.
                eventReference.PerformValidation = true;
                eventReference.ValidationGroup = ValidationGroup;
            }

            // Page is dereferenced here without a check. The only caller runs inside its own Page
            // null check. Without a server form, AutoPostBack and TrackFocus stay off in the
            // options.
            if (Page.Form != null)
            {
                // Accessing the form in order to post back to the server.
                eventReference.AutoPostBack = true;
                // Is this control in focus?
                eventReference.TrackFocus = true;
            }

            return eventReference;
        }

        /// <summary>
        /// Prepares the engine to react due to the value changes from outside the engine.
        /// </summary>
        /// <param name="value">new written value</param>
        /// <param name="action"></param>
        private void SetValue(double value, Action action)
        {
            // Only non-programmatic values, such as keyboard input from postback or callback, are
            // clamped here. A value assigned through the Value property reaches
            // NumericControl.SetValue without passing through CoerceValue.
            if (action != Action.Programmatic)
            {
                // Values that do not come from code are coerced to the range first.
                value = CoerceValue(value);
            }

            NumericControl.SetValue(value, action);
        }

        /// <summary>
        /// Gets the serialized value that is stored in the hidden field.
        /// </summary>
        private string GetValueForHTML()
        {
            // The parseable form is what FormatMode.TryParse reads back in LoadPostData and
            // GetCallbackResult.
            return GetFormatValue(NumericFormatState.Parseable);
        }

        /// <summary>
        /// Gets the formatted value.
        /// </summary>
        private string GetFormattedValueForHTML()
        {
            // The printable form is the text shown in the input and returned by FormattedValue.
            return GetFormatValue(NumericFormatState.Printable);
        }

        /// <summary>
        /// Gets the formatted value.
        /// </summary>
        private string GetFormatValue(NumericFormatState numericFormatState)
        {
            NumericFormatModeArgs args = new NumericFormatModeArgs(Value, numericFormatState);
            return FormatMode.FormatValue(this, args);
        }

        /// <summary>
        /// Clamps to the closed interval [Range.Minimum, Range.Maximum]. Example: with Range 0 to
        /// 10, 12.5 becomes 10, -3 becomes 0 and 4 stays 4.
        /// </summary>
        private double CoerceValue(double value)
        {
            if (value < Range.Minimum)
            {
                value = Range.Minimum;
            }
            else if (value > Range.Maximum)
            {
                value = Range.Maximum;
            }
            return value;
        }

        #region IRefreshCallbackEventHandler Members

        RefreshCallbackResult IRefreshCallbackEventHandler.RaiseRefreshCallbackEvent()
        {
            return RaiseRefreshCallbackEvent();
        }

        #endregion

        #region IPostBackDataHandler Members

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            return LoadPostData(postDataKey, postCollection);
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            RaisePostDataChangedEvent();
        }

        #endregion

        #region ICallbackEventHandler Members

        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            RaiseCallbackEvent(eventArgument);
        }

        string ICallbackEventHandler.GetCallbackResult()
        {
            return GetCallbackResult();
        }

        #endregion ICallbackEventHandler Members


        #endregion Internal

        public bool MoveNext() => NumericControl.MoveNext();

        public bool MovePrevious() => NumericControl.MovePrevious();
    } // class NumericEdit
} // NationalInstruments.UI.WebForms
