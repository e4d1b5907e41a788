using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.Data.SystemApi
{
    /// <summary>
    /// Models one property of a SysPropertyBag: the value that backs one row of a page.
    /// </summary>
    public class SingleValuePropertyModel : SysApiPropertyModel
    {
        private AttributeTagID _tag;
        private string _placeHolderText;

        public SingleValuePropertyModel(SysPropertyBag bag, AttributeTagID valueTag)
            : base(bag)
        {
            _tag = valueTag;
        }

        public AttributeTagID Tag
        {
            get { return _tag; }
        }

        /// <summary>
        /// Gets or sets the value. It is null when the bag does not hold the property; a value set is
        /// written to the bag as the property's type.
        /// </summary>
        public virtual object Value
        {
            get
            {
                return InternalValue;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentException("The value is not valid.");
                }

                if (!IsWritable)
                {
                    throw new InvalidOperationException(string.Format("Cannot set the value of {0}. Property is read-only.", _tag));
                }

                InternalValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the text shown while the bag holds no value for the property.
        /// </summary>
        public string PlaceHolderText
        {
            get
            {
                return _placeHolderText;
            }

            set
            {
                _placeHolderText = value;
                OnPropertyChanged("IsPresent");
                OnPropertyChanged("IsWritable");
                OnPropertyChanged("Value");
            }
        }

        public override bool IsWritable
        {
            get
            {
                return !ShouldShowPlaceHolder && IsDefined && base.IsWritable;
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
                return IsDefined || !string.IsNullOrEmpty(_placeHolderText);
            }
        }

        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTagID tag)
        {
            // The group manager hands on tags without their low 12 bits (the data type).
            if (tag == (AttributeTagID)((int)_tag & ~0xFFF) || tag == AttributeTagID.None)
            {
                OnPropertyChanged("IsPresent");
                OnPropertyChanged("IsWritable");
                OnPropertyChanged("Value");
            }
        }

        public override IEnumerable<AttributeTagID> ApplicableTags
        {
            get
            {
                return new[] { _tag }.Concat(base.ApplicableTags);
            }
        }

        /// <summary>
        /// The placeholder text while the property is undefined, else the bag's value, or null.
        /// A value set keeps the type of the property already in the bag, else its own type.
        /// </summary>
        internal object InternalValue
        {
            get
            {
                if (ShouldShowPlaceHolder)
                {
                    return _placeHolderText;
                }

                return IsDefined ? Bag[_tag] : null;
            }

            set
            {
                AttributeType type = IsDefined ? Bag.GetPropertyType(_tag) : TypeOf(value);
                switch (type)
                {
                    case AttributeType.Bool:
                        Bag.SetProperty(_tag, Convert.ToBoolean(value));
                        break;
                    case AttributeType.Int:
                        Bag.SetProperty(_tag, Convert.ToInt32(value));
                        break;
                    case AttributeType.UnsignedInt:
                        Bag.SetProperty(_tag, Convert.ToUInt32(value));
                        break;
                    case AttributeType.Double:
                        Bag.SetProperty(_tag, Convert.ToDouble(value));
                        break;
                    case AttributeType.Guid:
                        Bag.SetProperty(_tag, value is Guid ? (Guid)value : new Guid(value.ToString()));
                        break;
                    case AttributeType.UnicodeString:
                        Bag.SetProperty(_tag, value.ToString());
                        break;
                    case AttributeType.Timestamp:
                        Bag.SetProperty(_tag, Convert.ToDateTime(value));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(
                            string.Format("Cannot set the value of {0}. Setting {1} is not supported.", _tag, value.GetType()));
                }
            }
        }

        protected bool ShouldShowPlaceHolder
        {
            get { return !string.IsNullOrEmpty(_placeHolderText) && !IsDefined; }
        }

        protected bool IsDefined
        {
            get { return Bag.HasProperty(_tag); }
        }

        private static AttributeType TypeOf(object value)
        {
            if (value is bool) return AttributeType.Bool;
            if (value is int) return AttributeType.Int;
            if (value is uint) return AttributeType.UnsignedInt;
            if (value is double) return AttributeType.Double;
            if (value is Guid) return AttributeType.Guid;
            if (value is string) return AttributeType.UnicodeString;
            if (value is DateTime) return AttributeType.Timestamp;
            return AttributeType.None;
        }
    }
}
