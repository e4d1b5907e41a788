using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using SysApi = NationalInstruments.SystemApi;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Provides an interface for storing and retrieving sets of named properties.
    /// </summary>
    public sealed class PropertyBag
    {
        /// <summary>
        /// Every member forwards to this wrapped bag. The AttributeTag values are cast to
        /// AttributeTagID, which assumes the two enums share numeric values.
        /// </summary>
        private SysApi.SysPropertyBag _bag;

        /// <summary>
        /// Constructor
        /// </summary>
        public PropertyBag()
        {
            _bag = new SysApi.SysPropertyBag();
        }

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="bag"></param>
        public PropertyBag(SysApi.SysPropertyBag bag)
        {
            // The passed bag is stored as is, not copied, so this wrapper and any other holder of
            // it see and raise the same changes. A null here fails only on first use.
            _bag = bag;
        }

        /// <summary>
        /// Internal method to return SysPropertyBag instance
        /// </summary>
        /// <returns></returns>
        public SysApi.SysPropertyBag ToSysPropertyBag()
        {
            return _bag;
        }

        /// <summary>
        /// Gets or sets the value of a property from a property bag by looking up the associated 
        /// OBAV tag.
        /// </summary>
        /// <param name="tagID"></param>
        /// <returns></returns>
        public SysProperty this[AttributeTag tagID]
        {
            get
            {
                return GetProperty(tagID);
            }
            set
            {
                // The indexer setter always marks the tag as changed. Use SetProperty with
                // markAsChanged false to store a value without adding it to ChangedTags.
                SetProperty(tagID, value, true);
            }
        }

        /// <summary>
        /// Determines whether the property bag contains a value for the given tag ID.
        /// </summary>
        public bool ContainsProperty(AttributeTag tagID)
        {
            return _bag.HasProperty((SysApi.AttributeTagID)tagID);
        }

        /// <summary>
        /// Gets a property from a property bag and performs a type cast if possible.
        /// </summary>
        /// <param name="tagID">The tag ID of the property</param>
        /// <returns>The value of the property</returns>
        public SysProperty GetProperty(AttributeTag tagID)
        {
            try
            {
                // Only the underlying does-not-exist exception is translated, and the result
                // carries the tag. Other failures pass through unchanged.
                return _bag.InternalGetSysProperty((SysApi.AttributeTagID)tagID).ToInternalSysProperty();
            }
            catch (SysApi.SysApiPropertyDoesNotExistException)
            {
                throw new PropertyNotExistException(tagID);
            }
        }

        /// <summary>
        /// Gets a <see cref="bool"/> property from a property bag, or a default value if the 
        /// property bag does not contain a value for the given tag.
        /// </summary>
        public SysProperty GetPropertyOrDefault(AttributeTag tagID, bool defValue)
        {
            try
            {
                // If the tag is missing, the default is wrapped with its own type, so the result's
                // Type follows the overload chosen, not the stored property.
                return _bag.InternalGetSysProperty((SysApi.AttributeTagID)tagID).ToInternalSysProperty();
            }
            catch (SysApi.SysApiPropertyDoesNotExistException)
            {
                return new SysProperty(defValue);
            }
        }

        /// <summary>
        /// Gets an <see cref="int"/> property from a property bag, or a default value if the 
        /// property bag does not contain a value for the given tag.
        /// </summary>
        public SysProperty GetPropertyOrDefault(AttributeTag tagID, int defValue)
        {
            try
            {
                return _bag.InternalGetSysProperty((SysApi.AttributeTagID)tagID).ToInternalSysProperty();
            }
            catch (SysApi.SysApiPropertyDoesNotExistException)
            {
                return new SysProperty(defValue);
            }
        }
        
        /// <summary>
        /// Gets an unsigned <see cref="int"/> property from a property bag, or a default value if the 
        /// property bag does not contain a value for the given tag.
        /// </summary>
        public SysProperty GetPropertyOrDefault(AttributeTag tagID, uint defValue)
        {
            try
            {
                return _bag.InternalGetSysProperty((SysApi.AttributeTagID)tagID).ToInternalSysProperty();
            }
            catch (SysApi.SysApiPropertyDoesNotExistException)
            {
                return new SysProperty(defValue);
            }
        }

        /// <summary>
        /// Gets a <see cref="double"/> property from a property bag, or a default value if the 
        /// property bag does not contain a value for the given tag.
        /// </summary>
        public SysProperty GetPropertyOrDefault(AttributeTag tagID, double defValue)
        {
            try
            {
                return _bag.InternalGetSysProperty((SysApi.AttributeTagID)tagID).ToInternalSysProperty();
            }
            catch (SysApi.SysApiPropertyDoesNotExistException)
            {
                return new SysProperty(defValue);
            }
        }

        /// <summary>
        /// Gets a <see cref="string"/> property from a property bag, or a default value if the 
        /// property bag does not contain a value for the given tag.
        /// </summary>
        public SysProperty GetPropertyOrDefault(AttributeTag tagID, string defValue)
        {
            try
            {
                return _bag.InternalGetSysProperty((SysApi.AttributeTagID)tagID).ToInternalSysProperty();
            }
            catch (SysApi.SysApiPropertyDoesNotExistException)
            {
                return new SysProperty(defValue);
            }
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> property from a property bag, or a default value if the 
        /// property bag does not contain a value for the given tag.
        /// </summary>
        public SysProperty GetPropertyOrDefault(AttributeTag tagID, DateTime defValue)
        {
            try
            {
                return _bag.InternalGetSysProperty((SysApi.AttributeTagID)tagID).ToInternalSysProperty();
            }
            catch (SysApi.SysApiPropertyDoesNotExistException)
            {
                return new SysProperty(defValue);
            }
        }

        /// <summary>
        /// Sets the value of a property by looking up the associated OBAV tag.
        /// </summary>
        public void SetProperty(AttributeTag tagID, SysProperty newValue, bool markAsChanged = true)
        {
            // The check runs before the switch, so a zero tag is rejected even if the value's type
            // is also invalid.
            if (tagID == AttributeTag.None)
            {
                throw new ArgumentException("Cannot set a property with an attribute tag ID of zero.");
            }

            // A null newValue throws NullReferenceException here. Each branch unboxes Value as the
            // exact declared type, so a property whose runtime value differs, such as one from
            // MatchType, throws InvalidCastException.
            switch (newValue.Type)
            {
                case PropertyType.Bool:
                    _bag.SetProperty((SysApi.AttributeTagID)tagID, (bool)newValue.Value, markAsChanged);
                    break;

                case PropertyType.Double:
                    _bag.SetProperty((SysApi.AttributeTagID)tagID, (double)newValue.Value, markAsChanged);
                    break;

                case PropertyType.Guid:
                    _bag.SetProperty((SysApi.AttributeTagID)tagID, (Guid)newValue.Value, markAsChanged);
                    break;

                case PropertyType.Int:
                    _bag.SetProperty((SysApi.AttributeTagID)tagID, (int)newValue.Value, markAsChanged);
                    break;

                case PropertyType.Timestamp:
                    _bag.SetProperty((SysApi.AttributeTagID)tagID, (DateTime)newValue.Value, markAsChanged);
                    break;

                case PropertyType.UnicodeString:
                    _bag.SetProperty((SysApi.AttributeTagID)tagID, (string)newValue.Value, markAsChanged);
                    break;

                case PropertyType.UnsignedInt:
                    _bag.SetProperty((SysApi.AttributeTagID)tagID, (uint)newValue.Value, markAsChanged);
                    break;

                default:
                    // Reached for PropertyType.Unknown and for any value outside the enum.
                    throw new ArgumentException("Cannot set a property with an unknown property type.");
            }
        }

        /// <summary>
        /// Returns an enumerable collection of OBAV tags in a PropertyBag.
        /// </summary>
        public IEnumerable<AttributeTag> AttributeTagIDs
        {
            get
            {
                // The query is deferred, so each enumeration reads the bag's current tags rather
                // than a snapshot.
                return from tag in _bag.PropertyTags select (AttributeTag)tag;
            }
        }

        /// <summary>
        /// Obtains the list of all OBAV tags in this PropertyBag that have had
        /// their values changed since the last time ClearChangedTags was called.
        /// <seealso cref="ClearChangedTags"/>
        /// </summary>
        public IEnumerable<AttributeTag> ChangedTags
        {
            get
            {
                // Deferred like AttributeTagIDs, so calling ClearChangedTags during enumeration
                // affects results not yet read.
                return from tag in _bag.ChangedTags select (AttributeTag)tag;
            }
        }

        /// <summary>
        /// Clears the change set for all properties in this PropertyBag
        /// <seealso cref="ChangedTags"/>
        /// </summary>
        public void ClearChangedTags()
        {
            _bag.ClearChangedTags();
        }

        /// <summary>
        /// Copies properties from a source PropertyBag to this PropertyBag.
        /// </summary>
        /// <param name="bag">Source PropertyBag</param>
        public void CopyFrom(PropertyBag bag)
        {
            // Copying is defined on the source, so CopyFrom(x) is exactly x.CopyTo(this), with the
            // same changed-only rule.
            bag.CopyTo(this);
        }

        /// <summary>
        /// Copies properties from a source PropertyBag to this PropertyBag.
        /// </summary>
        /// <param name="bag">Source PropertyBag</param>
        /// <param name="force">True if properties should be copied, even if they are unchanged</param>
        /// <param name="tags">OBAV tags to be copied</param>
        public void CopyFrom(PropertyBag bag, bool force, params AttributeTag[] tags)
        {
            bag.CopyTo(this, force, tags);
        }

        /// <summary>
        /// Obtains whether the property value of a given OBAV tag has been changed since the last time ClearChangedTags was called.
        /// </summary>
        /// <param name="tag">The OBAV tag to check</param>
        /// <returns></returns>
        /// <seealso cref="ClearChangedTags"/>
        public bool IsPropertyChanged(AttributeTag tag)
        {
            return _bag.IsPropertyChanged((SysApi.AttributeTagID)tag);
        }

        /// <summary>
        /// Marks the change state of a specific OBAV tag in this PropertyBag.
        /// </summary>
        /// <param name="tag">OBAV tag</param>
        /// <param name="changed">True to mark, False to clear</param>
        public void SetPropertyChanged(AttributeTag tag, bool changed)
        {
            _bag.SetPropertyChanged((SysApi.AttributeTagID)tag, changed);
        }

        /// <summary>
        /// Deletes the property with the specified tag ID from the property bag.
        /// </summary>
        /// <param name="tagID">Tag ID of the property to delete</param>
        public void DeleteProperty(AttributeTag tagID)
        {
            _bag.DeleteProperty((SysApi.AttributeTagID)tagID);
        }

        /// <summary>
        /// Clears the PropertyBag of all values
        /// </summary>
        public void Clear()
        {
            _bag.DeleteAllProperties();
        }

        /// <summary>
        /// Copies properties from this PropertyBag to a destination PropertyBag.
        /// Only copies properties that were changed, or if the destination PropertyBag does not contain an existing value.
        /// </summary>
        /// <param name="bag">Destination PropertyBag</param>
        public void CopyTo(PropertyBag bag)
        {
            _bag.CopyTo(bag._bag);
        }

        /// <summary>
        /// Copies properties from this PropertyBag to a destination PropertyBag.
        /// </summary>
        /// <param name="bag">Destination PropertyBag</param>
        /// <param name="force">True if properties should be copied, even if they are unchanged</param>
        /// <param name="tags">OBAV tags to be copied</param>
        public void CopyTo(PropertyBag bag, bool force, params AttributeTag[] tags)
        {
            // Passing no tags sends an empty array. What that selects is decided by the wrapped
            // bag. A null tags array throws here.
            _bag.CopyTo(bag._bag, force, tags.Select(tag => (SysApi.AttributeTagID)tag).ToArray());
        }

        /// <summary>
        /// Copies the properties of a native System API bag (a norvolin.ImxSysPropertyBag COM object) into this
        /// PropertyBag.
        /// </summary>
        /// <param name="comObject">Source native bag</param>
        /// <param name="force">True if properties changed in this PropertyBag should be overwritten too</param>
        public void CopyFrom(object comObject, bool force = true)
        {
            CopyFrom((norvolin.ImxSysPropertyBag)comObject, force);
        }

        internal void CopyFrom(norvolin.ImxSysPropertyBag bag, bool force)
        {
            norvolin.ImxSysEnumPropertyTag attributes = null;
            norvolin.ImxSysEnumPropertyTag changedProperties = null;
            var bag2 = bag as norvolin.ImxSysPropertyBag2;
            var bag3 = bag as norvolin.ImxSysPropertyBag3;

            // The batch lock is held across every read below and released in the finally block.
            if (bag3 != null)
                bag3.AcquireBatchLock();

            try
            {
                var changedThere = new HashSet<AttributeTag>();
                if (bag2 != null)
                {
                    changedProperties = bag2.EnumChangedTags();
                    uint tagtemp = 0;
                    while (changedProperties != null && changedProperties.Next(1, ref tagtemp) == 1)
                        changedThere.Add((AttributeTag)tagtemp);
                }

                // Tags changed here are kept unless force is set; a copied property is marked changed only if it
                // was changed in the native bag.
                attributes = bag.EnumProperties();
                uint tempTag = 0;
                while (attributes != null && attributes.Next(1, ref tempTag) == 1)
                {
                    var tag = (AttributeTag)tempTag;
                    if (force || !IsPropertyChanged(tag))
                    {
                        try
                        {
                            CopyPropertyFromBag(bag, tag, changedThere.Contains(tag));
                        }
                        catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException)
                        {
                            // A value this version can't read (a new property) is skipped.
                        }
                    }
                }

                // A tag the native bag reports as not existing was deleted there; any other failure of
                // GetPropertyType (local-only properties such as asynchronous timestamps) keeps it.
                var propsToRemove = new List<AttributeTag>();
                foreach (AttributeTag tag in AttributeTagIDs)
                {
                    try
                    {
                        if (force || !IsPropertyChanged(tag))
                            bag.GetPropertyType((uint)tag);
                    }
                    catch (COMException ex)
                    {
                        if (ex.ErrorCode == SysApiException.E_SYSAPI_PROP_NOT_EXIST)
                            propsToRemove.Add(tag);
                    }
                }
                foreach (AttributeTag tag in propsToRemove)
                    DeleteProperty(tag);
            }
            catch (COMException e)
            {
                throw SysApiException.FromHResult(e.ErrorCode);
            }
            finally
            {
                SysFramework.ReleaseComObject(ref attributes);
                SysFramework.ReleaseComObject(ref changedProperties);
                if (bag3 != null)
                    bag3.ReleaseBatchLock();
            }
        }

        /// <summary>
        /// Copies the properties of this PropertyBag into a native System API bag (a norvolin.ImxSysPropertyBag
        /// COM object).
        /// </summary>
        /// <param name="comObject">Destination native bag</param>
        /// <param name="force">True if properties changed in the native bag should be overwritten too</param>
        public void CopyTo(object comObject, bool force = true)
        {
            var nisysBag = (norvolin.ImxSysPropertyBag)comObject;
            var bag2 = comObject as norvolin.ImxSysPropertyBag2;
            var bag3 = comObject as norvolin.ImxSysPropertyBag3;
            norvolin.ImxSysEnumPropertyTag changedPropertiesEnum = null;

            if (bag3 != null)
                bag3.AcquireBatchLock();

            try
            {
                var changedThere = new HashSet<AttributeTag>();
                if (bag2 != null)
                {
                    changedPropertiesEnum = bag2.EnumChangedTags();
                    uint tagtemp = 0;
                    while (changedPropertiesEnum != null && changedPropertiesEnum.Next(1, ref tagtemp) == 1)
                        changedThere.Add((AttributeTag)tagtemp);
                }

                // Unchanged properties go first; the native changed list is then cleared, so the changed ones
                // written after it are the ones the native bag reports as changed.
                foreach (AttributeTag tag in AttributeTagIDs)
                {
                    if ((force || !changedThere.Contains(tag)) && !IsPropertyChanged(tag))
                        CopyPropertyToBag(nisysBag, tag, GetProperty(tag));
                }

                if (bag2 != null)
                    bag2.ClearChangedTags();

                foreach (AttributeTag tag in ChangedTags)
                {
                    if ((force || !changedThere.Contains(tag)) && ContainsProperty(tag))
                        CopyPropertyToBag(nisysBag, tag, GetProperty(tag));
                }

                // Without force, tags already changed natively lost their mark in the clear above; writing their
                // own values back marks them again.
                if (!force && bag2 != null)
                {
                    foreach (AttributeTag tag in changedThere)
                        MarkPropertyChanged(bag2, tag);
                }
            }
            catch (COMException e)
            {
                throw SysApiException.FromHResult(e.ErrorCode);
            }
            finally
            {
                SysFramework.ReleaseComObject(ref changedPropertiesEnum);
                if (bag3 != null)
                    bag3.ReleaseBatchLock();
            }
        }

        private void CopyPropertyFromBag(norvolin.ImxSysPropertyBag bag, AttributeTag tagID, bool markAsChanged)
        {
            PropertyType convertedType = PropertyType.Unknown;
            try
            {
                uint tag = (uint)tagID;
                var realType = bag.GetPropertyType(tag);
                convertedType = (PropertyType)realType;
                object value;

                switch (realType)
                {
                    case norvolin.mxSysAttributeType.mxSysAttrType_Bool:
                        value = bag.GetBooleanProperty(tag) != 0;
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Int:
                        value = bag.GetIntegerProperty(tag);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_UnsignedInt:
                        value = bag.GetUnsignedIntegerProperty(tag);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Double:
                        value = bag.GetDoubleProperty(tag);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Guid:
                        value = bag.GetGuidProperty(tag);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_UnicodeString:
                        value = bag.GetStringProperty(tag);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Timestamp:
                        var bag2 = bag as norvolin.ImxSysPropertyBag2;
                        if (bag2 != null)
                        {
                            // SysProperty turns the UTC words into a DateTime.
                            value = bag2.GetTimestampPropertyUTC(tag);
                        }
                        else
                        {
                            // Without the UTC interface only whole seconds, of unspecified kind, are known.
                            var timestamp = bag.GetTimestampProperty(tag);
                            value = new DateTime(timestamp.year, timestamp.month, timestamp.day, timestamp.hour, timestamp.minute, timestamp.second);
                        }
                        break;
                    default:
                        throw new InvalidOperationException();
                }

                SetProperty(tagID, new SysProperty(value, convertedType), markAsChanged);
            }
            catch (COMException e)
            {
                if (e.ErrorCode == SysApiException.E_SYSAPI_PROP_NOT_EXIST)
                    throw new PropertyNotExistException(tagID);
                if (e.ErrorCode == SysApiException.E_SYSAPI_PROP_MISMATCH)
                    throw new PropertyMismatchException((PropertyType)bag.GetPropertyType((uint)tagID), convertedType);
                throw SysApiException.FromHResult(e.ErrorCode);
            }
        }

        private void CopyPropertyToBag(norvolin.ImxSysPropertyBag bag, AttributeTag tagID, SysProperty property)
        {
            var tag = (uint)tagID;
            var type = (norvolin.mxSysAttributeType)property.Type;

            try
            {
                switch (type)
                {
                    case norvolin.mxSysAttributeType.mxSysAttrType_Bool:
                        bag.SetBooleanProperty(tag, (bool)property ? 1 : 0);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Int:
                        bag.SetIntegerProperty(tag, (int)property);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_UnsignedInt:
                        bag.SetUnsignedIntegerProperty(tag, (uint)property);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Double:
                        bag.SetDoubleProperty(tag, (double)property);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Guid:
                        bag.SetGuidProperty(tag, (Guid)property);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_UnicodeString:
                        bag.SetStringProperty(tag, (string)property);
                        break;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Timestamp:
                        // Timestamps can only be written through the UTC interface; older bags reject them.
                        var bag2 = bag as norvolin.ImxSysPropertyBag2;
                        if (bag2 == null)
                            throw new ArgumentException();
                        var timestamp = property.ToSysAttrTimestampUTC();
                        bag2.SetTimestampPropertyUTC(tag, ref timestamp);
                        break;
                    default:
                        throw new ArgumentException();
                }
            }
            catch (COMException e)
            {
                if (e.ErrorCode == SysApiException.E_SYSAPI_PROP_MISMATCH)
                    throw new PropertyMismatchException((PropertyType)bag.GetPropertyType(tag), (PropertyType)type);
                throw SysApiException.FromHResult(e.ErrorCode);
            }
        }

        /// <summary>
        /// Writes a native property's own value back, which marks it changed there.
        /// </summary>
        private static void MarkPropertyChanged(norvolin.ImxSysPropertyBag2 bag, AttributeTag tagID)
        {
            try
            {
                uint tag = (uint)tagID;
                switch (bag.GetPropertyType(tag))
                {
                    case norvolin.mxSysAttributeType.mxSysAttrType_Bool:
                        bag.SetBooleanProperty(tag, bag.GetBooleanProperty(tag));
                        return;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Double:
                        bag.SetDoubleProperty(tag, bag.GetDoubleProperty(tag));
                        return;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Guid:
                        bag.SetGuidProperty(tag, bag.GetGuidProperty(tag));
                        return;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Int:
                        bag.SetIntegerProperty(tag, bag.GetIntegerProperty(tag));
                        return;
                    case norvolin.mxSysAttributeType.mxSysAttrType_Timestamp:
                        var timestamp = bag.GetTimestampPropertyUTC(tag);
                        bag.SetTimestampPropertyUTC(tag, ref timestamp);
                        return;
                    case norvolin.mxSysAttributeType.mxSysAttrType_UnicodeString:
                        bag.SetStringProperty(tag, bag.GetStringProperty(tag));
                        return;
                    case norvolin.mxSysAttributeType.mxSysAttrType_UnsignedInt:
                        bag.SetUnsignedIntegerProperty(tag, bag.GetUnsignedIntegerProperty(tag));
                        return;
                    default:
                        throw new ArgumentException();
                }
            }
            catch (COMException e)
            {
                throw SysApiException.FromHResult(e.ErrorCode);
            }
        }

        #region Events

        /// <summary>
        /// Event raised when any property is changed
        /// </summary>
        public event EventHandler<PropertyEventArgs> PropertyChanged
        {
            // Handlers attach to the wrapped bag, so they also fire for changes made through any
            // other holder of the same SysPropertyBag.
            add { _bag.InternalPropertyChanged += value; }
            remove { _bag.InternalPropertyChanged -= value; }
        }

        /// <summary>
        /// Event raised when any property added
        /// </summary>
        public event EventHandler<PropertyEventArgs> PropertyAdded
        {
            add { _bag.InternalPropertyAdded += value; }
            remove { _bag.InternalPropertyAdded -= value; }
        }

        /// <summary>
        /// Event raised when any property removed
        /// </summary>
        public event EventHandler<PropertyEventArgs> PropertyRemoved
        {
            add { _bag.InternalPropertyDeleted += value; }
            remove { _bag.InternalPropertyDeleted -= value; }
        }

        /// <summary>
        /// Event raised when all the properties are removed
        /// </summary>
        /// <remarks>
        /// Based on the LabVIEW event data node, all property changed notifications 
        /// are suppressed when this event is raised.
        /// </remarks>
        public event EventHandler AllPropertiesRemoved
        {
            // This is a plain EventHandler with no per-property data. Removing all properties
            // raises only this event, not one PropertyRemoved per tag.
            add { _bag.AllPropertiesDeleted += value; }
            remove { _bag.AllPropertiesDeleted -= value; }
        }

        #endregion
    }
}
