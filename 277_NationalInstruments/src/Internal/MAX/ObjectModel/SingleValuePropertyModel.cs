using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Internal.SystemApi;

//***********************************************************************************
// DESCRIPTION:
//  The SingleValuePropertyModel object's role in both device pages and item forms is
//      to keep track of an DataBag with a given tag, basically the value backing UI.
//
//    SETUP:
//        This object will be setup by the XMLParser by specifying the correspoding
//        tag and Prop Value it wants to update report on. Both of which are sent
//        to the DataBag object for future use.
//***********************************************************************************

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Each object SingleValuePropertyModel will be backing a corresponding
    /// SystemAPI prop.
    /// </summary>
    public class SingleValuePropertyModel : SysApiPropertyModel, IUpdatable
    {
        /// <summary>
        /// Only one tag is watched; HandlePropertyChange and ApplicableTags both key off it.
        /// </summary>
        private AttributeTag _tag;
        private string _placeHolderText;
        /// <summary>
        /// When true, non-empty placeholder text is shown even while the bag holds a defined value.
        /// </summary>
        private bool _placeholderOverridesValue;

        public SingleValuePropertyModel(PropertyBag bag, AttributeTag valueTag)
            : base(bag)
        {
            _tag = valueTag;
        }

        /// <summary>
        /// Maps the property value to the appropriate template key. This is determined based
        /// on the type of the property being shown.
        /// </summary>
        public override TemplateType Template
        {
            get
            {
                // The bag returns a SysProperty, but placeholder text comes back as a plain
                // string, so this cast can yield null.
                SysProperty property = this.InternalValue as SysProperty;
                if (property == null)
                {
                    return TemplateType.DefaultRow;
                }

                switch (property.Type)
                {
                    case PropertyType.Bool:
                        return TemplateType.BoolRow;
                    case PropertyType.UnsignedInt:
                        return TemplateType.DefaultUnsignedIntegerRow;
                    case PropertyType.Int:
                        return TemplateType.DefaultIntegerRow;
                    case PropertyType.Double:
                        return TemplateType.DefaultDoubleRow;
                    case PropertyType.Timestamp:
                        return TemplateType.DateTimeRow;
                    default:
                        return TemplateType.DefaultRow;
                }
            }
        }

        /// <summary>
        /// Returns the internally held value.
        ///
        /// This function will default to null if there is: 
        ///    1) No value being stored 
        ///    2) The bag does not contain the specified prop tag
        ///    3) The state of the bag is disconnected
        ///    4) The state of the bag is connecting
        /// </summary>
        public virtual object Value
        {
            get
            {
                // May be placeholder text, a SysProperty from the bag, or null when the tag is
                // absent.
                object value = this.InternalValue;
                if (value is SysProperty)
                {
                    object propertyValue = ((SysProperty)InternalValue).Value;

                    // Convert DateTime to local time. DateTimes over now always in UTC
                    if (propertyValue is DateTime)
                    {
                        // Only the displayed copy is converted; the bag keeps whatever kind it
                        // stored.
                        return ((DateTime)propertyValue).ToLocalTime();
                    }
                    else
                    {
                        return propertyValue;
                    }
                }
                else
                {
                    return value;
                }
            }
            set
            {
                // Null is rejected up front because the type conversions below would otherwise
                // call ToString or Convert on it.
                if (value == null)
                {
                    throw new ArgumentException("The value is not valid.");
                }

                // False while placeholder text is showing or the property is undefined, so the UI
                // cannot overwrite either.
                if (!this.IsWritable)
                {
                    throw new InvalidOperationException(string.Format("Cannot set the value of {0}. Property is read-only.", this._tag));
                }

                // Special case: unspecified DateTime is local always
                if (value is DateTime)
                {
                    DateTime dateTime = (DateTime)value;
                    // Unspecified kinds are marked Local to match the local-time values this
                    // getter returns.
                    if (dateTime.Kind == DateTimeKind.Unspecified)
                    {
                        dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Local);
                    }

                    InternalValue = dateTime;
                }
                else
                {
                    InternalValue = value;
                }
            }
        }

        public AttributeTag Tag { get { return this._tag; } }

        /// <summary>
        /// backing for Value. This function will default to null if there is: 
        ///    1) No value being stored 
        ///    2) The bag does not contain the specified prop tag
        ///    3) The state of the bag is disconnected
        ///    4) The state of the bag is connecting
        /// </summary>
        internal object InternalValue
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Only called by internal code")]
            get
            {

                // Placeholder wins over the bag, so the getter never exposes the stored value
                // while it shows.
                if (this.ShouldShowPlaceHolder)
                {
                    return this._placeHolderText;
                }
                else if (this.Bag.ContainsProperty(this._tag))
                {
                    return Bag[this._tag];
                }
                else
                {
                    return null;
                }
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Only called by internal code")]
            set
            {
                // Listeners may veto the change by clearing IsValid; the message they set becomes
                // the exception text.
                ValueChangingEventArgs args = new ValueChangingEventArgs();
                args.NewValue = value;
                this.OnValueChanging(args);
                if (!args.IsValid)
                {
                    throw new ArgumentException(args.ErrorMessage);
                }

                // Property defined in the bag, so preserve its type
                if (this.Bag.ContainsProperty(this._tag))
                {
                    SysProperty bagProp = this.Bag[this._tag];
                    PropertyType bagPropType = bagProp.Type;
                    // The stored type decides the conversion, e.g. a Double property given the
                    // string "3" stores 3.0; conversions may throw on bad input.
                    switch (bagPropType)
                    {
                        case PropertyType.Bool:
                            this.Bag.SetProperty(this._tag, Convert.ToBoolean(args.NewValue), true);
                            break;
                        case PropertyType.Double:
                            this.Bag.SetProperty(this._tag, Convert.ToDouble(args.NewValue), true);
                            break;
                        case PropertyType.Int:
                            this.Bag.SetProperty(this._tag, Convert.ToInt32(args.NewValue), true);
                            break;
                        case PropertyType.Timestamp:
                            this.Bag.SetProperty(this._tag, Convert.ToDateTime(args.NewValue), true);
                            break;
                        case PropertyType.UnicodeString:
                            this.Bag.SetProperty(this._tag, args.NewValue.ToString(), true);
                            break;
                        case PropertyType.UnsignedInt:
                            this.Bag.SetProperty(this._tag, Convert.ToUInt32(args.NewValue), true);
                            break;
                        default:
                            // We should never reach here
                            throw new ArgumentOutOfRangeException(
                                string.Format("Cannot set the value of {0}. Setting {1} is not supported.", this._tag, bagPropType));
                    }
                }
                // No existing property defined in the bag, so preserve value's type
                else
                {
                    // Only these six runtime types may create a new bag entry; anything else
                    // throws.
                    value = args.NewValue;
                    if (value is bool)
                    {
                        this.Bag.SetProperty(this._tag, (bool)value, true);
                    }
                    else if (value is double)
                    {
                        this.Bag.SetProperty(this._tag, (double)value, true);
                    }
                    else if (value is int)
                    {
                        this.Bag.SetProperty(this._tag, (int)value, true);
                    }
                    else if (value is DateTime)
                    {
                        this.Bag.SetProperty(this._tag, (DateTime)value, true);
                    }
                    else if (value is string)
                    {
                        this.Bag.SetProperty(this._tag, (string)value, true);
                    }
                    else if (value is uint)
                    {
                        this.Bag.SetProperty(this._tag, (uint)value, true);
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException(
                            string.Format("Cannot set the value of {0}. Setting {1} is not supported.", this._tag, value.GetType()));
                    }
                }
            }
        }

        public void Update()
        {
            // Lets callers refresh the bound value without touching the bag.
            this.OnPropertyChanged("Value");
        }

        public override bool IsWritable
        {
            get
            {
                // All three must hold; the base flag alone does not make the field editable.
                return !this.ShouldShowPlaceHolder && this.IsDefined && base.IsWritable;
            }
            set
            {
                base.IsWritable = value;
            }
        }

        public override bool IsPresent
        {
            get
            {
                // A property with only placeholder text still counts as present so the row is
                // shown.
                return this.IsDefined || !string.IsNullOrEmpty(this.PlaceHolderText);
            }
        }

        public string PlaceHolderText
        {
            get
            {
                return this._placeHolderText;
            }
            set
            {
                this._placeHolderText = value;
                // Read before notifying so all three checks below use one consistent answer.
                bool isDefined = this.IsDefined;
                if (!isDefined)
                {
                    this.OnPropertyChanged("IsPresent"); // Need to listen to this change when the control initally loads to determine visibility
                    this.OnPropertyChanged("ShouldDisplay");
                }
                if (base.IsWritable)
                {
                    this.OnPropertyChanged("IsWritable");
                }
                // Value only changes for listeners when the placeholder is or becomes what the
                // getter returns.
                if (this._placeholderOverridesValue || (!isDefined && !string.IsNullOrEmpty(this._placeHolderText)))
                {
                    this.OnPropertyChanged("Value");
                }
            }
        }

        public bool PlaceHolderOverridesValue
        {
            get
            {
                return this._placeholderOverridesValue;
            }
            set
            {
                this._placeholderOverridesValue = value;
                // When undefined, the placeholder already shows regardless of this flag, so
                // nothing visible changes.
                if (this.IsDefined)
                {
                    // The display value has changed, so both the display value and enabled-ness should notify listeners.
                    this.OnPropertyChanged("IsWritable");
                    this.OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Allows the property author to indicate that the property should be treated as undefined when
        /// the value matches this predicate.
        /// </summary>
        public Predicate<object> UndefinedValuePredicate { get; set; }

        /// <summary>
        /// Handle SysApi changes. Techincally, a new property tag could get added besides the one being watched, so we may want to modify it.
        /// </summary>
        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {
            // None is treated as a change to every tag, so all three bindings refresh.
            if (tag == this.Tag.BaseTag || tag == AttributeTag.None)
            {
                this.OnPropertyChanged("IsPresent");
                this.OnPropertyChanged("IsWritable");
                this.OnPropertyChanged("Value");
            }
        }

        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                // The watched tag comes first, followed by any the base class adds.
                return new AttributeTag[1] { _tag }.Concat(base.ApplicableTags);
            }
        }

        public event EventHandler<ValueChangingEventArgs> ValueChanging;

        protected virtual void OnValueChanging(ValueChangingEventArgs args)
        {
            if (this.ValueChanging != null)
            {
                this.ValueChanging(this, args);
            }
        }

        protected bool ShouldShowPlaceHolder
        {
            // Empty placeholder text never shows; otherwise it shows when undefined or when
            // overriding is on.
            get { return !string.IsNullOrEmpty(this._placeHolderText) && (!this.IsDefined || this._placeholderOverridesValue); }
        }

        /// <summary>
        /// Determines if the the property is defined.
        /// A property is defined when the attribute is present and has a valid value,
        /// i.e. it is not undefined according to its undefined value predicate.
        /// </summary>
        protected bool IsDefined
        {
            get 
            {
                if (!this.Bag.ContainsProperty(_tag))
                {
                    return false;
                }
                SysProperty value = this.Bag[this._tag];
                // For date time, treat min value as uninitialized (only for writable prop fields)
                if (value.Type == PropertyType.Timestamp && (DateTime)(value) == DateTime.MinValue)
                {
                    return base.IsWritable;
                }
                else
                {
                    // With no predicate set, any present value is defined.
                    return this.UndefinedValuePredicate == null || !this.UndefinedValuePredicate(value.Value);
                }
            }
        }
    }

    public class ValueChangingEventArgs : EventArgs
    {
        public ValueChangingEventArgs()
        {
            // Valid by default; a ValueChanging handler must clear it to reject.
            this.IsValid = true;
        }

        public object NewValue { get; set; }

        public bool IsValid { get; set; }

        public string ErrorMessage { get; set; }
    }
}
