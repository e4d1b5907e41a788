using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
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
