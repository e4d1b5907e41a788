/*
 * Wraps a SysApi property bag so that each tag in it can be shown as a typed bindable property,
 * with a readable name, choices, bounds and validation. Static registries shared by every instance
 * hold two maps between tags and aliases, plus a value range per tag. The alias maps are built
 * lazily from the system tag enum and from any plugin enums or custom aliases. The range map is
 * filled by the RegisterPropertyRange overloads and the custom validation methods.
 * GenerateBindableProperty picks a typed wrapper from the type stored in the bag; the wrapper
 * reads and writes straight through to the bag and asks its owner for choices, limits and
 * validation, which the owner works out from the range map against the live bag. Change, delete
 * and clear events from the bag are turned into wrapper notifications or into removal from the
 * base collection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using NationalInstruments.SystemApi;
using System.Globalization;
using System.Net;

namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// Keys are AttributeTagID tags, and ParseKey and SerializeKey let the base collection address
    /// them by alias or by 0x-prefixed hex text. The alias and range registries below are static,
    /// so a registration applies to every instance in the process.
    /// </summary>
    public class BindablePropertyBag : BindablePropertyCollectionBase<AttributeTagID>
    {
        #region Low Level Stuff

        /// <summary>
        /// Subscribes to the bag's three notifications to keep the wrappers in step: a value change
        /// raises ValueChanged on the matching wrapper, a deleted property is removed from the
        /// collection, and a full clear is passed on to ClearProperties.
        /// </summary>
        public BindablePropertyBag(SysPropertyBag bag)
        {
            _bag = bag;
            // Hook up callbacks to correctly translate SysApi property notifications to correct
            // IBindableProperty notifications
            _bag.PropertyChanged += new EventHandler<SysPropertyEventArgs>(Bag_PropertyChanged);
            _bag.PropertyDeleted += new EventHandler<SysPropertyEventArgs>(Bag_PropertyDeleted);
            _bag.AllPropertiesDeleted += new EventHandler(Bag_AllPropertiesDeleted);
        }

        public SysPropertyBag Bag
        {
            get
            {
                return _bag;
            }
        }

        #endregion

        // Registers an enum declared in an plugin or the application with SysApi so the system know how to
        // navigate subtrees of config nodes
        public static void GenerateAliasesForEnum(Type enumType)
        {
            // We don't need to register subtree mappers for the global configuration tree because
            // SysAssembly hard codes that in.
            if (enumType == typeof(AttributeTagID))
            {
                // InitializeAliasMaps already adds the aliases for this enum. Skipping it here
                // also stops a custom alias that was set for a system tag from being overwritten
                // in the tag-to-alias map.
                return;
            }

            // The rest of this library does not register any mappers with SysApi so we cannot rely
            // on the assumption that they will have single string names that do not collide.
            // We must always restart navigation from global configuration root (which is why
            // we must always use ALL lower case).
            // i.e. System.State.Busy - even if we are in a different sub-tree we use the above path to start our source ID search


            InitializeAliasMaps();
            // The maps are set up first so that the system aliases exist before plugin names are
            // added. A plugin name equal to an existing alias, or a plugin tag value equal to a
            // system tag, overwrites the earlier entry in that direction.
            InternalGenerateAliasesForEnum(enumType);
        }

        // Tags generated from an enum cannot be custom aliased by the plugin/app developer, only the raw tags
        // are added via this method.
        public static void AddCustomTagAlias(AttributeTagID tag, string alias)
        {
            // The maps start null, so they must be set up first. The previous name of the tag can
            // still be looked up in the alias-to-tag map, but TagToString returns the new alias
            // from now on.
            InitializeAliasMaps();
            InternalAddAlias(tag, alias);
        }

        // Since bitsets are often represented and manipulated as UInts, we can only know
        // if a property is a bitset based on metadata we know about.
        public static void RegisterPropertyRange(AttributeTagID tag, AttributeTagID indexedProperty, AttributeTagID countProperty)
        {
            // Each RegisterPropertyRange overload replaces any range registered earlier for the
            // tag, so only the last registration counts. Here the choices are read live: the count
            // property gives N, and the values come from N consecutive tags starting at
            // indexedProperty.
            _propertyRangeMap[tag] = new IndexedPropertyChoiceRange(indexedProperty, countProperty);
        }

        public static void RegisterPropertyRange(AttributeTagID tag, AttributeTagID bitsetProperty)
        {
            // The choices are the single set bits of the bitset property's current uint value; for
            // example 0x5 gives 1 and 4.
            _propertyRangeMap[tag] = new BitsetPropertyChoiceRange(bitsetProperty);
        }

        public static void RegisterPropertyRange(AttributeTagID tag, AttributeTagID listProperty, params char[] listSeparator)
        {
            // The choices are the pieces of the string property's current text, split on any of
            // the given separator characters.
            _propertyRangeMap[tag] = new StringListPropertyChoiceRange(listProperty, listSeparator);
        }

        public static void RegisterPropertyRange(AttributeTagID tag, uint bitset)
        {
            // A fixed bitset is split once here into its single-bit uint values, so a value passes
            // validation only if it is a boxed uint equal to one of those bits.
            _propertyRangeMap[tag] = new ExplicitChoiceRange(bitset);
        }

        public static void RegisterPropertyRange(AttributeTagID tag, params object[] choices)
        {
            // Values are checked with Contains, which uses Equals, so a value passes only if it
            // equals an element of the same boxed type. An empty array adds no restriction.
            _propertyRangeMap[tag] = new ExplicitChoiceRange(choices);
        }

        public static void RegisterPropertyRange(AttributeTagID tag, int min, int max)
        {
            // The bounds are stored as doubles but handed back as int, so Minimum and Maximum keep
            // the caller's type.
            _propertyRangeMap[tag] = new ExplicitNumericRange(min, max);
        }

        public static void RegisterPropertyRange(AttributeTagID tag, uint min, uint max)
        {
            // Same as above, with the bounds handed back as uint.
            _propertyRangeMap[tag] = new ExplicitNumericRange(min, max);
        }

        public static void RegisterPropertyRange(AttributeTagID tag, double min, double max)
        {
            // Both bounds are inclusive, and both are handed back as double.
            _propertyRangeMap[tag] = new ExplicitNumericRange(min, max);
        }

        // Because the backing store is just a string, it's impossible to tell what validation
        // restrictions to place on a property without something at runtime deemed as "metadata"
        public static void RegisterIPAddressProperty(params AttributeTagID[] tag)
        {
            // Each tag gets its own validator. It accepts IPAddress instances, and any other value
            // whose ToString text IPAddress.TryParse accepts.
            foreach (AttributeTagID id in tag)
            {
                _propertyRangeMap[id] = new CustomPredicateRange(ValidateIPAddress, "This IP Address is not properly formatted");
            }
        }

        // Can be used to register any kind of property validation with a message
        public static void RegisterCustomValidation(AttributeTagID tag, Predicate<object> validationPredicate, string message)
        {
            // A null predicate accepts every value. A null or empty message falls back to the
            // generic text of the base range.
            _propertyRangeMap[tag] = new CustomPredicateRange(validationPredicate, message);
        }


        private static void InitializeAliasMaps()
        {
            // We allow aliases to be initialized far after the BindablePropertyBag has been
            //  created so that we don't have to assume tags to be regsitered at the very beginning.
            if (_tagAliasMap == null || _aliasTagMap == null)
            {
                // Both maps are rebuilt together when either one is null. The system tag aliases
                // are generated at once, so every later lookup sees them.
                _tagAliasMap = new Dictionary<AttributeTagID, string>();
                _aliasTagMap = new Dictionary<string, AttributeTagID>();

                // Add System namespace aliases to map
                InternalGenerateAliasesForEnum(typeof(AttributeTagID));
            }
        }

        private static void InternalGenerateAliasesForEnum(Type enumType)
        {
            // Drops the namespace and its trailing dot from the full name; for example, an enum
            // MyPlugin.Tags.DeviceTag yields "DeviceTag". For a nested enum the outer type stays
            // in, joined by '+'.
            string namespaceTag = enumType.FullName.Substring(enumType.Namespace.Length + 1);

            // For an enum, GetFields returns its named constants and the instance field value__.
            // The IsLiteral check below keeps only the constants.
            FieldInfo[] fieldInfos = enumType.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                // We only get information from the const ints, and the defaul value item from the enum
                //	that has no value.
                if (fieldInfo.IsLiteral)
                {
                    // A constant field is read without an instance, so the argument passed to
                    // GetValue does not change the result.
                    AttributeTagID tag = (AttributeTagID)fieldInfo.GetValue(enumType);
                    // For example, constant Power of DeviceTag becomes "DeviceTag.Power", with the
                    // names kept in their declared case.
                    string propertyName = namespaceTag + "." + fieldInfo.Name;

                    InternalAddAlias(tag, propertyName);
                }
            }
        }

        private static void InternalAddAlias(AttributeTagID tag, string alias)
        {
            // Assigning through the indexer overwrites rather than throwing. With duplicate tags
            // or aliases, each map keeps the last entry written.
            _tagAliasMap[tag] = alias;
            _aliasTagMap[alias] = tag;
        }

        private static List<uint> DecomposeBitSet(uint bitset)
        {
            // Splits a bitset into its set bits, lowest first, and returns an empty list for zero.
            // For example, 10 (binary 1010) yields 2 and then 8.
            List<uint> bitValues = new List<uint>();

            while (bitset != 0)
            {
                uint current = (uint)(int)bitset;
                // ~current + 1 is the two's complement negation, so ANDing it with current keeps
                // only the lowest set bit. For 10, ~10+1 ends in 0110, and 1010 & 0110 = 0010.
                current = current & (~current + 1); //Get least significant bit

                bitValues.Add(current);
                // XOR clears the bit just found, so the loop runs once per set bit: 10 becomes 8,
                // then 0.
                bitset = bitset ^ current;//Zero the bit we just found
            }

            return bitValues;
        }

        private static bool ValidateIPAddress(Object value)
        {
            if (value == null)
            {
                return false;
            }

            if (value is IPAddress)
            {
                return true;
            }

            IPAddress ignore;
            return IPAddress.TryParse(value.ToString(), out ignore);
        }

        protected override IBindableProperty GenerateBindableProperty(AttributeTagID propertyKey)
        {
            // Returns null when the bag has no such tag, or when its stored type has no case in
            // the switch below.
            if (!_bag.HasProperty(propertyKey))
            {
                return null;
            }

            // The wrapper is chosen from the type stored in the bag, so each wrapper's T matches
            // what GetProperty<T> and SetProperty use for that tag.
            AttributeType tagType = _bag.GetPropertyType(propertyKey);
            switch (tagType)
            {
                case AttributeType.Bool:
                    return new BoolBindableProperty(this, propertyKey);
                case AttributeType.Double:
                    return new DoubleBindableProperty(this, propertyKey);
                case AttributeType.Guid:
                    return new GuidBindableProperty(this, propertyKey);
                case AttributeType.Int:
                    return new IntBindableProperty(this, propertyKey);
                case AttributeType.Timestamp:
                    return new TimestampBindableProperty(this, propertyKey);
                case AttributeType.UnicodeString:
                    return new StringBindableProperty(this, propertyKey);
                case AttributeType.UnsignedInt:
                    return new UIntBindableProperty(this, propertyKey);
                default:
                    return null;
            }
        }

        protected override AttributeTagID ParseKey(string propertyName)
        {
            // Accepts an alias or 0x-prefixed hex text; any other text throws.
            return StringToTag(propertyName);
        }

        protected override string SerializeKey(AttributeTagID propertyKey)
        {
            return TagToString(propertyKey);
        }

        private static string TagToString(AttributeTagID tag)
        {
            InitializeAliasMaps();

            string sourceId;
            // A tag with no alias falls back to "0x" plus its underlying value in uppercase hex
            // digits, which the 0x branch of StringToTag reads back.
            if (_tagAliasMap.TryGetValue(tag, out sourceId))
            {
                return sourceId;
            }
            else
            {
                return string.Format("0x{0:X}", tag);
            }
        }

        private static AttributeTagID StringToTag(string text)
        {
            InitializeAliasMaps();

            AttributeTagID tag;
            // The lookup uses the dictionary's default comparer, so aliases are case-sensitive and
            // must match the generated or registered text exactly.
            if (_aliasTagMap.TryGetValue(text, out tag))
            {
                return tag;
            }
            else if (text.StartsWith("0x"))
            {
                // The hex digits after the prefix are parsed as an int and cast to a tag, so
                // "0x1F" gives the tag with value 31. Malformed digits make int.Parse throw.
                return (AttributeTagID)int.Parse(text.Substring(2), NumberStyles.HexNumber);
            }
            else
            {
                // The text is rejected because it is neither a known alias nor 0x-prefixed.
                throw new ArgumentOutOfRangeException("text");
            }
        }

        private void Bag_PropertyChanged(object sender, SysPropertyEventArgs e)
        {
            // Only wrappers that implement IUpdatable are notified. Update raises their
            // ValueChanged so that bound listeners read the value again.
            IUpdatable bindableProperty = GetProperty(e.Tag) as IUpdatable;
            if (bindableProperty != null)
            {
                bindableProperty.Update();
            }
        }

        private void Bag_PropertyDeleted(object sender, SysPropertyEventArgs e)
        {
            // The wrapper of a deleted tag is dropped from the collection through the base class.
            RemoveProperty(e.Tag);
        }

        private void Bag_AllPropertiesDeleted(object sender, EventArgs e)
        {
            // Passes the bag's clear-all notification on to the base collection.
            ClearProperties();
        }

        private PropertyValueRange GetValueRangeForTag(AttributeTagID tag)
        {
            PropertyValueRange propertyRange;
            if (!_propertyRangeMap.TryGetValue(tag, out propertyRange))
            {
                // A tag with no registered range gets a fresh default range, which has no choices
                // or bounds and accepts any value.
                propertyRange = new PropertyValueRange();
            }

            return propertyRange;
        }

        private ICollection GetChoicesForTag(AttributeTagID tag)
        {
            // Choices, minimum and maximum are computed against this bag on every call, so ranges
            // that read other properties reflect their current values.
            return GetValueRangeForTag(tag).GetChoices(_bag);
        }

        private object GetMinimumForTag(AttributeTagID tag)
        {
            return GetValueRangeForTag(tag).GetMinimum(_bag);
        }

        private object GetMaximumForTag(AttributeTagID tag)
        {
            return GetValueRangeForTag(tag).GetMaximum(_bag);
        }

        private void ValidateAndThrowForTag(AttributeTagID tag, object value)
        {
            // The tag is marked as changed in the bag before the range check runs, so the mark is
            // made whether or not validation then throws ArgumentException.
            _bag.SetPropertyChanged(tag);
            GetValueRangeForTag(tag).ValidateAndThrow(_bag, value);
        }
        /// <summary>
        /// Shared by all instances and keyed by tag; filled by the Register methods above.
        /// </summary>
        private static Dictionary<AttributeTagID, PropertyValueRange> _propertyRangeMap = new Dictionary<AttributeTagID, PropertyValueRange>();
        /// <summary>
        /// The tag-to-name map, which stays null until InitializeAliasMaps first runs.
        /// </summary>
        private static Dictionary<AttributeTagID, string> _tagAliasMap;
        /// <summary>
        /// The name-to-tag map, created and filled together with _tagAliasMap.
        /// </summary>
        private static Dictionary<string, AttributeTagID> _aliasTagMap;
        private SysPropertyBag _bag;

        #region BindableProperty Helpers
        
        /// <summary>
        /// A typed wrapper for one tag. Subclasses supply the value access, which goes straight to
        /// the bag. Choices, limits and validation are passed back to the owning
        /// BindablePropertyBag.
        /// </summary>
        private abstract class BindableProperty<T> : IBindableProperty, IUpdatable
        {

            public BindableProperty(BindablePropertyBag owner, AttributeTagID tag)
            {
                _owner = owner;
                _tag = tag;
                // The name is fixed at construction, so an alias registered for this tag later
                // does not rename an existing wrapper.
                _name = BindablePropertyBag.TagToString(tag);
                // Wrappers start read-only, and IsReadonly reports stored state only after a
                // caller sets it false.
                _isReadonly = true;
                _isUpdating = false;
            }

            #region IBindableProperty Members

            public object Value
            {
                get
                {
                    return InternalValue;
                }
                set
                {
                    // Values of any other type are ignored without error. For example, a boxed int
                    // given to a double property leaves the bag unchanged, and null is never
                    // written, even for string properties.
                    if (value is T)
                    {
                        InternalValue = (T)value;
                    }
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
            }

            public Type Type
            {
                get
                {
                    return typeof(T);
                }
            }

            public bool IsReadonly
            {
                get
                {
                    ICollection choices = Choices;
                    // A list of fewer than two choices forces read-only, since there is nothing to
                    // pick between. Examples are a bitset with one set bit, or a list range whose
                    // source property is missing and so yields an empty list. With no list, the
                    // stored flag applies.
                    if (choices != null && choices.Count < 2)
                    {
                        return true;
                    }
                    else
                    {
                        return _isReadonly;
                    }
                }
                set
                {
                    _isReadonly = value;
                }
            }

            public ICollection Choices
            {
                get
                {
                    // Choices, Minimum and Maximum are not cached: each access asks the owner,
                    // which reads the range against the bag again.
                    return _owner.GetChoicesForTag(_tag);
                }
            }

            public Object Minimum
            {
                get
                {
                    return _owner.GetMinimumForTag(_tag);
                }
            }

            public Object Maximum
            {
                get
                {
                    return _owner.GetMaximumForTag(_tag);
                }
            }

            public void ValidateAndThrow(object value)
            {
                // Throws ArgumentException with the range's message when the value is rejected.
                _owner.ValidateAndThrowForTag(_tag, value);
            }

            #endregion

            protected SysPropertyBag Bag
            {
                get
                {
                    // The nested class can reach the owner's private bag directly.
                    return _owner._bag;
                }
            }

            protected AttributeTagID Tag
            {
                get
                {
                    return _tag;
                }
            }

            protected abstract T InternalValue
            {
                get;
                set;
            }

            #region IUpdatable Members

            public void Update()
            {
                // The flag skips a nested Update on this wrapper while its ValueChanged handlers
                // are still running. That covers a handler that writes the same property, if the
                // resulting change notification arrives before the handlers return.
                if (!_isUpdating)
                {
                    _isUpdating = true;
                    OnValueChanged();
                    _isUpdating = false;
                }
            }

            #endregion

            #region IBindableProperty Members

            public event EventHandler ValueChanged;

            protected void OnValueChanged()
            {
                if (ValueChanged != null)
                {
                    // The sender is the wrapper itself, so a shared handler can tell which
                    // property changed.
                    ValueChanged(this, new EventArgs());
                }
            }

            #endregion

            private BindablePropertyBag _owner;
            private AttributeTagID _tag;
            private string _name;
            private bool _isReadonly;
            private bool _isUpdating;
        }

        private class DoubleBindableProperty : BindableProperty<double>
        {
            public DoubleBindableProperty(BindablePropertyBag owner, AttributeTagID tag) : base(owner, tag)
            {
            }

            /// <summary>
            /// Each read and write goes to the bag without caching, so reads reflect the bag's
            /// current value.
            /// </summary>
            protected override double InternalValue
            {
                get
                {
                    return Bag.GetProperty<double>(Tag);
                }
                set
                {
                    Bag.SetProperty(Tag, value);
                }
            }

        }

        /// <summary>
        /// Created for AttributeType.UnsignedInt tags, so Value accepts only boxed uint.
        /// </summary>
        private class UIntBindableProperty : BindableProperty<uint>
        {
            public UIntBindableProperty(BindablePropertyBag owner, AttributeTagID tag) : base(owner, tag)
            {
            }

            protected override uint InternalValue
            {
                get
                {
                    return Bag.GetProperty<uint>(Tag);
                }
                set
                {
                    Bag.SetProperty(Tag, value);
                }
            }

        }

        /// <summary>
        /// Created for AttributeType.Int tags, so Value accepts only boxed int.
        /// </summary>
        private class IntBindableProperty : BindableProperty<int>
        {
            public IntBindableProperty(BindablePropertyBag owner, AttributeTagID tag) : base(owner, tag)
            {
            }

            protected override int InternalValue
            {
                get
                {
                    return Bag.GetProperty<int>(Tag);
                }
                set
                {
                    Bag.SetProperty(Tag, value);
                }
            }
        }

        private class BoolBindableProperty : BindableProperty<bool>
        {
            public BoolBindableProperty(BindablePropertyBag owner, AttributeTagID tag) : base(owner, tag)
            {
            }

            protected override bool InternalValue
            {
                get
                {
                    return Bag.GetProperty<bool>(Tag);
                }
                set
                {
                    Bag.SetProperty(Tag, value);
                }
            }
        }

        /// <summary>
        /// Null or non-string input to Value never reaches this setter, because the base setter
        /// drops it first.
        /// </summary>
        private class StringBindableProperty : BindableProperty<string>
        {

            public StringBindableProperty(BindablePropertyBag owner, AttributeTagID tag) : base(owner, tag)
            {
            }

            protected override string InternalValue
            {
                get
                {
                    return Bag.GetProperty<string>(Tag);
                }
                set
                {
                    Bag.SetProperty(Tag, value);
                }
            }
        }

        private class GuidBindableProperty : BindableProperty<Guid>
        {
            public GuidBindableProperty(BindablePropertyBag owner, AttributeTagID tag) : base(owner, tag)
            {
            }

            protected override Guid InternalValue
            {
                get
                {
                    return Bag.GetProperty<Guid>(Tag);
                }
                set
                {
                    Bag.SetProperty(Tag, value);
                }
            }

        }

        /// <summary>
        /// Values of AttributeType.Timestamp tags pass to and from the bag as DateTime.
        /// </summary>
        private class TimestampBindableProperty : BindableProperty<DateTime>
        {
            public TimestampBindableProperty(BindablePropertyBag owner, AttributeTagID tag) : base(owner, tag)
            {
            }

            protected override DateTime InternalValue
            {
                get
                {
                    return Bag.GetProperty<DateTime>(Tag);
                }
                set
                {
                    Bag.SetProperty(Tag, value);
                }
            }
        }

        #endregion

        #region Value Range helpers

        // Base type for validation range info and logic.
        private class PropertyValueRange
        {
            /// <summary>
            /// Null means there is no choice list. IsReadonly then falls back to the wrapper's own
            /// flag, and validation accepts anything.
            /// </summary>
            public virtual IList GetChoices(SysPropertyBag bag)
            {
                return null;
            }

            /// <summary>
            /// A null minimum or maximum means no bound is reported.
            /// </summary>
            public virtual Object GetMinimum(SysPropertyBag bag)
            {
                return null;
            }

            public virtual Object GetMaximum(SysPropertyBag bag)
            {
                return null;
            }

            public void ValidateAndThrow(SysPropertyBag bag, Object value)
            {
                // On rejection the message comes from FormatMessage, which subclasses can
                // override.
                if (!IsValueValid(bag, value))
                {
                    throw new ArgumentException(FormatMessage(value));
                }
            }

            protected virtual bool IsValueValid(SysPropertyBag bag, Object value)
            {
                IList choices = GetChoices(bag);
                // A null or empty choice list imposes no restriction. Otherwise Contains uses
                // Equals, so the value must match an element in both value and boxed type; for
                // example, int 4 does not match uint 4.
                return choices == null || choices.Count <= 0 || choices.Contains(value);
            }

            protected virtual string FormatMessage(Object value)
            {
                return "This value is not valid";
            }
        }

        private class IndexedPropertyChoiceRange : PropertyValueRange
        {
            public IndexedPropertyChoiceRange(AttributeTagID indexedPropertyTag, AttributeTagID countPropertyTag)
            {
                _indexedPropertyTag = indexedPropertyTag;
                _countPropertyTag = countPropertyTag;
            }

            public override IList GetChoices(SysPropertyBag bag)
            {
                List<Object> choices = new List<Object>();

                try
                {
                    // Some drivers use 32 bit integers, while other use 32 bit unsigned integers...
                    int count = 0;

                    // The count property may be stored as uint or int, and a uint count is cast to
                    // int before the loop.
                    if (bag.GetPropertyType(_countPropertyTag) == AttributeType.UnsignedInt)
                    {
                        count = (int)bag.GetProperty<uint>(_countPropertyTag);
                    }
                    else
                    {
                        count = bag.GetProperty<int>(_countPropertyTag);
                    }

                    for (int index = 0; index < count; ++index)
                    {
                        // The choice tags are consecutive. With an indexed tag of value 0x100 and
                        // a count of 3, values are read from 0x100, 0x101 and 0x102.
                        AttributeTagID targetTag = (AttributeTagID)((int)_indexedPropertyTag + index);
                        object value = bag.GetProperty<object>(targetTag);
                        choices.Add(value);
                    }
                }
                catch (SysApiPropertyMismatchException)
                {
                    // Do nothing, if this exception is thrown then the property requested was not
                    // of the type we requested.
                }
                catch (SysApiPropertyDoesNotExistException)
                {
                    // Do nothing, if this exception is thrown then the property requested could not
                    // be found in the bag.
                }

                // If a read fails with one of the two caught exceptions, the values gathered so
                // far are returned, which may be an empty list.
                return choices;
            }

            private AttributeTagID _indexedPropertyTag;
            private AttributeTagID _countPropertyTag;
        }

        private class BitsetPropertyChoiceRange : PropertyValueRange
        {
            public BitsetPropertyChoiceRange(AttributeTagID bitsetPropertyTag)
            {
                _bitsetPropertyTag = bitsetPropertyTag;
            }

            public override IList GetChoices(SysPropertyBag bag)
            {
                List<uint> choices = new List<uint>();

                try
                {
                    // A missing or non-uint bitset property leaves the empty list. That makes the
                    // wrapper read-only and puts no limit on validation.
                    choices = DecomposeBitSet(bag.GetProperty<uint>(_bitsetPropertyTag));
                }
                catch (SysApiPropertyMismatchException)
                {
                    // Do nothing, if this exception is thrown then the property requested was not
                    // of the type we requested.
                }
                catch (SysApiPropertyDoesNotExistException)
                {
                    // Do nothing, if this exception is thrown then the property requested could not
                    // be found in the bag.
                }

                return choices;
            }

            private AttributeTagID _bitsetPropertyTag;
        }

        private class StringListPropertyChoiceRange : PropertyValueRange
        {
            public StringListPropertyChoiceRange(AttributeTagID stringPropertyTag, params char[] listSeparator)
            {
                _stringPropertyTag = stringPropertyTag;
                _listSeparators = listSeparator;
            }

            public override IList GetChoices(SysPropertyBag bag)
            {
                string[] choices = new string[0];

                try
                {
                    // Split keeps empty entries, so "A;;B" split on ';' gives "A", "" and "B". The
                    // string array is returned as the IList.
                    choices = bag.GetProperty<string>(_stringPropertyTag).Split(_listSeparators);
                }
                catch (SysApiPropertyMismatchException)
                {
                    // Do nothing, if this exception is thrown then the property requested was not
                    // of the type we requested.
                }
                catch (SysApiPropertyDoesNotExistException)
                {
                    // Do nothing, if this exception is thrown then the property requested could not
                    // be found in the bag.
                }

                return choices;
            }

            private AttributeTagID _stringPropertyTag;
            private char[] _listSeparators;
        }

        // Represents a numeric range that can accept any x where min <= x <= max
        private class ExplicitNumericRange : PropertyValueRange
        {
            public ExplicitNumericRange(int min, int max) : this(min, max, NumericType.Int)
            {
            }

            public ExplicitNumericRange(uint min, uint max) : this(min, max, NumericType.UInt)
            {
            }

            public ExplicitNumericRange(double min, double max) : this(min, max, NumericType.Double)
            {
            }

            /// <summary>
            /// All three public constructors lead here. int and uint bounds convert to double
            /// exactly, and the original type is kept so the bounds can be handed back in it.
            /// </summary>
            private ExplicitNumericRange(double min, double max, NumericType originalType)
            {
                _min = min;
                _max = max;
                _originalType = originalType;
            }

            public override object GetMinimum(SysPropertyBag bag)
            {
                switch (_originalType)
                {
                    case NumericType.Int:
                        // Casting back to the registered type means a caller comparing against
                        // Minimum gets an int or uint rather than a double.
                        return (int)_min;
                    case NumericType.UInt:
                        return (uint)_min;
                    case NumericType.Double:
                    default:
                        return _min;
                }
            }

            public override object GetMaximum(SysPropertyBag bag)
            {
                switch (_originalType)
                {
                    case NumericType.Int:
                        return (int)_max;
                    case NumericType.UInt:
                        return (uint)_max;
                    case NumericType.Double:
                    default:
                        return _max;
                }
            }

            protected override bool IsValueValid(SysPropertyBag bag, object value)
            {
                double doubleValue = double.NaN;
                try
                {
                    // Converts any convertible value to double using the current culture, so a
                    // string such as "12" parses. A value rejected with one of the caught
                    // exceptions leaves NaN.
                    doubleValue = (double)Convert.ChangeType(value, typeof(double), CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
                catch (InvalidCastException)
                {
                }
                catch (OverflowException)
                {
                }

                // Both bounds are inclusive, and NaN fails both comparisons, so a value that could
                // not be converted is invalid. For a range of 1 to 10, 10 passes while 10.5 and
                // "abc" fail.
                return (_min <= doubleValue && doubleValue <= _max);
            }

            protected override string FormatMessage(object value)
            {
                // Whole-number ranges are printed through long so no fraction appears, as in
                // "between 1 and 10". Double ranges use the default double formatting.
                string min = _originalType == NumericType.Double ? _min.ToString() : ((long)_min).ToString();
                string max = _originalType == NumericType.Double ? _max.ToString() : ((long)_max).ToString();

                return string.Format("The value must be a number between {0} and {1}", min, max);
            }
            private double _min;
            private double _max;

            private NumericType _originalType;
            private enum NumericType
            {
                Int,
                UInt,
                Double
            }
        }

        private class ExplicitChoiceRange : PropertyValueRange
        {
            public ExplicitChoiceRange(uint bitset)
            {
                // Stored as a List<uint> of single bits; for example, 6 gives 2 and 4.
                _choices = DecomposeBitSet(bitset);
            }

            public ExplicitChoiceRange(Object[] choices)
            {
                // The caller's array is used directly as the choice list, with no copy.
                _choices = choices;
            }

            public override IList GetChoices(SysPropertyBag bag)
            {
                return _choices;
            }

            private IList _choices;
        }

        // Represents a custom validation method
        private class CustomPredicateRange : PropertyValueRange
        {
            public CustomPredicateRange(Predicate<object> predicate, string message)
            {
                _predicate = predicate;
                _message = message;
            }

            protected override bool IsValueValid(SysPropertyBag bag, Object value)
            {
                // A null predicate accepts every value. Otherwise the predicate alone decides, and
                // the bag is not consulted.
                return _predicate == null || _predicate(value);
            }

            protected override string FormatMessage(object value)
            {
                if (!string.IsNullOrEmpty(_message))
                {
                    return _message;
                }

                return base.FormatMessage(value);
            }

            private Predicate<object> _predicate;
            private string _message;
        }

        #endregion

    }
}
