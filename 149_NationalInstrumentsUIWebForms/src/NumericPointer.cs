/*
 * Provides the abstract base for web form numeric pointer controls: scale, coercion, tooltip and
 * interaction properties validate their input and then forward to a NumericPointerManager taken
 * from the base Manager. On a postback, LoadPostData first takes the value from a hidden field
 * written in OnPreRender. If the rendered image was clicked, it then maps the click point to a new
 * value through the pointer style, raises the cancelable BeforeChangeValue event, and applies the
 * value while recording which range fills were entered or left. RaisePostBackEvent later raises
 * those as AfterChangeValue, ValueLeaveRange and ValueEnterRange and can run page validation, so
 * it depends on LoadPostData having run earlier in the same request. Rendering adds a tooltip
 * title, a client behavior script and an XML cursor block when client behavior is possible, and
 * refresh callbacks return the updated value and tooltip together with the image.
 */
namespace NationalInstruments.UI.WebForms
{
    using NationalInstruments.Restricted;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WebForms.Internal;
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.IO;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml;

    [Designer("NationalInstruments.UI.Internal.Design.WebForms.NumericPointerDesigner, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
    [ControlBuilder(typeof(DynamicWebImageBuilder))]
    [ValidationProperty("Value")]
    [DefaultProperty("Value")]
    [DefaultEvent("AfterChangeValue")]
    public abstract class NumericPointer : ControlBase, INumericPointer
    {
        /// <summary>
        /// Stored on the control rather than in the manager; it defaults to false, which is why
        /// ShouldSerializeCausesValidation can return the value itself.
        /// </summary>
        private bool causesValidation;
        private const bool defaultCausesValidation = false;
        private const string defaultValidationGroup = "";
        /// <summary>
        /// Key under which the custom division collection is found in the non-property view state
        /// data; LoadCollectionPropertiesViewState reads it.
        /// </summary>
        private const string customDivisionsKey = "CustomDivisions";
        /// <summary>
        /// Matching key for the range fill collection in the same view state data.
        /// </summary>
        private const string rangeFillsKey = "RangeFills";
        /// <summary>
        /// Never null: the setter rejects null and the constructor sets the empty string, which
        /// ShouldSerializeValidationGroup treats as the default.
        /// </summary>
        private string validationGroup;
        /// <summary>
        /// Initialised from the virtual DefaultInteractionMode; RenderAsImageInput reads it to
        /// decide whether the image accepts clicks.
        /// </summary>
        private NumericPointerWebInteractionMode mode;
        private NumericPointerWebInteractionMouseCursors mouseCursors;
        /// <summary>
        /// Range fill events captured while LoadPostData applies a clicked value, held so that
        /// RaisePostBackEvent can raise them after AfterChangeValue instead of when the manager
        /// fires them.
        /// </summary>
        private ScaleRangeFillEventArgs newRangeFill;
        private ScaleRangeFillEventArgs oldRangeFill;
        /// <summary>
        /// Value before a click change; it is set together with valueChanged, so it has a value
        /// whenever valueChanged is true, which RaisePostBackEvent relies on when it reads
        /// previousValue.Value.
        /// </summary>
        private System.Nullable<double> previousValue;
        /// <summary>
        /// Set by LoadPostData only when a click change was applied; RaisePostBackEvent uses it to
        /// choose between raising the deferred events and the base handling.
        /// </summary>
        private bool valueChanged;

        protected NumericPointer()
        {
            // These starting values are the ones that the ShouldSerialize and Reset methods for
            // the locally stored properties treat as defaults.
            this.causesValidation = false;
            this.validationGroup = "";
            // This calls a virtual member from the constructor, so a derived override runs before
            // the derived constructor body and must not depend on fields that body sets.
            this.mode = this.DefaultInteractionMode;
            this.mouseCursors = new NumericPointerWebInteractionMouseCursors();
            this.valueChanged = false;
            this.previousValue = null;
            this.newRangeFill = null;
            this.oldRangeFill = null;
            // Forwards the manager's collection change notifications to this control's own events
            // through the handlers below, so subscribers see the control as sender; Dispose
            // removes the same handlers.
            NumericPointerManager.CustomDivisionsChanged += new CollectionChangeEventHandler(this.NumericPointerManager_CustomDivisionsChanged);
            NumericPointerManager.RangeFillsChanged += new CollectionChangeEventHandler(this.NumericPointerManager_RangeFillsChanged);
        }

        /// <summary>
        /// Attached only for the duration of the Value assignment in LoadPostData; it keeps the
        /// event arguments for the fill the new value entered.
        /// </summary>
        private void RememberEnteredRangeFill(object sender, ScaleRangeFillEventArgs e)
        {
            this.newRangeFill = e;
        }

        /// <summary>
        /// Counterpart of RememberEnteredRangeFill for the fill the new value left, attached for
        /// the same short span.
        /// </summary>
        private void RememberLeftRangeFill(object sender, ScaleRangeFillEventArgs e)
        {
            this.oldRangeFill = e;
        }

        /// <summary>
        /// Detaches the forwarding handlers added in the constructor, only on an explicit dispose
        /// and only while not yet disposed, before the base releases its resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && !base.IsDisposed)
            {
                NumericPointerManager.RangeFillsChanged -= new CollectionChangeEventHandler(this.NumericPointerManager_RangeFillsChanged);
                NumericPointerManager.CustomDivisionsChanged -= new CollectionChangeEventHandler(this.NumericPointerManager_CustomDivisionsChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Answers division data and graphics creation requests with the pointer manager and passes
        /// every other type to the base; a null type yields null without calling the base. Each
        /// check asks whether the requested type can be assigned from the interface, so a request
        /// for IDivisionDataProvider itself or for an interface it inherits gets the manager.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            object service = null;
            if (serviceType != null)
            {
                if (serviceType.IsAssignableFrom(typeof(IDivisionDataProvider)))
                {
                    service = NumericPointerManager;
                }
                else if (serviceType.IsAssignableFrom(typeof(IGraphicsCreationService)))
                {
                    service = NumericPointerManager;
                }
                else
                {
                    service = base.GetService(serviceType);
                }
            }
            return service;
        }

        /// <summary>
        /// Raises the events deferred by LoadPostData for an image click in this order:
        /// AfterChangeValue with the stored previous value and the current value, then
        /// ValueLeaveRange, then ValueEnterRange, then page validation for ValidationGroup. If no
        /// click change was recorded, for example because a handler cancelled it in
        /// BeforeChangeValue, the argument goes to the base handling instead.
        /// </summary>
        protected override void RaisePostBackEvent(string eventArgument)
        {
            if (this.ImageInputClick && this.valueChanged)
            {
                AfterChangeNumericValueEventArgs e = new AfterChangeNumericValueEventArgs(this.previousValue.Value, this.Value, NationalInstruments.UI.Action.User);
                this.OnAfterChangeValue(e);
                // Leave is raised before enter; each is raised only if the manager reported it
                // while LoadPostData assigned the value.
                if (this.oldRangeFill != null)
                {
                    this.OnValueLeaveRange(this.oldRangeFill);
                }
                if (this.newRangeFill != null)
                {
                    this.OnValueEnterRange(this.newRangeFill);
                }
                // Validation runs only after a click change and only when the control sits on a
                // page.
                if (this.CausesValidation && (this.Page != null))
                {
                    this.Page.Validate(this.ValidationGroup);
                }
            }
            else
            {
                base.RaisePostBackEvent(eventArgument);
            }
        }

        /// <summary>
        /// The ShouldSerialize and Reset pairs follow the component model naming pattern that
        /// designers find by reflection, which is why most are private with no callers in this
        /// class. Properties kept by the manager defer to its record of whether a value differs
        /// from its default; this pair is internal virtual so derived pointers can replace it.
        /// </summary>
        internal virtual bool ShouldSerializePointerColor()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyPointerColor);
        }

        private bool ShouldSerializeAntiAliased()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyAntiAliased);
        }

        private bool ShouldSerializeAutoDivisionSpacing()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyAutoDivisionSpacing);
        }

        /// <summary>
        /// False is the default, so the current value is itself the answer.
        /// </summary>
        private bool ShouldSerializeCausesValidation()
        {
            return this.CausesValidation;
        }

        private bool ShouldSerializeCoercionInterval()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyCoercionInterval);
        }

        private bool ShouldSerializeCoercionIntervalBase()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyCoercionIntervalBase);
        }

        private bool ShouldSerializeCoercionMode()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyCoercionMode);
        }

        /// <summary>
        /// Compares with the virtual default, so a derived class with another default still
        /// persists NoInteraction when that is chosen.
        /// </summary>
        private bool ShouldSerializeInteractionMode()
        {
            return (this.InteractionMode != this.DefaultInteractionMode);
        }

        private bool ShouldSerializeOutOfRangeMode()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyOutOfRangeMode);
        }

        private bool ShouldSerializeRange()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyRange);
        }

        private bool ShouldSerializeScaleBaseLineColor()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyScaleBaseLineColor);
        }

        private bool ShouldSerializeScaleBaseLineVisible()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyScaleBaseLineVisible);
        }

        private bool ShouldSerializeScaleBaseLineWidth()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyScaleBaseLineWidth);
        }

        private bool ShouldSerializeScaleLogBase()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyScaleLogBase);
        }

        private bool ShouldSerializeScaleType()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyScaleType);
        }

        private bool ShouldSerializeScaleVisible()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyScaleVisible);
        }

        private bool ShouldSerializeToolTipsEnabled()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyToolTipsEnabled);
        }

        private bool ShouldSerializeToolTipFormat()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyToolTipFormat);
        }

        /// <summary>
        /// The empty string set in the constructor counts as the default.
        /// </summary>
        private bool ShouldSerializeValidationGroup()
        {
            return (this.ValidationGroup != "");
        }

        private bool ShouldSerializeValue()
        {
            return base.Manager.ShouldSerializeValue(NumericPointerManager.PropertyValue);
        }

        internal virtual void ResetPointerColor()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyPointerColor);
        }

        private void ResetAntiAliased()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyAntiAliased);
        }

        private void ResetAutoDivisionSpacing()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyAutoDivisionSpacing);
        }

        /// <summary>
        /// Goes through the property, which throws if the control has been disposed.
        /// </summary>
        private void ResetCausesValidation()
        {
            this.CausesValidation = false;
        }

        private void ResetCoercionInterval()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyCoercionInterval);
        }

        private void ResetCoercionIntervalBase()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyCoercionIntervalBase);
        }

        private void ResetCoercionMode()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyCoercionMode);
        }

        /// <summary>
        /// Restores the default of the actual runtime type, which is not necessarily NoInteraction.
        /// </summary>
        private void ResetInteractionMode()
        {
            this.InteractionMode = this.DefaultInteractionMode;
        }

        private void ResetOutOfRangeMode()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyOutOfRangeMode);
        }

        private void ResetRange()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyRange);
        }

        private void ResetScaleBaseLineColor()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyScaleBaseLineColor);
        }

        private void ResetScaleBaseLineVisible()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyScaleBaseLineVisible);
        }

        private void ResetScaleBaseLineWidth()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyScaleBaseLineWidth);
        }

        private void ResetScaleLogBase()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyScaleLogBase);
        }

        private void ResetScaleType()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyScaleType);
        }

        private void ResetScaleVisible()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyScaleVisible);
        }

        private void ResetToolTipsEnabled()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyToolTipsEnabled);
        }

        private void ResetToolTipFormat()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyToolTipFormat);
        }

        private void ResetValidationGroup()
        {
            this.ValidationGroup = "";
        }

        private void ResetValue()
        {
            base.Manager.ResetValue(NumericPointerManager.PropertyValue);
        }

        /// <summary>
        /// Formats the runtime type name and current value with the current culture, giving for
        /// example "&lt;type name&gt;: Value=2.5" in an English culture; it throws once the control
        /// is disposed.
        /// </summary>
        public override string ToString()
        {
            base.ThrowExceptionIfDisposed();
            return string.Format(CultureInfo.CurrentCulture, "{0}: Value={1}", new object[] { base.GetType().Name, this.Value });
        }

        /// <summary>
        /// Re-raises through OnCustomDivisionsChanged so that the control, not the manager, is the
        /// sender seen by subscribers.
        /// </summary>
        private void NumericPointerManager_CustomDivisionsChanged(object sender, CollectionChangeEventArgs e)
        {
            this.OnCustomDivisionsChanged(e);
        }

        /// <summary>
        /// Same forwarding for range fill collection changes, through OnRangeFillsChanged.
        /// </summary>
        private void NumericPointerManager_RangeFillsChanged(object sender, CollectionChangeEventArgs e)
        {
            this.OnRangeFillsChanged(e);
        }

        /// <summary>
        /// Handlers are stored through the base under the manager's event key, the same key
        /// OnBeforeChangeValue looks up in Events. A handler cancels a click change by setting
        /// Cancel, which LoadPostData checks before it assigns the value.
        /// </summary>
        [Category("Action")]
        [Description("Occurs before the value of the numeric pointer changes, allowing for the change event to be canceled.")]
        public event BeforeChangeNumericValueEventHandler BeforeChangeValue
        {
            add
            {
                base.AddEventHandler(NumericPointerManager.EventBeforeChangeValue, value);
            }
            remove
            {
                base.RemoveEventHandler(NumericPointerManager.EventBeforeChangeValue, value);
            }
        }

        /// <summary>
        /// For click changes this is raised from RaisePostBackEvent with Action.User and the values
        /// before and after.
        /// </summary>
        [Category("Action")]
        [Description("Occurs after the value of the numeric pointer has changed.")]
        public event AfterChangeNumericValueEventHandler AfterChangeValue
        {
            add
            {
                base.AddEventHandler(NumericPointerManager.EventAfterChangeValue, value);
            }
            remove
            {
                base.RemoveEventHandler(NumericPointerManager.EventAfterChangeValue, value);
            }
        }

        /// <summary>
        /// Raised whenever the manager reports a change to RangeFills, through the handler attached
        /// in the constructor.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the content of the RangeFills collection changes.")]
        public event CollectionChangeEventHandler RangeFillsChanged
        {
            add
            {
                base.AddEventHandler(NumericPointerManager.EventRangeFillsChanged, value);
            }
            remove
            {
                base.RemoveEventHandler(NumericPointerManager.EventRangeFillsChanged, value);
            }
        }

        /// <summary>
        /// Raised whenever the manager reports a change to CustomDivisions, through the handler
        /// attached in the constructor.
        /// </summary>
        [Category("Property Changed")]
        [Description("Occurs when the content of the CustomDivisions collection changes.")]
        public event CollectionChangeEventHandler CustomDivisionsChanged
        {
            add
            {
                base.AddEventHandler(NumericPointerManager.EventCustomDivisionsChanged, value);
            }
            remove
            {
                base.RemoveEventHandler(NumericPointerManager.EventCustomDivisionsChanged, value);
            }
        }

        /// <summary>
        /// For click changes this is raised from RaisePostBackEvent, after AfterChangeValue and
        /// after ValueLeaveRange.
        /// </summary>
        [Description("Occurs when the value of the numeric pointer changes such that the value enters the range of a ScaleRangeFill in RangeFills.")]
        [Category("Action")]
        public event ScaleRangeFillEventHandler ValueEnterRange
        {
            add
            {
                base.AddEventHandler(NumericPointerManager.EventValueEnterRange, value);
            }
            remove
            {
                base.RemoveEventHandler(NumericPointerManager.EventValueEnterRange, value);
            }
        }

        /// <summary>
        /// For click changes this is raised after AfterChangeValue and before ValueEnterRange.
        /// </summary>
        [Description("Occurs when the value of the numeric pointer changes such that the value leaves the range of a ScaleRangeFill in RangeFills.")]
        [Category("Action")]
        public event ScaleRangeFillEventHandler ValueLeaveRange
        {
            add
            {
                base.AddEventHandler(NumericPointerManager.EventValueLeaveRange, value);
            }
            remove
            {
                base.RemoveEventHandler(NumericPointerManager.EventValueLeaveRange, value);
            }
        }

        /// <summary>
        /// Read only by RaisePostBackEvent, which validates the page after a click change when this
        /// is true.
        /// </summary>
        [Category("Behavior")]
        [Themeable(false)]
        [Description("A value indicating whether validation is performed when the numeric pointer control is clicked.")]
        public bool CausesValidation
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.causesValidation;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                this.causesValidation = value;
            }
        }

        /// <summary>
        /// Rejects NaN, both infinities and zero; negative intervals pass, so -0.5 is stored while
        /// 0 throws an out of range exception.
        /// </summary>
        [Category("Behavior")]
        [Description("The interval used for coercing the value.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Themeable(false)]
        public double CoercionInterval
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.CoercionInterval;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (double.IsNaN(value) || double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                if (value == 0.0)
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("value");
                }
                NumericPointerManager.CoercionInterval = value;
            }
        }

        /// <summary>
        /// Unlike CoercionInterval, this accepts NaN, matching its ambient value, while both
        /// infinities are rejected.
        /// </summary>
        [Category("Behavior")]
        [AmbientValue(double.NaN)]
        [Description("The base of the interval used for coercing the value.")]
        [Themeable(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public double CoercionIntervalBase
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.CoercionIntervalBase;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (double.IsNegativeInfinity(value) || double.IsPositiveInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeInfinity("value");
                }
                NumericPointerManager.CoercionIntervalBase = value;
            }
        }

        /// <summary>
        /// Null is rejected before the value reaches the manager.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Themeable(false)]
        [Description("The mode used to coerce the value of the control.")]
        [Category("Behavior")]
        public NumericCoercionMode CoercionMode
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.CoercionMode;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                NumericPointerManager.CoercionMode = value;
            }
        }

        /// <summary>
        /// Any value not defined in the enumeration throws; choosing NoInteraction makes
        /// RenderAsImageInput false, so the image stops accepting clicks.
        /// </summary>
        [Themeable(false)]
        [Category("Behavior")]
        [Description("The user interactions that are supported by the control.")]
        public NumericPointerWebInteractionMode InteractionMode
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.mode;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (!Enum.IsDefined(typeof(NumericPointerWebInteractionMode), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(NumericPointerWebInteractionMode));
                }
                this.mode = value;
            }
        }

        /// <summary>
        /// Read-only: the cursors object is created once in the constructor, its contents are
        /// serialized, and RenderNumericPointerXml takes from it the cursor for the current
        /// InteractionMode.
        /// </summary>
        [Description("The mouse cursors used for different interactions with the numeric pointer control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        public NumericPointerWebInteractionMouseCursors InteractionMouseCursors
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.mouseCursors;
            }
        }

        /// <summary>
        /// Values outside the enumeration throw before reaching the manager.
        /// </summary>
        [Category("Behavior")]
        [Themeable(false)]
        [Description("A value that specifies the behavior of the control when the value of the numeric pointer is set outside the limits of the range.")]
        public NumericOutOfRangeMode OutOfRangeMode
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.OutOfRangeMode;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (!Enum.IsDefined(typeof(NumericOutOfRangeMode), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(NumericOutOfRangeMode));
                }
                NumericPointerManager.OutOfRangeMode = value;
            }
        }

        /// <summary>
        /// Casts the base Manager, which CreateManager supplies, with as, so it yields null instead
        /// of throwing if the manager is missing or of another type; every forwarding member needs
        /// it to be non-null.
        /// </summary>
        private NumericPointerManager NumericPointerManager
        {
            get
            {
                return base.Manager as NumericPointerManager;
            }
        }

        /// <summary>
        /// The setter rejects, in this order, null, Range.Empty, a minimum of negative infinity and
        /// a maximum of positive infinity. For example, a range from 0 to positive infinity throws
        /// the special value error, while 0 to 10 is stored.
        /// </summary>
        [Themeable(false)]
        [Category("Scale")]
        [Description("The minimum and maximum value of the scale.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Range Range
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.Range;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("Range");
                }
                if (value.Equals(Range.Empty))
                {
                    throw ExceptionBuilderBase.InvalidArgument("Range", string.Format(null, "{0}{1}", new object[] { "Range", " must not be Range.Empty." }));
                }
                if (double.IsNegativeInfinity(value.Minimum) || double.IsPositiveInfinity(value.Maximum))
                {
                    throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.RangeDoesNotSupportSpecialValues("Range");
                }
                NumericPointerManager.Range = value;
            }
        }

        [Category("Appearance")]
        [Description("A value indicating if the control draws anti-aliased.")]
        public bool AntiAliased
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.AntiAliased;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.AntiAliased = value;
            }
        }

        [Category("Scale")]
        [Description("A value indicating if the scale automatically calculates the location of tick marks.")]
        public bool AutoDivisionSpacing
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.AutoDivisionSpacing;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.AutoDivisionSpacing = value;
            }
        }

        /// <summary>
        /// Read-only: callers change the manager's collection in place, and
        /// LoadCollectionPropertiesViewState restores its contents from view state.
        /// </summary>
        [Category("Scale")]
        [MergableProperty(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Themeable(false)]
        [Description("The collection of custom divisions on the scale.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ScaleCustomDivisionCollection CustomDivisions
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.CustomDivisions;
            }
        }

        /// <summary>
        /// Returns the manager's object itself, so edits to it take effect without reassigning.
        /// </summary>
        [Description("The major divisions on the scale.")]
        [NotifyParentProperty(true)]
        [Category("Scale")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ScaleLabeledDivisions MajorDivisions
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.MajorDivisions;
            }
        }

        [Category("Scale")]
        [Description("The minor divisions on the scale.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public ScaleDivisions MinorDivisions
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.MinorDivisions;
            }
        }

        /// <summary>
        /// Read-only like CustomDivisions; its changes are forwarded as RangeFillsChanged, and
        /// ValueEnterRange and ValueLeaveRange refer to its fills.
        /// </summary>
        [Themeable(false)]
        [Description("The collection of fills drawn on the scale.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [MergableProperty(false)]
        [Category("Scale")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ScaleRangeFillCollection RangeFills
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.RangeFills;
            }
        }

        [Description("The color of the base line connecting the tick marks.")]
        [AmbientValue(typeof(Color), "")]
        [Category("Scale")]
        public Color ScaleBaseLineColor
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ScaleBaseLineColor;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.ScaleBaseLineColor = value;
            }
        }

        [Category("Scale")]
        [Description("A value indicating if the base line connecting the tick marks is displayed.")]
        public bool ScaleBaseLineVisible
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ScaleBaseLineVisible;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.ScaleBaseLineVisible = value;
            }
        }

        /// <summary>
        /// Widths below 1 throw, so 0 and negative values are rejected and 1 is the thinnest
        /// allowed line.
        /// </summary>
        [Description("The thickness of the base line connecting the tick marks.")]
        [Category("Scale")]
        public int ScaleBaseLineWidth
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ScaleBaseLineWidth;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (value < 1)
                {
                    throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.ArgumentOutOfRangeNegativeOrZero("value");
                }
                NumericPointerManager.ScaleBaseLineWidth = value;
            }
        }

        /// <summary>
        /// Undefined enumeration values throw before reaching the manager.
        /// </summary>
        [Editor("NationalInstruments.UI.Internal.Design.NumericPointerScaleTypeEditor, NationalInstruments.UI.Design, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298", typeof(UITypeEditor))]
        [Description("The type of the scale.")]
        [Category("Scale")]
        public ScaleType ScaleType
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ScaleType;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (!Enum.IsDefined(typeof(ScaleType), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(ScaleType));
                }
                NumericPointerManager.ScaleType = value;
            }
        }

        /// <summary>
        /// Rejects 1, zero and negatives first, then NaN and infinities. NaN passes the first test
        /// because every comparison with NaN is false, so the second test is the one that catches
        /// it. For example, 10 and 0.5 are accepted, while 1 and -2 throw the log base error.
        /// </summary>
        [Category("Scale")]
        [Description("The base of the logarithm to use for a logarithmic scale.")]
        public double ScaleLogBase
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ScaleLogBase;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if ((value == 1.0) || (value <= 0.0))
                {
                    throw NationalInstruments.UI.WebForms.Internal.ExceptionBuilder.LogBaseOutOfRange("value");
                }
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
                }
                NumericPointerManager.ScaleLogBase = value;
            }
        }

        [Category("Scale")]
        [Description("A value indicating if the scale is displayed.")]
        public bool ScaleVisible
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ScaleVisible;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.ScaleVisible = value;
            }
        }

        [Category("Appearance")]
        [Description("The color of the pointer on the control.")]
        public Color PointerColor
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.PointerColor;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.PointerColor = value;
            }
        }

        /// <summary>
        /// When enabled and no explicit ToolTip is set, AddAttributesToRender writes the formatted
        /// value as the title; refresh callbacks also return it.
        /// </summary>
        [Category("Behavior")]
        [Description("A value indicating if the value of the control is shown in a tooltip when the mouse hovers over the pointer.")]
        public bool ToolTipsEnabled
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ToolTipsEnabled;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.ToolTipsEnabled = value;
            }
        }

        /// <summary>
        /// A null format yields no tooltip text, because GetFormattedValueAsString then returns the
        /// empty string.
        /// </summary>
        [Category("Behavior")]
        [Description("The format string used to format the value displayed in the tooltip.")]
        [AmbientValue((string) null)]
        public FormatString ToolTipFormat
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.ToolTipFormat;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.ToolTipFormat = value;
            }
        }

        /// <summary>
        /// Passed to Page.Validate after a click change; null is rejected and the empty string is
        /// the default.
        /// </summary>
        [Themeable(false)]
        [Description("The group of controls for which the numeric pointer control causes validation when it posts back to the server.")]
        [Category("Behavior")]
        public string ValidationGroup
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return this.validationGroup;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                if (value == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("value");
                }
                this.validationGroup = value;
            }
        }

        /// <summary>
        /// Two-way bindable and read by validators; it is also the value written to the hidden
        /// field and read back from it on each round trip.
        /// </summary>
        [Bindable(true, BindingDirection.TwoWay)]
        [Category("Data")]
        [Themeable(false)]
        [Description("The value of the control.")]
        public double Value
        {
            get
            {
                base.ThrowExceptionIfDisposed();
                return NumericPointerManager.Value;
            }
            set
            {
                base.ThrowExceptionIfDisposed();
                NumericPointerManager.Value = value;
            }
        }

        /// <summary>
        /// Only an enabled control whose interaction mode is not NoInteraction renders as a
        /// clickable image input; with the default mode it does not.
        /// </summary>
        internal override bool RenderAsImageInput
        {
            get
            {
                return (base.Enabled && (this.InteractionMode != NumericPointerWebInteractionMode.NoInteraction));
            }
        }

        /// <summary>
        /// Derived pointers can override this to change both the initial mode and what
        /// ShouldSerializeInteractionMode and ResetInteractionMode treat as the default.
        /// </summary>
        internal virtual NumericPointerWebInteractionMode DefaultInteractionMode
        {
            get
            {
                return NumericPointerWebInteractionMode.NoInteraction;
            }
        }

        /// <summary>
        /// Client behavior needs the control to be enabled and the base to report rich client
        /// interaction support; it gates the startup script, the XML cursor block and behavior
        /// support.
        /// </summary>
        internal virtual bool CanUseClientBehavior
        {
            get
            {
                return (base.Enabled && base.SupportsRichClientInteraction);
            }
        }

        /// <summary>
        /// True only when the control is enabled and either the base already uses behavior support
        /// or client behavior is possible; a disabled control returns false even when the base
        /// would return true.
        /// </summary>
        internal override bool UsesBehaviorSupport
        {
            get
            {
                bool usesBehaviorSupport = base.UsesBehaviorSupport;
                if (!usesBehaviorSupport)
                {
                    usesBehaviorSupport = this.CanUseClientBehavior;
                }
                return (base.Enabled && usesBehaviorSupport);
            }
        }

        /// <summary>
        /// Like UsesBehaviorSupport, but the client behavior path also needs the browser to support
        /// Ajax callbacks on this page.
        /// </summary>
        internal override bool UsesClientSupport
        {
            get
            {
                bool usesClientSupport = base.UsesClientSupport;
                if (!usesClientSupport)
                {
                    usesClientSupport = this.CanUseClientBehavior && BrowserHelper.SupportsAjaxCallbacks(base.Page);
                }
                return (base.Enabled && usesClientSupport);
            }
        }

        /// <summary>
        /// Runs during postback processing and loads two things: the value the client left in the
        /// hidden field registered in OnPreRender and, for a click on the image input, the value at
        /// the clicked point. Click changes are applied here, but their after change and range
        /// events wait for RaisePostBackEvent. The returned flag comes from the base alone and does
        /// not reflect either value change.
        /// </summary>
        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            bool dataChanged = base.LoadPostData(postDataKey, postCollection);
            if (postCollection != null)
            {
                string postedText = postCollection[WebControlHelper.GetHiddenFieldId(this)];
                if (postedText != null)
                {
                    // Assigns only when the parsed value differs, which avoids a redundant change;
                    // a parsed NaN always compares unequal, so it is assigned every time.
                    double postedValue = WebControlHelper.ParseDouble(postedText);
                    if (postedValue != this.Value)
                    {
                        this.Value = postedValue;
                    }
                }
            }
            if (this.ImageInputClick)
            {
                // The previous value is read after the hidden field sync above, so it is the value
                // the client last held.
                NumericPointerStyle style = ((INumericPointer) this).GetStyle();
                double previousValue = this.Value;
                // The style converts the click coordinates within the manager's element bounds
                // back into a scale value.
                double newValue = style.InverseMapValue(this, this.NumericPointerManager.ElementBounds, (float) base.ImageInputClickX, (float) base.ImageInputClickY);
                BeforeChangeNumericValueEventArgs e = new BeforeChangeNumericValueEventArgs(previousValue, newValue, NationalInstruments.UI.Action.User, false);
                // If a handler cancels here, the value stays and valueChanged remains false, so
                // RaisePostBackEvent falls back to the base handling.
                this.OnBeforeChangeValue(e);
                if (!e.Cancel)
                {
                    try
                    {
                        // The range fill handlers are attached only around this assignment, so the
                        // fills entered and left by this change are recorded rather than raised at
                        // once. The finally block detaches them even if the setter throws, so they
                        // do not stay attached afterwards.
                        this.NumericPointerManager.ValueEnterRange += new ScaleRangeFillEventHandler(this.RememberEnteredRangeFill);
                        this.NumericPointerManager.ValueLeaveRange += new ScaleRangeFillEventHandler(this.RememberLeftRangeFill);
                        this.Value = newValue;
                    }
                    finally
                    {
                        this.NumericPointerManager.ValueEnterRange -= new ScaleRangeFillEventHandler(this.RememberEnteredRangeFill);
                        this.NumericPointerManager.ValueLeaveRange -= new ScaleRangeFillEventHandler(this.RememberLeftRangeFill);
                    }
                    // Reached only if the assignment did not throw, so a failed set leaves no
                    // deferred events behind.
                    this.valueChanged = true;
                    this.previousValue = new System.Nullable<double>(previousValue);
                }
            }
            return dataChanged;
        }

        /// <summary>
        /// Delegates stepping to the manager and returns its result; MovePrevious does the same in
        /// the other direction.
        /// </summary>
        public bool MoveNext()
        {
            base.ThrowExceptionIfDisposed();
            return this.NumericPointerManager.MoveNext();
        }

        public bool MovePrevious()
        {
            base.ThrowExceptionIfDisposed();
            return this.NumericPointerManager.MovePrevious();
        }

        /// <summary>
        /// Each On method reads the handler stored under the manager's key and calls it with this
        /// control as sender; nothing is raised when no handler is registered, and each throws if
        /// the control is disposed.
        /// </summary>
        protected virtual void OnAfterChangeValue(AfterChangeNumericValueEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            AfterChangeNumericValueEventHandler handler = this.Events[NumericPointerManager.EventAfterChangeValue] as AfterChangeNumericValueEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnBeforeChangeValue(BeforeChangeNumericValueEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            BeforeChangeNumericValueEventHandler handler = this.Events[NumericPointerManager.EventBeforeChangeValue] as BeforeChangeNumericValueEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnCustomDivisionsChanged(CollectionChangeEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            CollectionChangeEventHandler handler = this.Events[NumericPointerManager.EventCustomDivisionsChanged] as CollectionChangeEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnRangeFillsChanged(CollectionChangeEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            CollectionChangeEventHandler handler = this.Events[NumericPointerManager.EventRangeFillsChanged] as CollectionChangeEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Shares OnValueRangeChanged with OnValueLeaveRange; the two differ only in the event key.
        /// </summary>
        protected virtual void OnValueEnterRange(ScaleRangeFillEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            this.OnValueRangeChanged(NumericPointerManager.EventValueEnterRange, e);
        }

        protected virtual void OnValueLeaveRange(ScaleRangeFillEventArgs e)
        {
            base.ThrowExceptionIfDisposed();
            this.OnValueRangeChanged(NumericPointerManager.EventValueLeaveRange, e);
        }

        /// <summary>
        /// Does no disposal check of its own, because both callers check first.
        /// </summary>
        private void OnValueRangeChanged(object key, ScaleRangeFillEventArgs e)
        {
            ScaleRangeFillEventHandler handler = this.Events[key] as ScaleRangeFillEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Writes the current value into a hidden field on every render, the field LoadPostData
        /// reads back on the next postback, and registers the behavior script only when client
        /// behavior is possible. Nothing is registered without a page or client script manager.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if ((this.Page != null) && (this.Page.ClientScript != null))
            {
                ScriptManager.RegisterHiddenField(this, WebControlHelper.GetHiddenFieldId(this), this.GetValueAsString());
                if (this.CanUseClientBehavior)
                {
                    ScriptManager.RegisterStartupScript(this, typeof(NumericPointer), WebControlHelper.GetBehaviorName(this), BehaviorScripts.NumericPointerScripts.BuildNumericPointerScript(this), true);
                }
            }
        }

        /// <summary>
        /// When the base produced a refresh result, this replaces it with an image result that also
        /// carries the hidden field id, the new value text and, if tooltips are enabled, the
        /// formatted tooltip, so the client can update those without a full postback. A null result
        /// or one of type None is returned unchanged.
        /// </summary>
        protected override RefreshCallbackResult RaiseRefreshCallbackEvent()
        {
            RefreshCallbackResult result = base.RaiseRefreshCallbackEvent();
            if ((result != null) && (result.Type != RefreshCallbackResultTypes.None))
            {
                string cValue = WebControlHelper.GetHiddenFieldId(this);
                string cNewValue = this.GetValueAsString();
                string toolTip = string.Empty;
                if (this.ToolTipsEnabled)
                {
                    toolTip = this.GetFormattedValueAsString();
                }
                result = RefreshCallbackResult.CreateImageResult(result.ClientID, result.ImageUrl, cValue, cNewValue, toolTip);
            }
            return result;
        }

        /// <summary>
        /// After the base markup, an XML element with the control's XML field id is emitted when
        /// client behavior is possible; RenderNumericPointerXml fills it with the cursor for the
        /// current mode.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (this.CanUseClientBehavior)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, WebControlHelper.GetXmlFieldId(this));
                writer.RenderBeginTag(HtmlTextWriterTag.Xml);
                this.RenderNumericPointerXml(writer);
                writer.RenderEndTag();
            }
        }

        private void RenderNumericPointerXml(TextWriter writer)
        {
            this.RenderNumericPointerXml(writer, string.Empty);
        }

        /// <summary>
        /// Writes a single NumericPointer element with a Cursor attribute and no XML declaration,
        /// so it can sit inside the page markup; nothing is written at design time or without a
        /// page.
        /// </summary>
        private void RenderNumericPointerXml(TextWriter writer, string attributes)
        {
            if (!base.DesignMode && (this.Page != null))
            {
                XmlWriterSettings settings = new XmlWriterSettings {
                    OmitXmlDeclaration = true
                };
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                {
                    xmlWriter.WriteStartElement("NumericPointer");
                    xmlWriter.WriteAttributeString("Cursor", this.InteractionMouseCursors.GetInteractionCursor(this.InteractionMode));
                    xmlWriter.WriteEndElement();
                    xmlWriter.Close();
                }
            }
        }

        /// <summary>
        /// Adds the formatted value as the title only when tooltips are enabled and no explicit
        /// ToolTip is set, so an explicit ToolTip takes precedence; an empty formatted value adds
        /// no title.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (this.ToolTipsEnabled && string.IsNullOrEmpty(this.ToolTip))
            {
                string formattedValue = this.GetFormattedValueAsString();
                if (!string.IsNullOrEmpty(formattedValue))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, formattedValue);
                }
            }
            base.AddAttributesToRender(writer);
        }

        /// <summary>
        /// Returns the empty string when the value is NaN or no format is set; otherwise it returns
        /// the value formatted by ToolTipFormat.
        /// </summary>
        private string GetFormattedValueAsString()
        {
            string formattedValue = string.Empty;
            if (!double.IsNaN(this.Value) && (this.ToolTipFormat != null))
            {
                formattedValue = this.ToolTipFormat.FormatDouble(this.Value);
            }
            return formattedValue;
        }

        /// <summary>
        /// Uses the same helper class whose ParseDouble reads the text back in LoadPostData.
        /// </summary>
        private string GetValueAsString()
        {
            return WebControlHelper.DoubleToString(this.Value);
        }

        /// <summary>
        /// After the base state, restores the custom divisions and range fills from the
        /// non-property data under the two keys into the existing collections; a null data object
        /// restores nothing beyond the base call.
        /// </summary>
        internal override void LoadCollectionPropertiesViewState(ViewStateData data)
        {
            base.LoadCollectionPropertiesViewState(data);
            if (data != null)
            {
                ViewStateData.LoadViewStateData<ScaleCustomDivision>(data.NonPropertyData, customDivisionsKey, this.CustomDivisions);
                ViewStateData.LoadViewStateData<ScaleRangeFill>(data.NonPropertyData, rangeFillsKey, this.RangeFills);
            }
        }

        /// <summary>
        /// Explicit implementation, so the style is reached through the interface, as LoadPostData
        /// does for click mapping; it throws once disposed.
        /// </summary>
        NumericPointerStyle INumericPointer.GetStyle()
        {
            base.ThrowExceptionIfDisposed();
            return NumericPointerManager.Style;
        }

        /// <summary>
        /// Supplies the manager type that the NumericPointerManager property casts the base Manager
        /// to.
        /// </summary>
        internal override ControlBaseManager CreateManager()
        {
            return new NumericPointerManager(base.Broker);
        }
    }
}
