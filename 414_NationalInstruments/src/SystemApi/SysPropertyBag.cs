using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;

namespace NationalInstruments.SystemApi {
    /// <summary>
    /// Event arguments for events raised by SysPropertyBag.
    /// </summary>
    public class SysPropertyEventArgs : EventArgs {
        /// <summary>
        /// Constructor for the event arguments.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="isCopying"></param>
        public SysPropertyEventArgs(AttributeTagID tag, bool isCopying) {
            Tag = tag;
            IsCopying = isCopying;
        }

        /// <summary>
        /// The tag of the property involved in the event.
        /// </summary>
        public AttributeTagID Tag { get; private set; }
        
        /// <summary>
        /// Whether this event is for a SysPropertyBag that is just copying some properties from another SysPropertyBag.
        /// </summary>
        public bool IsCopying { get; private set; }
    }

    //==============================================================//
    // Class: SysPropertyBag
    //
    // Description: Populated by SystemAPI library, used by higher level services of SystemAPI
    // It's a semi-typed dictionary between keys and types, providing access to widely used
    // properties. The full list is in the SystemAPI.h
    //
    //==============================================================//
    /// <summary>
    /// A property bag for the attributes of a SystemApi object.
    /// </summary>
    public class SysPropertyBag {
        #region Private class members
        private Dictionary<AttributeTagID, SysProperty> _properties;
        private ICollection<AttributeTagID> _changedTags;
        #endregion

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public SysPropertyBag() {
            _properties = new Dictionary<AttributeTagID, SysProperty>();
            _changedTags = new List<AttributeTagID>();
        }

        /// <summary>
        /// Creates a SysPropertyBag by parsing an xmlString snippet, useful for events.
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public static SysPropertyBag FromXmlString(string xmlString) {
            // Expects the document's first node to be the element holding the Property children; a
            // leading comment or processing instruction makes node null and the loop throws.
            SysPropertyBag bag = new SysPropertyBag();
            XElement node = XDocument.Parse(xmlString).FirstNode as XElement;
            foreach (XElement child in node.Elements("Property")) {
                // Values parsed from XML are stored as not changed, so they are never sent back
                // unless set again locally.
                bag.SetProperty(child);
            }
            return bag;
        }

        #region Public events
        /// <summary>
        /// Event raised when a property in this SysPropertyBag has its value changed (this event is not raised for add/delete).
        /// The event arguments are a SysPropertyEventArgs.
        /// </summary>
        public event EventHandler<SysPropertyEventArgs> PropertyChanged;

        /// <summary>
        /// Event raised when a new property is added to this SysPropertyBag.
        /// The event arguments are a SysPropertyEventArgs.
        /// </summary>
        public event EventHandler<SysPropertyEventArgs> PropertyAdded;
        
        /// <summary>
        /// Event raised when an existing property is deleted from this SysPropertyBag.
        /// The event arguments are a SysPropertyEventArgs.
        /// </summary>
        public event EventHandler<SysPropertyEventArgs> PropertyDeleted;
        
        /// <summary>
        /// Event raised when all the properties in this SysPropertyBag are deleted.
        /// </summary>
        public event EventHandler AllPropertiesDeleted;
        #endregion

        #region Internal events
        internal event EventHandler<NationalInstruments.Internal.SystemApi.PropertyEventArgs> InternalPropertyChanged;
        internal event EventHandler<NationalInstruments.Internal.SystemApi.PropertyEventArgs> InternalPropertyAdded;
        internal event EventHandler<NationalInstruments.Internal.SystemApi.PropertyEventArgs> InternalPropertyDeleted;
        #endregion

        #region Public get members
        /// <summary>
        /// Gets the tags of properties in this SysPropertyBag.
        /// Will not contain any duplicate elements.
        /// </summary>
        public IEnumerable<AttributeTagID> PropertyTags {
            // Live view of the dictionary keys; adding or deleting a property while enumerating it
            // throws.
            get { return _properties.Keys; }
        }

        /// <summary>
        /// Determines whether the SysPropertyBag contains the specified attribute.
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <returns>Whether the SysPropertyBag contains the requested attribute.</returns>
        public bool HasProperty(AttributeTagID tag) {
            return _properties.ContainsKey(tag);
        }
        /// <summary>
        /// Gets the property type.
        /// </summary>
        /// <returns>AttributeType</returns>
        /// <param name="tag">AttributeTagID</param>
        public AttributeType GetPropertyType(AttributeTagID tag) {
            // Throws SysApiPropertyDoesNotExistException when the tag is absent.
            SysProperty prop = InternalGetSysProperty(tag);
            return prop.Type;
        }
        #endregion

        #region Add and Delete Attributes
        /// <summary>
        /// Deletes an attribute from the SysPropertyBag.
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        public void DeleteProperty(AttributeTagID tag) {
            SysProperty property;
            // Read before removal so the deleted event can report the old value; on a missing tag
            // no deleted event is raised.
            _properties.TryGetValue(tag, out property);
            bool removed = _properties.Remove(tag);
            // Drops the changed flag too, so a later re-add does not inherit a stale flag.
            _changedTags.Remove(tag);
            if (removed) {
                OnPropertyDeleted(tag, property);
            }
        }

        /// <summary>
        /// Deletes all Attributes from the SysPropertyBag.
        /// </summary>
        public void DeleteAllProperties() {
            // Raises only AllPropertiesDeleted, not one PropertyDeleted per tag.
            _properties.Clear();
            _changedTags.Clear();
            OnAllPropertiesDeleted();
        }
        #endregion

        #region Set
        /// <summary>
        /// Sets an attribute in the SysPropertyBag.
        /// This overload marks the the attribute as changed (to be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetProperty(AttributeTagID tag, bool value) {
            SetProperty(tag, value, true);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag, indicating if the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <param name="markAsChanged">Whether the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).</param>
        public void SetProperty(AttributeTagID tag, bool value, bool markAsChanged) {
            ValidateSetProperty(tag, new SysPropertyBoolean(value), false, markAsChanged);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag.
        /// This overload marks the the attribute as changed (to be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetProperty(AttributeTagID tag, Int32 value) {
            SetProperty(tag, value, true);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag, indicating if the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <param name="markAsChanged">Whether the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).</param>
        public void SetProperty(AttributeTagID tag, Int32 value, bool markAsChanged) {
            // Uses the generic holder, so ToString on this property gives the current culture's
            // formatting, not the invariant form of SysPropertyInteger.
            ValidateSetProperty(tag, new SysProperty<Int32>(value, AttributeType.Int), false, markAsChanged);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag.
        /// This overload marks the the attribute as changed (to be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetProperty(AttributeTagID tag, UInt32 value) {
            SetProperty(tag, value, true);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag, indicating if the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <param name="markAsChanged">Whether the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).</param>
        public void SetProperty(AttributeTagID tag, UInt32 value, bool markAsChanged) {
            ValidateSetProperty(tag, new SysProperty<UInt32>(value, AttributeType.UnsignedInt), false, markAsChanged);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag.
        /// This overload marks the the attribute as changed (to be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetProperty(AttributeTagID tag, double value) {
            SetProperty(tag, value, true);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag, indicating if the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <param name="markAsChanged">Whether the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).</param>
        public void SetProperty(AttributeTagID tag, double value, bool markAsChanged) {
            // Same here: the generic holder, not SysPropertyDouble, so no "F" formatting applies.
            ValidateSetProperty(tag, new SysProperty<double>(value, AttributeType.Double), false, markAsChanged);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag.
        /// This overload marks the the attribute as changed (to be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetProperty(AttributeTagID tag, Guid value) {
            SetProperty(tag, value, true);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag, indicating if the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <param name="markAsChanged">Whether the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).</param>
        public void SetProperty(AttributeTagID tag, Guid value, bool markAsChanged) {
            ValidateSetProperty(tag, new SysProperty<Guid>(value, AttributeType.Guid), false, markAsChanged);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag.
        /// This overload marks the the attribute as changed (to be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetProperty(AttributeTagID tag, String value) {
            SetProperty(tag, value, true);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag, indicating if the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <param name="markAsChanged">Whether the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).</param>
        public void SetProperty(AttributeTagID tag, string value, bool markAsChanged) {
            ValidateSetProperty(tag, new SysProperty<string>(value, AttributeType.UnicodeString), false, markAsChanged);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag.
        /// This overload marks the the attribute as changed (to be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        public void SetProperty(AttributeTagID tag, DateTime value) {
            SetProperty(tag, value, true);
        }

        /// <summary>
        /// Sets an attribute in the SysPropertyBag, indicating if the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).
        /// </summary>
        /// <param name="tag">The tag of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <param name="markAsChanged">Whether the attribute should be marked as changed (should be set to true if: the attribute is being set locally and should be sent to the server when returned from a request).</param>
        public void SetProperty(AttributeTagID tag, DateTime value, bool markAsChanged) {
            ValidateSetProperty(tag, new SysPropertyTimestamp(value), false, markAsChanged);
        }

        #endregion

        #region Private set and validate member
        /// <summary>
        /// Central setter for all overloads and copies. A tag keeps its first type for life;
        /// setting a different type throws instead of replacing it.
        /// </summary>
        private void ValidateSetProperty(AttributeTagID tag, SysProperty value, bool isCopying, bool markAsChanged) {
            SysProperty existingValue;
            bool exists = _properties.TryGetValue(tag, out existingValue);
            if (exists && existingValue.Type != value.Type) {
                throw new SysApiPropertyMismatchException(tag, existingValue.Type, value.Type);
            }

            //Check if there is no change (other than the required "isChanged=true" flag)
            if (exists) {
                bool changeMade = false;
                // Value changed?
                if (!Object.Equals(existingValue.Value, value.Value)) {
                    _properties[tag] = value;
                    changeMade = true;
                }

                // Is changed flag changed?
                if (!_changedTags.Contains(tag)) {
                    if (markAsChanged) {
                        _changedTags.Add(tag);
                        changeMade = true;
                    }
                }
                else {
                    if (!markAsChanged) {
                        _changedTags.Remove(tag);
                        changeMade = true;
                    }
                }

                if (changeMade) {
                    // Passes the value from before replacement; the handler reads the new one from
                    // the dictionary.
                    OnPropertyChanged(tag, existingValue, isCopying);
                }
            }
            else {
                _properties.Add(tag, value);
                // Normally false after removal in DeleteProperty, but kept in case a tag was
                // flagged through SetPropertyChanged without a value.
                if (!_changedTags.Contains(tag)) {
                    if (markAsChanged) {
                        _changedTags.Add(tag);
                    }
                }
                // Added raises no changed event, matching the PropertyChanged contract.
                OnPropertyAdded(tag, isCopying);
            }
        }

        #endregion

        #region Get Properties
        /// <summary>
        /// Gets the value of an attribute from the SysPropertyBag.
        /// </summary>
        /// <typeparam name="T">The type of an attribute from SysAttributeType.</typeparam>
        /// <param name="tag">The tag of an attribute from SysAttributeTag.</param>
        /// <returns>Value of requested attribute</returns>
        public T GetProperty<T>(AttributeTagID tag) {
            SysProperty property = InternalGetSysProperty(tag);
            Object value = property.Value;
            // Checks the runtime type of the stored value, so GetProperty<int> on a UnsignedInt
            // property throws; object always matches.
            if (!typeof(T).IsAssignableFrom(value.GetType())) {
                throw new SysApiPropertyMismatchException(tag, property.Type);
            }
            return (T)value;
        }

        /// <summary>
        /// Gets the value of an attribute from the SysPropertyBag if it exists, otherwise returns the defaultValue.
        /// </summary>
        /// <typeparam name="T">The type of an attribute from SysAttributeType.</typeparam>
        /// <param name="tag">The tag of an attribute from SysAttributeTag.</param>
        /// <param name="defaultValue">The default value to return if the requested attribute does not exist.</param>
        /// <returns>Value of requested attribute or defaultValue</returns>
        public T GetPropertyOrDefault<T>(AttributeTagID tag, T defaultValue) {
            // Only absence gives the default; a present property of the wrong type still throws.
            if (HasProperty(tag)) {
                return GetProperty<T>(tag);
            }
            else {
                return defaultValue;
            }
        }
        #endregion

        #region Internal get properties
        internal SysProperty InternalGetSysProperty(AttributeTagID tag) {
            SysProperty property;
            if (!_properties.TryGetValue(tag, out property)) {
                throw new SysApiPropertyDoesNotExistException(tag);
            }
            return property;
        }
        #endregion

        #region Indexer
        /// <summary>
        /// Identexer casted based on the key, throws exception if casting is not possible.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public object this[AttributeTagID key] {
            // Returns the boxed value; throws when the tag is missing rather than returning null.
            get { return InternalGetSysProperty(key).Value; }
        }
        #endregion

        #region Control attributes should be "changedTags"
        #region Get and Set Attribute Is Changed flag

        /*
        * API - Get and Set Attribute Is Changed flag
        */

        /// <summary>
        /// Determines whether an Attribute in the SysPropertyBag is changed (should be sent to the Server, when returned from a Request).
        /// </summary>
        /// <param name="tag">The Attribute Tag value for the Attribute to be tested.</param>
        /// <returns>An indication of whether the specified Attribute has been changed.</returns>
        public bool IsPropertyChanged(AttributeTagID tag) {
            return _changedTags.Contains(tag);
        }

        /// <summary>
        /// Configures an Attribute in the SysPropertyBag as changed (to be sent to the Server when returned from a Request).
        /// </summary>
        /// <param name="tag">The Attribute Tag value for the Attribute to be marked as changed.</param>
        /// <returns>None</returns>
        public void SetPropertyChanged(AttributeTagID tag) {
            SetPropertyChanged(tag, true);
        }

        /// <summary>
        /// Configures an Attribute in the SysPropertyBag as changed, or not changed, (to be sent, or not sent, respectively, to the Server when returned from a Request).
        /// </summary>
        /// <param name="tag">The Attribute Tag value for the Attribute to be marked as changed or not changed.</param>
        /// <param name="changed">The value defining whether the Attribute should be changed or not changed.</param>
        public void SetPropertyChanged(AttributeTagID tag, bool changed) {
            // Can flag a tag that holds no property; ChangedTags may then list a tag that
            // GetProperty rejects.
            if (_changedTags.Contains(tag)) { // is changed
                if (!changed) { //asked to unmark as changed.
                    _changedTags.Remove(tag);
                }
            }
            else { // is not changed
                if (changed) {    //asked to mark as changed.
                    _changedTags.Add(tag);
                }
            }
        }

        /// <summary>
        /// Clears the flags on the changed attributes of the SysPropertyBag.
        /// </summary>
        public void ClearChangedTags() {
            _changedTags.Clear();
        }
        #endregion
        #endregion

        public IEnumerable<AttributeTagID> ChangedTags {
            // Live list, not a copy; changing the bag during enumeration throws.
            get { return _changedTags; }
        }

        /// <summary>
        /// Clones this SysPropertyBag into a new one - the new one has no changedTags set.
        /// </summary>
        /// <returns></returns>
        public SysPropertyBag Clone() {
            SysPropertyBag bag = new SysPropertyBag();
            // The copy marks tags copied with their source flags, so the flags are cleared
            // afterwards to give a clean clone; add events still carry isCopying true.
            CopyTo(bag, true);
            bag.ClearChangedTags();
            return bag;
        }

        /// <summary>
        /// Copies all properties from this SysPropertyBag to the destination SysPropertyBag.
        /// Will force an overwrite of specified properties in the destination, regardless of whether they are marked as changed.
        /// </summary>
        /// <param name="bag">The SysPropertyBag to copy all properties to.</param>
        /// <returns>true if Copy succeeds</returns>
        public bool CopyTo(SysPropertyBag bag) {
            return CopyTo(bag, true);
        }

        #region Public methods
        /// <summary>
        /// Copies all properties from this SysPropertyBag to the destination SysPropertyBag.
        /// </summary>
        /// <param name="bag">The SysPropertyBag to copy all properties to.</param>
        /// <param name="force">Whether to force an overwrite even if the SysPropertyBag of replaced properties are marked as having changed.</param>
        /// <param name="tags">Which AttributeTagIDs to copy, if empty all known tags are copied.</param>
        /// <returns>true if Copy succeeds</returns>
        public bool CopyTo(SysPropertyBag bag, bool force, params AttributeTagID[] tags) {
            ICollection<AttributeTagID> attributesToCopy;
            // An empty tag list means copy everything, not copy nothing.
            if (tags.Length == 0) {
                attributesToCopy = _properties.Keys;
            }
            else {
                attributesToCopy = new List<AttributeTagID>();
                foreach (AttributeTagID tag in tags) {
                    // Requested tags absent from this bag are silently skipped.
                    if (HasProperty(tag)) {
                        attributesToCopy.Add(tag);
                    }
                }
            }

            foreach (AttributeTagID tag in attributesToCopy) {
                // Without force, a destination tag with unsent local edits is left untouched.
                if (force || !bag._changedTags.Contains(tag)) {
                    bool tagIsMarkedAsChanged = _changedTags.Contains(tag);
                    // Clone keeps the two bags from sharing property instances; the source's
                    // changed flag is carried over.
                    bag.ValidateSetProperty(tag, _properties[tag].Clone(), true, tagIsMarkedAsChanged);
                }
            }
            // Always true; failures surface as exceptions, e.g. a type mismatch in the
            // destination.
            return true;
        }
        #endregion

        internal AttributeTagID SetProperty(XElement propertyNode) {
            // Tag and type attributes are hex, e.g. "1A" gives 26; a missing attribute throws
            // NullReferenceException.
            AttributeTagID tag = (AttributeTagID)Convert.ToInt32((propertyNode.Attribute("tag").Value), 16);
            AttributeType type = (AttributeType)Convert.ToInt32((propertyNode.Attribute("type").Value), 16);

            String unparsedValue = propertyNode.Value;
            try {
                switch (type) {
                    case AttributeType.Bool:
                        // Anything but "1" after trimming, including "true", reads as false.
                        bool boolValue = (unparsedValue.Trim() == "1");
                        SetProperty(tag, boolValue, false);
                        break;
                    case AttributeType.Int:
                        int int32Value = Convert.ToInt32(unparsedValue, CultureInfo.InvariantCulture);
                        SetProperty(tag, int32Value, false);
                        break;
                    case AttributeType.UnsignedInt:
                        uint uint32Value = Convert.ToUInt32(unparsedValue, CultureInfo.InvariantCulture);
                        SetProperty(tag, uint32Value, false);
                        break;
                    case AttributeType.Double:
                        double doubleValue = Convert.ToDouble(unparsedValue, CultureInfo.InvariantCulture);
                        SetProperty(tag, doubleValue, false);
                        break;
                    case AttributeType.Guid:
                        Guid guidValue = new Guid(unparsedValue);
                        SetProperty(tag, guidValue, false);
                        break;
                    case AttributeType.UnicodeString:
                        SetProperty(tag, unparsedValue, false);
                        break;
                    case AttributeType.Timestamp:
                        // Expects four space-separated hex words as written by
                        // SysPropertyTimestamp.ToString; fewer parts throw
                        // IndexOutOfRangeException, which is not caught.
                        string[] timestampArray = unparsedValue.Split(' ');
                        DateTime timestampValue = Internal.SystemApi.SysTimestampHelper.ConvertTimestampUTC(
                            UInt32.Parse(timestampArray[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                            UInt32.Parse(timestampArray[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                            UInt32.Parse(timestampArray[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                            UInt32.Parse(timestampArray[3], NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        SetProperty(tag, timestampValue, false);
                        break;
                    default:
                        // An unknown type is not a FormatException, so it escapes the catch below.
                        throw new SysApiException(mxSysErrorCode.E_SYSAPI_UNEXPECTED);
                }
            }
            catch (FormatException) {
                // ignore invalid values
            }

            return tag;
        }

        internal void FixUri(string host) {
            // Throws when ItemURI is absent. Stored without the changed flag so the rewrite is not
            // sent back to the server.
            string uri = GetProperty<string>(AttributeTagID.ItemURI);
            SetProperty(AttributeTagID.ItemURI, SysUri.ChangeHost(uri, host), false);
        }

        #region Event raisers
        protected void OnPropertyChanged(AttributeTagID tag, SysProperty oldValue, bool isCopying) {
            // Public handlers run before internal ones.
            if (PropertyChanged != null) {
                PropertyChanged(this, new SysPropertyEventArgs(tag, isCopying));
            }
            if (InternalPropertyChanged != null) {
                // Read after the update, so this is the new value.
                SysProperty newValue = InternalGetSysProperty(tag);
                InternalPropertyChanged(this, new Internal.SystemApi.PropertyEventArgs((Internal.SystemApi.AttributeTag)tag, oldValue.ToInternalSysProperty(), newValue.ToInternalSysProperty()));
            }
        }

        protected void OnPropertyAdded(AttributeTagID tag, bool isCopying) {
            if (PropertyAdded != null) {
                PropertyAdded(this, new SysPropertyEventArgs(tag, isCopying));
            }
            if (InternalPropertyAdded != null) {
                SysProperty newValue = InternalGetSysProperty(tag);
                // Null old value marks an addition.
                InternalPropertyAdded(this, new Internal.SystemApi.PropertyEventArgs((Internal.SystemApi.AttributeTag)tag, null, newValue.ToInternalSysProperty()));
            }
        }

        protected void OnPropertyDeleted(AttributeTagID tag, SysProperty oldValue) {
            if (PropertyDeleted != null) {
                PropertyDeleted(this, new SysPropertyEventArgs(tag, false));
            }
            if (InternalPropertyDeleted != null) {
                // Raised only for a tag that existed, so oldValue is never null here.
                InternalPropertyDeleted(this, new Internal.SystemApi.PropertyEventArgs((Internal.SystemApi.AttributeTag)tag, oldValue.ToInternalSysProperty(), null));
            }
        }

        protected void OnAllPropertiesDeleted() {
            if (AllPropertiesDeleted != null) {
                AllPropertiesDeleted(this, new EventArgs());
            }
        }
        #endregion
    }
}
