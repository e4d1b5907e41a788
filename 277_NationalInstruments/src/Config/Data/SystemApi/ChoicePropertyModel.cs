using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.Data.SystemApi
{
    /// <summary>
    /// Models a property that can take on only a subset of possible values based on state.
    /// </summary>
    public class ChoicePropertyModel : SingleValuePropertyModel, IHaveChoiceOptions
    {
        #region Public Constructors

        /// <summary>
        /// Constructor which creates a choice property model based on two indexed properties---one that
        /// indicates the number of valid values and one that actually contains the valid values.
        /// </summary>
        /// <param name="bag">The internal bag containing the underlying data.</param>
        /// <param name="valueTag">The value for which this model should update itself.</param>
        /// <param name="indexedProperty">The property tag that indicates which values are valid.</param>
        /// <param name="countProperty">The property tag of the value that details the range of indexed property tags.</param>
        public ChoicePropertyModel(SysPropertyBag bag, AttributeTagID valueTag, AttributeTagID indexedProperty, AttributeTagID countProperty)
            : base(bag, valueTag)
        {
            // The constructors only record where choices come from; the list is built on first use
            // of RawChoices.
            _choiceType = ChoiceType.IndexedProperty;
            _choicePropertyTag = indexedProperty;
            _countPropertyTag = countProperty;
        }

        /// <summary>
        /// Constructor which creates a choice property model based on a string property with valid values separated by delimiters.
        /// </summary>
        /// <param name="bag">The internal bag containing the underlying data.</param>
        /// <param name="valueTag">The value for which this model should update itself.</param>
        /// <param name="stringProperty">The property containing the delimited list of valid choices.</param>
        /// <param name="delimeters">The delimiters which should be used to read the string.</param>
        public ChoicePropertyModel(SysPropertyBag bag, AttributeTagID valueTag, AttributeTagID stringProperty, params char[] delimeters)
            : base(bag, valueTag)
        {
            _choiceType = ChoiceType.DelimitedStringProperty;
            _choicePropertyTag = stringProperty;
            _stringPropertyDelimiters = delimeters;
        }

        /// <summary>
        /// Constructs a new ChoicePropertyModel using a bitset of valid values
        /// </summary>
        /// <param name="bag">The model containing the underlying data.</param>
        /// <param name="valueTag">The value for which this model should update itself.</param>
        /// <param name="bitsetProperty">The bitset that to be interpreted.</param>
        /// <remarks>
        /// Decompose the bitset by iteratively selecting the LSB and choosing that value.
        /// </remarks>
        public ChoicePropertyModel(SysPropertyBag bag, AttributeTagID valueTag, AttributeTagID bitsetProperty)
            : base(bag, valueTag)
        {
            _choiceType = ChoiceType.BitsetProperty;
            _choicePropertyTag = bitsetProperty;
        }

        /// <summary>
        /// Constructs a new ChoicePropertyModel with a bitset of explicitly listed choices.
        /// </summary>
        /// <param name="bag">The bag containing the underlying data.</param>
        /// <param name="valueTag">The value that should be updated.</param>
        /// <param name="explicitBitset">An explicit set of choices.</param>
        /// <remarks>
        /// Decompose the bitset by iteratively selecting the LSB and choosing that value.
        /// </remarks>
        public ChoicePropertyModel(SysPropertyBag bag, AttributeTagID valueTag, uint explicitBitset)
            : base(bag, valueTag)
        {
            _choiceType = ChoiceType.Explicit;
            // The bitset is decomposed once here; Explicit choices are never recalculated when
            // tags change.
            _explicitChoices = DecomposeBitset(explicitBitset);
        }

        /// <summary>
        /// Constructs a new ChoicePropertyModel with a list of arbitrary choices.
        /// </summary>
        /// <param name="bag">The bag containing the underlying data.</param>
        /// <param name="valueTag">The value that should be updated.</param>
        /// <param name="choices">A list of arbitrary choices. Normally this should be constructed as an ObservableCollection.</param>
        public ChoicePropertyModel(SysPropertyBag bag, AttributeTagID valueTag, IList choices)
            : base(bag, valueTag)
        {
            _choiceType = ChoiceType.Explicit;
            // The list is kept by reference, not copied, so later changes to it show up in
            // Choices.
            _explicitChoices = choices;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the value of the model.
        /// </summary>
        /// <remarks>
        /// When sets, this method will attempt to write the values back in to the bag.
        /// For this write to succeed, the value must exist in the Choices list.
        /// </remarks>
        public override object Value
        {
            get
            {
                object value = base.Value;
                // Returns the matching ChoiceOption when one exists, so bindings get display text;
                // otherwise the raw value.
                ChoiceOption choice = ChoiceOptions == null ? null : ChoiceOptions.FindOptionForValue(value);
                return (choice != null) ? choice : value;
            }

            set
            {
                var choice = value as ChoiceOption;
                object val = (choice != null) ? choice.Value : value;
                // Since count starts at 0, we must consider a length of 1 and up
                if (val != null && RawChoices.Count > 0)
                {
                    // The value is converted to the type of the first raw choice because Contains
                    // compares boxed values with Equals; an int 4 would not match a uint 4 from a
                    // bitset.
                    try
                    {
                        object changedVal = global::System.Convert.ChangeType(val, RawChoices[0].GetType(), null);
                        // Values not among the choices are ignored without error, as is any value when
                        // there are no choices.
                        if (RawChoices.Contains(changedVal))
                        {
                            base.Value = changedVal;
                        }
                    }
                    catch (global::System.FormatException)
                    {
                    }
                    catch (global::System.OverflowException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected value.
        /// </summary>
        public object SelectedValue
        {
            get
            {
                return Value;
            }

            set
            {
                Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the value in the model can be changed.
        /// </summary>
        public override bool IsWritable
        {
            get
            {
                // With one or no choice there is nothing to pick, so the model reports read-only
                // even when the base is writable.
                return base.IsWritable && (RawChoices.Count > 1);
            }

            set
            {
                base.IsWritable = value;
            }
        }

        /// <summary>
        /// Gets the choices available for the value.
        /// </summary>
        public IList Choices
        {
            get
            {
                // Each raw value is replaced by its ChoiceOption when one exists, so the list can
                // mix options and raw values; order follows the raw choices.
                IList rawChoices = RawChoices;
                if (ChoiceOptions == null || ChoiceOptions.Count == 0)
                {
                    return rawChoices;
                }

                List<object> replacementChoices = new List<object>();
                foreach (var value in rawChoices)
                {
                    ChoiceOption option = ChoiceOptions.FindOptionForValue(value);
                    replacementChoices.Add((option != null) ? option : value);
                }

                return replacementChoices;
            }
        }

        /// <summary>
        /// Coerces the value of the model to the first valid value 
        /// if the model is not in a valid state.
        /// </summary>
        public void CoerceToValidValue()
        {
            // Leaves the value alone when it is already valid, when there are no choices, or when
            // a placeholder should be shown.
            if (RawChoices.Count > 0 && !RawChoices.Contains(InternalValue) && !ShouldShowPlaceHolder)
            {
                InternalValue = RawChoices[0];
            }
        }

        private IList RawChoices
        {
            get
            {
                // Computed on first access and kept until HandlePropertyChange clears it after a
                // choice or count tag change.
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
                            _cachedChoices = _explicitChoices;
                            break;
                    }
                }

                return _cachedChoices;
            }
        }

        /// <summary>
        /// Gets or sets the options that supply display text for the choices.
        /// </summary>
        public ChoiceOptionList ChoiceOptions
        {
            get
            {
                return _choiceOptions;
            }

            set
            {
                _choiceOptions = value;
                // Raised because the Value and Choices getters map through ChoiceOptions.
                OnPropertyChanged("Value");
                OnPropertyChanged("Choices");
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// A method that is called whenever the notification system detects a change 
        /// to any of the tags that this model uses.
        /// </summary>
        /// <param name="action">The action being taken.</param>
        /// <param name="tag">The tag being updated.</param>
        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTagID tag)
        {
            base.HandlePropertyChange(action, tag);
            // Explicit choices do not depend on tags, so only tag-based models drop their cache.
            if (_choiceType != ChoiceType.Explicit)
            {
                if (tag == _choicePropertyTag || tag == _countPropertyTag)
                {
                    _cachedChoices = null;
                    // Choices, writability and the displayed value all derive from the cached
                    // list, so all three are refreshed.
                    OnPropertyChanged("Choices");
                    OnPropertyChanged("IsWritable");
                    OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Gets the tags that this model depends on.
        /// </summary>
        public override IEnumerable<AttributeTagID> ApplicableTags
        {
            get
            {
                switch (_choiceType)
                {
                    case ChoiceType.IndexedProperty:
                        // Indexed choices also depend on the count tag.
                        return base.ApplicableTags.Concat(new[] { _choicePropertyTag, _countPropertyTag });
                    case ChoiceType.DelimitedStringProperty:
                    case ChoiceType.BitsetProperty:
                        return base.ApplicableTags.Concat(new[] { _choicePropertyTag });
                    default:
                        return base.ApplicableTags;
                }
            }
        }

        #endregion

        #region Helpers

        private IList GetIndexedChoices()
        {
            List<object> choices = new List<object>();
            try
            {
                int availableChoices = 0;
                // The count may be stored as either uint or int; both are read as int.
                if (Bag.GetPropertyType(_countPropertyTag) == AttributeType.UnsignedInt)
                {
                    availableChoices = (int)Bag.GetProperty<uint>(_countPropertyTag);
                }
                else
                {
                    availableChoices = Bag.GetProperty<int>(_countPropertyTag);
                }

                // A count of zero or less yields no choices.
                for (int i = 0; i < availableChoices; i++)
                {
                    // Choice tags are consecutive IDs starting at _choicePropertyTag: with a count
                    // of 3, tags base, base+1 and base+2 are read.
                    AttributeTagID choiceProperty = (AttributeTagID)((int)_choicePropertyTag + i);
                    object choice = Bag.GetProperty<object>(choiceProperty);
                    choices.Add(choice);
                }
            }
            catch (SysApiPropertyMismatchException)
            {
                // Does not contain the property or it does not contain the right type
            }
            catch (SysApiPropertyDoesNotExistException)
            {
                // Does not contain the property or it does not contain the right type
            }

            // If a read fails partway, the choices read before the failure are still returned; a
            // missing count gives an empty list.
            return choices;
        }

        private IList GetDelimitedStringChoices()
        {
            string[] choices = new string[0];
            if (Bag.HasProperty(_choicePropertyTag))
            {
                try
                {
                    // Split keeps empty entries, so adjacent or trailing delimiters add empty
                    // choices.
                    choices = Bag.GetProperty<string>(_choicePropertyTag).Split(_stringPropertyDelimiters);
                }
                catch (SysApiPropertyMismatchException)
                {
                    // Does not contain the property or it does not contain the right type
                }
            }

            // Returns an empty array when the property is missing or not a string.
            return choices;
        }

        private IList GetBitsetChoices()
        {
            List<uint> choices = new List<uint>();

            if (Bag.HasProperty(_choicePropertyTag))
            {
                try
                {
                    uint choiceBitset = Bag.GetProperty<uint>(_choicePropertyTag);
                    choices = DecomposeBitset(choiceBitset);
                }
                catch (SysApiPropertyMismatchException)
                {
                    // Thrown if the source property glag is not what we expected.
                }
            }

            // A missing or mismatched bitset gives an empty list.
            return choices;
        }

        private List<uint> DecomposeBitset(uint bitset)
        {
            List<uint> choices = new List<uint>();
            // Each pass takes the lowest set bit, so choices come out in ascending order: 12
            // (binary 1100) gives 4, then 8.
            while (bitset != 0)
            {
                int choice = (int)bitset;
                // In two's complement, x & -x keeps only the lowest set bit. For the top bit, the
                // cast gives int.MinValue, whose negation wraps to itself in the default unchecked
                // context, so 0x80000000 is still produced.
                choice = choice & -choice;
                choices.Add((uint)choice);
                // XOR clears the bit just taken, so the loop runs once per set bit and ends at
                // zero.
                bitset = bitset ^ (uint)choice;
            }

            return choices;
        }

        #endregion

        #region Enums
        private enum ChoiceType
        {
            IndexedProperty,
            DelimitedStringProperty,
            BitsetProperty,
            Explicit,
        }
        #endregion

        #region Fields

        private AttributeTagID _countPropertyTag;
        private ChoiceType _choiceType;
        private AttributeTagID _choicePropertyTag;
        private char[] _stringPropertyDelimiters;
        private IList _explicitChoices;
        private ChoiceOptionList _choiceOptions;
        private IList _cachedChoices;

        #endregion
    }
}
