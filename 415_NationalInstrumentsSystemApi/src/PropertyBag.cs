/*
 * Stores SysProperty values keyed by AttributeTag, keeps a separate list of tags flagged as
 * changed, raises events on add, change and removal, and reads and writes the whole set as a
 * PropertyBag XML element. SetProperty is the only method that stores values: the indexer setter,
 * XML import and cloning all pass through it, so its checks, type matching against the stored
 * value and changed-flag bookkeeping apply to every write. The changed list can be toggled on its
 * own without touching values. Export walks tags in ascending order, and import builds a fresh bag
 * one Property element at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.SystemApi {
    [DebuggerDisplay("URI = {DebugItemUri}, Count = {_properties.Count}")]
    [DebuggerTypeProxy(typeof(DebugView))]
    public sealed class PropertyBag : IReadOnlyPropertyBag {
        public PropertyBag() {
            _properties = new Dictionary<AttributeTag, SysProperty>();
            _changedTags = new List<AttributeTag>();
        }

        /// <summary>
        /// Reading a missing tag throws PropertyNotExistException; assigning goes through
        /// SetProperty with markAsChanged left true, so every indexer write flags the tag as
        /// changed.
        /// </summary>
        public SysProperty this[AttributeTag tagID] {
            get { return GetProperty(tagID); }
            set { SetProperty(tagID, value); }
        }

        /// <summary>
        /// Live view of the dictionary keys in no set order; adding or deleting properties while
        /// enumerating it throws InvalidOperationException.
        /// </summary>
        public IEnumerable<AttributeTag> AttributeTags {
            get { return _properties.Keys; }
        }

        /// <summary>
        /// Returns the internal collection itself, so callers see later updates; it may hold tags
        /// with no stored value, since SetPropertyChanged adds tags without checking _properties.
        /// </summary>
        public IEnumerable<AttributeTag> ChangedTags {
            get { return _changedTags; }
        }

        public void ClearChangedTags() {
            _changedTags.Clear();
        }

        public bool ContainsProperty(AttributeTag tagID) {
            return _properties.ContainsKey(tagID);
        }

        /// <summary>
        /// Scans the run of consecutive tags tagID, tagID+1, and so on, and returns the offset of
        /// the first value equal under ==, so Int 3 matches Double 3.0. The scan stops at the first
        /// missing tag or after 4095 entries and returns -1; with values at T and T+1 but none at
        /// T+2, a value stored at T+3 is never found.
        /// </summary>
        public int IndexOfPropertyValue(AttributeTag tagID, SysProperty value) {
            const int maxNumberOfInstances = 4095;

            for (var i = 0; i < maxNumberOfInstances; i++) {
                SysProperty valueAtIndex;
                if (!_properties.TryGetValue(tagID + i, out valueAtIndex)) {
                    break;
                }

                if (valueAtIndex == value) {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Checks tag+index for each query tag in order and returns the first stored value that
        /// differs from defValue, skipping missing entries and entries equal to defValue. Example:
        /// index 2, tags A and B, A+2 missing, B+2 holding 7, defValue 0 gives 7. With no tags, or
        /// no qualifying entry, defValue itself comes back.
        /// </summary>
        public SysProperty GetFirstPropertyValueAtIndex(
            int index,
            SysProperty defValue,
            params AttributeTag[] tagsToQuery) {
            foreach (var tag in tagsToQuery) {
                SysProperty existingValue;

                if (!_properties.TryGetValue(tag + index, out existingValue)) {
                    continue;
                }

                if (existingValue == defValue) {
                    continue;
                }

                return existingValue;
            }

            return defValue;
        }

        /// <summary>
        /// Strict lookup: a missing tag raises PropertyNotExistException carrying the tag rather
        /// than returning null.
        /// </summary>
        public SysProperty GetProperty(AttributeTag tagID) {
            SysProperty value;

            if (!_properties.TryGetValue(tagID, out value)) {
                throw new PropertyNotExistException(tagID);
            }

            return value;
        }

        /// <summary>
        /// Each GetPropertyOrDefault overload wraps the default in a new SysProperty of that type
        /// but does not store it, so ContainsProperty stays false and no event fires; a null string
        /// default yields a property whose Value is null.
        /// </summary>
        public SysProperty GetPropertyOrDefault(AttributeTag tagID, bool defValue) {
            SysProperty value;

            if (!_properties.TryGetValue(tagID, out value)) {
                return new SysProperty(defValue);
            }

            return value;
        }

        public SysProperty GetPropertyOrDefault(AttributeTag tagID, int defValue) {
            SysProperty value;

            if (!_properties.TryGetValue(tagID, out value)) {
                return new SysProperty(defValue);
            }

            return value;
        }

        public SysProperty GetPropertyOrDefault(AttributeTag tagID, uint defValue) {
            SysProperty value;

            if (!_properties.TryGetValue(tagID, out value)) {
                return new SysProperty(defValue);
            }

            return value;
        }

        public SysProperty GetPropertyOrDefault(AttributeTag tagID, double defValue) {
            SysProperty value;

            if (!_properties.TryGetValue(tagID, out value)) {
                return new SysProperty(defValue);
            }

            return value;
        }

        public SysProperty GetPropertyOrDefault(AttributeTag tagID, string defValue) {
            SysProperty value;

            if (!_properties.TryGetValue(tagID, out value)) {
                return new SysProperty(defValue);
            }

            return value;
        }

        public SysProperty GetPropertyOrDefault(AttributeTag tagID, DateTime defValue) {
            SysProperty value;

            if (!_properties.TryGetValue(tagID, out value)) {
                return new SysProperty(defValue);
            }

            return value;
        }

        /// <summary>
        /// Rejects tag zero and null values, then branches on whether the tag is already stored.
        /// For an existing tag, PropertyChanged fires when the value differs or the changed flag
        /// flips; in the second case its old and new arguments may compare equal. A new tag is
        /// stored as given, with no type matching, and PropertyAdded always fires.
        /// </summary>
        public void SetProperty(AttributeTag tagID, SysProperty newValue, bool markAsChanged = true) {
            if (tagID == 0) {
                throw new ArgumentException("Cannot set a property with an attribute tag ID of zero.");
            }

            // A SysProperty built from a null string carries a null Value, which is refused here.
            if (newValue.Value == null) {
                throw new ArgumentException("Cannot set property " + tagID + " with a null value.");
            }

            SysProperty oldValue;

            if (_properties.TryGetValue(tagID, out oldValue)) {
                var mustSignalPropertyChange = false;
                // MatchType keeps the stored type, so a tag holding Int set from double 7.5 stays
                // typed Int; equal values return the old instance, and incompatible types such as
                // a string over an Int throw PropertyMismatchException before any state changes.
                var matchedValue = oldValue.MatchType(newValue);

                if (oldValue != matchedValue) {
                    _properties[tagID] = matchedValue;
                    mustSignalPropertyChange = true;
                }

                // The flag is applied both ways for existing tags: true adds it, false removes it,
                // so a write with false clears an earlier flag.
                if (markAsChanged && !_changedTags.Contains(tagID)) {
                    _changedTags.Add(tagID);
                    mustSignalPropertyChange = true;
                }
                else if (!markAsChanged && _changedTags.Contains(tagID)) {
                    _changedTags.Remove(tagID);
                    mustSignalPropertyChange = true;
                }

                if (mustSignalPropertyChange) {
                    OnPropertyChanged(tagID, oldValue, matchedValue);
                }
            }
            else {
                // For a new tag, passing false leaves any flag already set for it through
                // SetPropertyChanged in place.
                _properties[tagID] = newValue;

                if (markAsChanged && !_changedTags.Contains(tagID)) {
                    _changedTags.Add(tagID);
                }

                OnPropertyAdded(tagID, newValue);
            }
        }

        public bool IsPropertyChanged(AttributeTag tag) {
            return _changedTags.Contains(tag);
        }

        /// <summary>
        /// Changes only the flag and raises no event, unlike a flag change made through
        /// SetProperty.
        /// </summary>
        public void SetPropertyChanged(AttributeTag tag, bool changed) {
            var currentValue = _changedTags.Contains(tag);

            if (currentValue && !changed) {
                _changedTags.Remove(tag);

                return;
            }

            if (!currentValue && changed) {
                _changedTags.Add(tag);
            }
        }

        /// <summary>
        /// Handlers run synchronously after the bag is updated, so they see the new state.
        /// PropertyChanged covers existing tags only, PropertyAdded new tags, PropertyRemoved
        /// deletions, and AllPropertiesRemoved is raised only by Clear.
        /// </summary>
        public event EventHandler<PropertyEventArgs> PropertyChanged;
        public event EventHandler<PropertyEventArgs> PropertyAdded;
        public event EventHandler<PropertyEventArgs> PropertyRemoved;
        public event EventHandler AllPropertiesRemoved;

        /// <summary>
        /// Clears the changed flag even when no value is stored, but raises PropertyRemoved only if
        /// a value was removed; TryGetValue runs first because the old value is gone after Remove.
        /// </summary>
        public void DeleteProperty(AttributeTag tagID) {
            SysProperty oldValue;
            _properties.TryGetValue(tagID, out oldValue);

            _changedTags.Remove(tagID);

            if (_properties.Remove(tagID)) {
                OnPropertyRemoved(tagID, oldValue);
            }
        }

        /// <summary>
        /// The changed tags are cleared as well, and no per-tag PropertyRemoved events are raised.
        /// </summary>
        public void Clear() {
            _properties.Clear();
            _changedTags.Clear();

            OnAllPropertiesRemoved();
        }

        /// <summary>
        /// Only the root's local name is checked, so a namespaced root is accepted, while children
        /// are matched by the plain name Property in no namespace and other children are ignored.
        /// Any malformed child aborts the load with its exception.
        /// </summary>
        public static PropertyBag FromXElement(XElement element) {
            if (element.Name.LocalName != PropertyBagElementName) {
                throw new XmlException("Expected an element named " + PropertyBagElementName + ".");
            }

            var pb = new PropertyBag();

            foreach (var property in element.Elements(PropertyElementName)) {
                pb.ImportProperty(property);
            }

            return pb;
        }

        /// <summary>
        /// Sorted by tag so the output does not depend on insertion order.
        /// </summary>
        public XElement ToXElement() {
            IEnumerable<XElement> propertyElements = _properties.OrderBy(kvp => kvp.Key).Select(
                kvp => ExportProperty(kvp.Key, kvp.Value));

            return new XElement(PropertyBagElementName, propertyElements);
        }

        private void OnPropertyChanged(
            AttributeTag tagID,
            SysProperty oldValue,
            SysProperty newValue) {
            if (PropertyChanged != null) {
                var e = new PropertyEventArgs(tagID, oldValue, newValue);
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// OldValue is null for additions, and NewValue is null for removals below, so one handler
        /// type can tell the cases apart.
        /// </summary>
        private void OnPropertyAdded(AttributeTag tagID, SysProperty newValue) {
            if (PropertyAdded != null) {
                var e = new PropertyEventArgs(tagID, null, newValue);
                PropertyAdded(this, e);
            }
        }

        private void OnPropertyRemoved(AttributeTag tagID, SysProperty oldValue) {
            if (PropertyRemoved != null) {
                var e = new PropertyEventArgs(tagID, oldValue, null);
                PropertyRemoved(this, e);
            }
        }

        private void OnAllPropertiesRemoved() {
            if (AllPropertiesRemoved != null) {
                AllPropertiesRemoved(this, new EventArgs());
            }
        }

        /// <summary>
        /// GetProperty makes a missing tag throw PropertyNotExistException before any XML is built.
        /// </summary>
        public XElement ExportProperty(AttributeTag tagID) {
            var property = GetProperty(tagID);
            return ExportProperty(tagID, property);
        }

        #region debugging helper methods, properties, and class

        /// <summary>
        /// Gives "{URI = }" when ItemURI is not stored.
        /// </summary>
        public override string ToString() {
            return "{URI = " + DebugItemUri + "}";
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string DebugItemUri {
            // The cast uses SysProperty's implicit string conversion, so a non-string ItemURI
            // value throws PropertyMismatchException here.
            get {
                SysProperty uri;
                if (!_properties.TryGetValue(AttributeTag.ItemURI, out uri)) {
                    return String.Empty;
                }

                return (string) uri;
            }
        }

        /// <summary>
        /// Copies the entries and changed tags into arrays on each read, so the debugger shows a
        /// snapshot; RootHidden lists the entries directly under the bag.
        /// </summary>
        private class DebugView {
            public DebugView(PropertyBag bag) {
                _bag = bag;
            }

            [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
            public KeyValuePair<AttributeTag, SysProperty>[] Properties {
                get { return _bag._properties.ToArray(); }
            }

            public IEnumerable<AttributeTag> ChangedTags {
                get { return _bag._changedTags.ToArray(); }
            }

            private PropertyBag _bag;
        }

        #endregion

        #region XML Save

        /// <summary>
        /// Builds a Property element whose tag attribute is eight uppercase hex digits, so tag 26
        /// becomes 0000001A, whose type attribute is the type number in decimal, and whose changed
        /// attribute is 1 or 0 from the current flag.
        /// </summary>
        private XElement ExportProperty(AttributeTag tagID, SysProperty value) {
            var changed = IsPropertyChanged(tagID);

            var propertyElement = new XElement(
                PropertyElementName,
                ExportPropertyValue(value));

            propertyElement.SetAttributeValue(
                PropertyTagAttributeName,
                ((uint) tagID).ToString("X8", CultureInfo.InvariantCulture));
            propertyElement.SetAttributeValue(
                PropertyTypeAttributeName,
                ((uint) value.Type).ToString());
            propertyElement.SetAttributeValue(PropertyChangedElementName, (changed) ? "1" : "0");

            return propertyElement;
        }

        /// <summary>
        /// Bool becomes 1 or 0; Timestamp becomes the helper's numbers in hex joined by single
        /// spaces; Double writes inf and nan for positive infinity and NaN and otherwise uses the
        /// invariant culture, so 2.5 is written as 2.5 under any locale. Other types fall back to
        /// the value's own ToString.
        /// </summary>
        private String ExportPropertyValue(SysProperty value) {
            switch (value.Type) {
                case PropertyType.Bool:
                    return value ? "1" : "0";
                case PropertyType.Timestamp:
                    var values = SysTimestampHelper.ConvertTimestampUTC((DateTime) value);
                    return String.Join(" ", values.Select(x => x.ToString("X")));
                case PropertyType.Double:
                    if (Double.IsPositiveInfinity(value)) {
                        return PropertyValuePositiveInfinity;
                    }

                    if (Double.IsNaN(value)) {
                        return PropertyValueNotANumber;
                    }

                    return ((double) value).ToString(CultureInfo.InvariantCulture);
                default:
                    return value.Value.ToString();
            }
        }

        #endregion

        #region XML Load

        /// <summary>
        /// tag and type are required and raise XmlException when missing, while changed defaults to
        /// 0. Content is parsed by the declared type: an empty element becomes true for Bool, since
        /// only the text 0 means false, but fails Int32.Parse for Int. Storing through SetProperty
        /// with the parsed flag means a repeated tag of another type raises
        /// PropertyMismatchException.
        /// </summary>
        private void ImportProperty(XElement propertyElement) {
            var tag = (AttributeTag) ParseAttribute(propertyElement, PropertyTagAttributeName);
            var type = (PropertyType) ParseAttribute(propertyElement, PropertyTypeAttributeName);
            var changed = (ParseAttribute(propertyElement, PropertyChangedElementName, 0) != 0);

            var content = propertyElement.Value;
            SysProperty value;

            switch (type) {
                case PropertyType.Bool:
                    value = new SysProperty(content != "0");
                    break;
                case PropertyType.Int:
                    value = new SysProperty(Int32.Parse(content));
                    break;
                case PropertyType.UnsignedInt:
                    value = new SysProperty(UInt32.Parse(content));
                    break;
                case PropertyType.Double:
                    value = new SysProperty(ParseDouble(content));
                    break;
                case PropertyType.Guid:
                    value = new SysProperty(Guid.Parse(content));
                    break;
                case PropertyType.UnicodeString:
                    value = new SysProperty(content);
                    break;
                case PropertyType.Timestamp:
                    value = new SysProperty(ParseTimestamp(content));
                    break;
                default:
                    // An unlisted type number aborts the whole load.
                    throw new FormatException("Invalid type on a Property: " + (uint) type);
            }

            SetProperty(tag, value, changed);
        }

        /// <summary>
        /// Every attribute is read as hex without a 0x prefix, so 0000001A gives 26. A missing
        /// attribute returns defaultValue when one is given and otherwise raises XmlException
        /// naming the attribute.
        /// </summary>
        private static uint ParseAttribute(
            XElement propertyElement,
            XName attributeName,
            uint? defaultValue = null) {
            var attr = propertyElement.Attribute(attributeName);

            if (attr == null) {
                if (defaultValue.HasValue) {
                    return defaultValue.Value;
                }

                throw new XmlException(
                    string.Format(
                        "A Property element was missing the {0} attribute.",
                        attributeName));
            }

            return UInt32.Parse(
                attr.Value,
                NumberStyles.HexNumber,
                CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Accepts inf and nan in any letter case, and any text starting with the alternate
        /// spellings, before invariant Float parsing, which allows a sign and exponent such as
        /// -2.5e3.
        /// </summary>
        private static double ParseDouble(string content) {
            if (content.Equals(PropertyValuePositiveInfinity, StringComparison.InvariantCultureIgnoreCase) ||
                content.StartsWith(
                    PropertyValuePositiveInfinityAlternate,
                    StringComparison.InvariantCultureIgnoreCase)) {
                return Double.PositiveInfinity;
            }

            if (content.Equals(PropertyValueNotANumber, StringComparison.InvariantCultureIgnoreCase) ||
                content.StartsWith(
                    PropertyValueNotANumberAlternate,
                    StringComparison.InvariantCultureIgnoreCase)) {
                return Double.NaN;
            }

            return Double.Parse(content, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// All parts are parsed before the count check, so a doubled space yields an empty part and
        /// a FormatException from UInt32.Parse rather than the count message; only exactly four hex
        /// parts reach the helper.
        /// </summary>
        private static DateTime ParseTimestamp(string content) {
            var values = content.Split(' ').Select(
                s => UInt32.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();

            if (values.Length != 4) {
                throw new FormatException(
                    "A timestamp must be four hex integers separated by spaces.");
            }

            return SysTimestampHelper.ConvertTimestampUTC(
                values[0],
                values[1],
                values[2],
                values[3]);
        }

        /// <summary>
        /// SetProperty is the only writer, so no stored tag is zero and no stored Value is null.
        /// </summary>
        private Dictionary<AttributeTag, SysProperty> _properties;
        /// <summary>
        /// Kept free of duplicates by Contains checks before each Add; lookups are linear in its
        /// size.
        /// </summary>
        private ICollection<AttributeTag> _changedTags;

        // <PropertyBag> tag
        private const string PropertyBagElementName = "PropertyBag";
        // <Property> tag
        private const string PropertyElementName = "Property";
        // attributes on <Property> tags
        private const string PropertyTagAttributeName = "tag";
        private const string PropertyTypeAttributeName = "type";
        private const string PropertyChangedElementName = "changed";
        // values for special double
        private const string PropertyValuePositiveInfinity = "inf";
        /// <summary>
        /// The alternate spellings are recognised only on import, by prefix; export writes the
        /// short forms.
        /// </summary>
        private const string PropertyValuePositiveInfinityAlternate = "1.#INF";
        private const string PropertyValueNotANumber = "nan";
        private const string PropertyValueNotANumberAlternate = "1.#QNAN";

        #endregion XML Load
    }
}
