using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Internal.SystemApi;
using System.Collections.Specialized;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Presents a PropertyBag as a set of choices
    /// </summary>
    public class ChoicePropertyModel : SingleValuePropertyModel, IHaveChoiceOptions
    {
        /// <summary>
        /// Chooses where RawChoices come from: numbered bag properties, one delimited string, a
        /// bitset property, or a list given up front.
        /// </summary>
        private enum ChoiceType
        {
            IndexedProperty,
            DelimitedStringProperty,
            BitsetProperty,
            Explicit
        }

        private ChoiceType _choiceType;
        private AttributeTag _choicePropertyTag;
        private AttributeTag _countPropertyTag;
        private char[] _stringPropertyDelimiters;
        private IList _explicitChoices;
        /// <summary>
        /// Null means the choices must be rebuilt; HandlePropertyChange clears it when a choice or
        /// count tag changes.
        /// </summary>
        private IList _cachedChoices = null;

        /// <summary>
        /// Initializes a new instance of ChoicePropertyModel
        /// </summary>
        /// <param name="bag">The bag containing the value and choice properties.</param>
        /// <param name="valueTag">The tag of the value property.</param>
        /// <param name="indexedProperty">The tag of the first indexed choice array property.</param>
        /// <param name="countProperty">The tag of the choice array size property.</param>
        public ChoicePropertyModel(PropertyBag bag, AttributeTag valueTag, AttributeTag indexedProperty, AttributeTag countProperty) :
            base(bag, valueTag)
        {
            _choiceType = ChoiceType.IndexedProperty;
            _choicePropertyTag = indexedProperty;
            _countPropertyTag = countProperty;
        }

        /// <summary>
        /// Initializes a new instance of ChoicePropertyModel
        /// </summary>
        /// <param name="bag">The bag containing the value and choice properties.</param>
        /// <param name="valueTag">The tag of the value property.</param>
        /// <param name="stringProperty">The choice string property.</param>
        /// <param name="delimiters">The list of delimiters to split the choice string property.</param>
        public ChoicePropertyModel(PropertyBag bag, AttributeTag valueTag, AttributeTag stringProperty, params char[] delimiters) :
            base(bag, valueTag)
        {
            _choiceType = ChoiceType.DelimitedStringProperty;
            _choicePropertyTag = stringProperty;
            _stringPropertyDelimiters = delimiters;
        }

        /// <summary>
        /// Initializes a new instance of ChoicePropertyModel
        /// </summary>
        /// <param name="bag">The bag containing the value and choice properties.</param>
        /// <param name="valueTag">The tag of the value property.</param>
        /// <param name="bitsetProperty">The tag of the bitset property.</param>
        public ChoicePropertyModel(PropertyBag bag, AttributeTag valueTag, AttributeTag bitsetProperty) :
            base(bag, valueTag)
        {
            _choiceType = ChoiceType.BitsetProperty;
            _choicePropertyTag = bitsetProperty;
        }

        /// <summary>
        /// Initializes a new instance of ChoicePropertyModel
        /// </summary>
        /// <param name="bag">The bag containing the value and choice properties.</param>
        /// <param name="valueTag">The tag of the value property.</param>
        /// <param name="explicitBitset">The unsigned integer encoding of the choices.</param>
        public ChoicePropertyModel(PropertyBag bag, AttributeTag valueTag, uint explicitBitset) :
            base(bag, valueTag)
        {
            _choiceType = ChoiceType.Explicit;
            _explicitChoices = DecomposeBitset(explicitBitset);
        }

        /// <summary>
        /// Constructs a ChoicePropertyModel
        /// </summary>
        /// <param name="bag">The property bag.</param>
        /// <param name="valueTag">The tag of the underlying value property.</param>
        /// <param name="choices">The choices to use.</param>
        public ChoicePropertyModel(PropertyBag bag, AttributeTag valueTag, IList choices) :
            base(bag, valueTag)
        {
            _choiceType = ChoiceType.Explicit;
            _explicitChoices = choices;
        }

        /// <summary>
        /// Returns or sets the value of the property.
        /// </summary>
        public override object Value
        {
            get
            {
                object result = GetValueHelper();
                // An empty choice list never flags the value as invalid; otherwise a value outside
                // the choices shows InvalidOptionString unless a placeholder should be shown.
                if (!Choices.Contains(result) && Choices.Count != 0)
                {
                    if (!ShouldShowPlaceHolder)
                    {
                        return InvalidOptionString;
                    }
                }
                return result;
            }
            set 
            {
                ChoiceOption tmpOption = value as ChoiceOption;
                object tmpValue = (tmpOption != null) ? tmpOption.Value : value;
                // Values are converted to the type of the first raw choice before the membership
                // check, so a value not among the choices is silently ignored and no write
                // happens.
                if ((tmpValue != null) && (RawChoices.Count > 0))
                {
                    try
                    {
                        object tmpCastValue = Convert.ChangeType(tmpValue, RawChoices[0].GetType(), null);
                        if (RawChoices.Contains(tmpCastValue))
                            base.Value = tmpCastValue;
                    }
                    catch (FormatException)
                    {
                    }
                    catch (OverflowException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns or sets the selected value.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                object result = GetValueHelper();
                if (!Choices.Contains(result))
                {
                    return null;
                }
                else
                {
                    return result;
                }
            }
            set
            {
                Value = value;
            }
        }

        /// <summary>
        /// Determines if the underlying Value is writable.
        /// </summary>
        /// <remarks>
        /// We override this to determine if we have any acceptable ChoiceOptions,
        /// or if the calculated IsWritable is false but there is a Choice that would normally otherwise
        /// meet our criteria.
        /// </remarks>
        public override bool IsWritable
        {
            get
            {
                // Writable only when the user has a real alternative: two or more choices, or
                // exactly one that differs from the current value.
                return base.IsWritable && (RawChoices.Count > 1 || 
                    (RawChoices.Count == 1 && !RawChoices.Contains(base.Value)));
            }
            set
            {
                base.IsWritable = value;
            }
        }

        /// <summary>
        /// Gets or set the data type of the bitset property only if the underlying value property is null and the choice is delimited by a string.
        /// </summary>
        public PropertyType ExpectedChoiceType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the option to be shown when the current value does not
        /// exist in the bag.
        /// </summary>
        public string InvalidOptionString
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a list of the possible choices.
        /// </summary>
        public IList Choices
        {
            get
            {
                // With ChoiceOptions set, each raw value is swapped for its option where one
                // matches, so the list shows captions while keeping raw values otherwise.
                IList choiceList = RawChoices;
                if (ChoiceOptions == null || ChoiceOptions.Count == 0)
                    return choiceList;

                List<object> result = new List<object>();
                foreach(object rawValue in choiceList)
                {
                    ChoiceOption option = ChoiceOptions.FindOptionForValue(rawValue);
                    result.Add(option != null ? option : rawValue);
                }
                return result;
            }
        }

        /// <summary>
        /// Sets the value to the first choice if the current value is not one of the choices.
        /// </summary>
        public void CoerceToValidValue()
        {
            // Without a placeholder, an out-of-range value is replaced by the first choice; an
            // empty choice list leaves the value alone.
            if (RawChoices.Count > 0 && !RawChoices.Contains(InternalValue) && !ShouldShowPlaceHolder)
            {
                InternalValue = RawChoices[0];
            }
        }

        private IList RawChoices
        {
            get
            {
                // Built lazily on first use and reused until invalidated.
                if (_cachedChoices == null)
                {
                    switch (_choiceType)
                    {
                        case ChoiceType.IndexedProperty:
                            _cachedChoices = GetIndexedChoices();
                            break;
                        case ChoiceType.DelimitedStringProperty:
                            _cachedChoices = GetDelimitedStringChoices();
                            break;
                        case ChoiceType.BitsetProperty:
                            _cachedChoices = GetBitsetChoices();
                            break;
                        case ChoiceType.Explicit:
                            _cachedChoices = GetTypedList(_explicitChoices);
                            break;
                    }
                }
                return _cachedChoices;
            }
        }

        private IList GetTypedList(IList untypedList)
        {
            Type tmpTargetPropertyType = null;
            // The current value's runtime type decides the element type; when the value is null or
            // of another type, ExpectedChoiceType supplies it.
            object rawActualValue = base.Value;
            if (rawActualValue is Boolean)
                tmpTargetPropertyType = typeof(Boolean);
            else if (rawActualValue is Double)
                tmpTargetPropertyType = typeof(Double);
            else if (rawActualValue is Int32)
                tmpTargetPropertyType = typeof(Int32);
            else if (rawActualValue is UInt32)
                tmpTargetPropertyType = typeof(UInt32);
            else if (rawActualValue is String)
                tmpTargetPropertyType = typeof(String);
            else
                tmpTargetPropertyType = MapAttributeType(ExpectedChoiceType);

            // If any element fails to convert, the original untyped list is returned whole rather
            // than a partly converted one.
            try
            {
                List<object> processedChoices = new List<object>();
                foreach (object value in untypedList)
                {
                    processedChoices.Add(Convert.ChangeType(value, tmpTargetPropertyType, null));
                }
                return processedChoices;
            }
            catch (InvalidCastException)
            {
                return untypedList;
            }
            catch (OverflowException)
            {
                return untypedList;
            }
            catch (FormatException)
            {
                return untypedList;
            }
        }

        private Type MapAttributeType(PropertyType type)
        {
            switch (type)
            {
                case PropertyType.Bool:
                    return typeof(Boolean);
                case PropertyType.Double:
                    return typeof(Double);
                case PropertyType.Int:
                    return typeof(Int32);
                case PropertyType.UnsignedInt:
                    return typeof(UInt32);
            }
            // Any other PropertyType maps to String.
            return typeof(String);
        }

        /// <summary>
        /// Returns or sets a list of ChoiceOptions to be use.
        /// </summary>
        public ChoiceOptionList ChoiceOptions
        {
            get;
            set;
        }

        /// <summary>
        /// Applies changes to the underlying property
        /// </summary>
        /// <param name="action">The action that was performed on the propertybag.</param>
        /// <param name="tag">The tag that was affected by the action.</param>
        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {
            //Handles the value property
            base.HandlePropertyChange(action, tag);
            
            // Explicit choices never depend on bag tags, so only bag-derived choices are dropped
            // and rebuilt here.
            if (_choiceType != ChoiceType.Explicit && (tag == _choicePropertyTag || tag == _countPropertyTag))
            {
                // Clearing the cache before raising events means listeners read the new choices.
                _cachedChoices = null;
                OnPropertyChanged("Choices");
                OnPropertyChanged("IsWritable");
                OnPropertyChanged("Value");
            }
            else if (tag == this.Tag)
            {
                //writeable might have changed as a result of value changing.
                OnPropertyChanged("IsWritable");
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// Performs additional actions when a model property changes before PropertyChanged is fired.
        /// </summary>
        /// <param name="property">The name of the property.</param>
        protected override void OnPropertyChanged(string property)
        {
            // SelectedValue is derived from the same bag value, so every Value notification also
            // raises SelectedValue.
            if (property == "Value")
            {
                base.OnPropertyChanged("SelectedValue");
            }
            base.OnPropertyChanged(property);
        }

        /// <summary>
        /// Returns a list of tags that could affect this property model.
        /// </summary>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                switch (_choiceType)
                {
                    case ChoiceType.IndexedProperty:
                        return base.ApplicableTags.Concat(new[]{_choicePropertyTag, _countPropertyTag});
                    case ChoiceType.DelimitedStringProperty:
                    case ChoiceType.BitsetProperty:
                        return base.ApplicableTags.Concat(new[]{_choicePropertyTag});
                    default:
                        return base.ApplicableTags;
                }
            }
        }

        private object GetValueHelper()
        {
            object result = base.Value;
            ChoiceOption option = null;
            if (ChoiceOptions != null)
            {
                option = ChoiceOptions.FindOptionForValue(result);
            }
            return (option != null) ? option : result;
        }

        private IList GetIndexedChoices()
        {
            // With a count property the list is exactly that long; without one it runs over
            // consecutive tags until the first missing one.
            if (Bag.ContainsProperty(_countPropertyTag))
                return GetIndexedChoicesByCount();
            else
                return GetAllIndexedChoices();
        }

        private IList GetIndexedChoicesByCount()
        {
            List<Object> choices = new List<object>();
            int numChoices = 0;
            try
            {
                // A wrong-typed count or a missing indexed entry ends the read, keeping the
                // choices gathered so far.
                numChoices = (int)Bag[_countPropertyTag];
                for (int i = 0; i < numChoices; ++i)
                {
                    choices.Add(Bag[_choicePropertyTag + i]);
                }
            }
            catch (PropertyMismatchException)
            {
            }
            catch (PropertyNotExistException)
            {
            }
            return choices;
        }

        private IList GetAllIndexedChoices()
        {
            List<Object> choices = new List<object>();
            for (int i = 0; Bag.ContainsProperty(_choicePropertyTag + i); ++i)
            {
                choices.Add(Bag[_choicePropertyTag + i]);
            }
            return choices;
        }

        private IList GetDelimitedStringChoices()
        {
            string[] choices = new string[0];
            if (Bag.ContainsProperty(_choicePropertyTag))
            {
                try
                {
                    // Empty pieces are dropped, so "a,,b" split on ',' gives two choices.
                    choices = ((string)Bag[_choicePropertyTag]).Split(_stringPropertyDelimiters, StringSplitOptions.RemoveEmptyEntries);
                }
                catch (PropertyMismatchException)
                {
                    //Attribute in incorrect type, return empty collection.
                }
            }
            return GetTypedList(choices);
        }

        private IList GetBitsetChoices()
        {
            List<uint> choices = new List<uint>();
            if (Bag.ContainsProperty(_choicePropertyTag))
            {
                try
                {
                    uint bitset = (uint)Bag[_choicePropertyTag];
                    choices = DecomposeBitset(bitset);
                }
                catch (PropertyMismatchException)
                {
                    //Attribute is incorrect type, return empty collection.
                }
            }
            return choices;
        }

        private List<uint> DecomposeBitset(uint bitset)
        {
            List<uint> choices = new List<uint>();
            // Splits the bitset into its set bits, lowest first: 0x16 gives 0x2, 0x4, 0x10.
            while (bitset != 0)
            {
                int decomposibleSetFlag = (int)bitset;
                // Two's-complement negation isolates the lowest set bit; 0x80000000 survives the
                // int round trip unchanged.
                decomposibleSetFlag &= -decomposibleSetFlag;
                choices.Add((uint)decomposibleSetFlag);
                // Clearing that bit ensures the loop ends after one pass per set bit.
                bitset ^= (uint)decomposibleSetFlag;
            }
            return choices;
        }

        /// <summary>
        /// This property always returns ChoiceRow.
        /// </summary>
        public override TemplateType Template
        {
            get
            {
                return TemplateType.ChoiceRow;
            }
        }
    }
}
