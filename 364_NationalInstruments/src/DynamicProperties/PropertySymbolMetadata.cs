using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Class containing the metadata to be placed in each <see cref="PropertySymbolMetadataDictionary"/>,
    /// with a mapping from an owning <see cref="Type"/> to the <see cref="PropertySymbolMetadata"/> describing
    /// the behavior of a particular <see cref="PropertySymbol"/>.
    /// </summary>
    public class PropertySymbolMetadata : IServiceAggregator, IQueryService
    {
        /// <summary>
        /// Private bit set behind the public attributes. Bit 1 &lt;&lt; 2 is never assigned here.
        /// Only the attribute-backed bits are copied to and from PropertySymbolAttributes;
        /// HasDefaultValue, Sealed and PermanentlySealed never reach the public Attributes value.
        /// </summary>
        [Flags]
        private enum MetadataFlags
        {
            None                              = 0,
            HasDefaultValue                   = 1,
            SupportsAttachment                = 1 << 1,
            Localizable                       = 1 << 3,
            ForMergeOnly                      = 1 << 4,
            DoNotPersist                      = 1 << 5,
            ValueAsXmlText                    = 1 << 6,
            CustomSubTree                     = 1 << 7,
            DoNotCopy                         = 1 << 8,
            Sealed                            = 1 << 9,
            PermanentlySealed                 = 1 << 10,
            NotUndoable                       = 1 << 11,
        }

        private PropertyChangedCallback _notifyChange;
        private ValidateValueCallback _validateValue;
        private CoerceValueCallback _coerceValue;
        private GetDefaultValueCallback _getDefaultValue;
        private IServiceAggregator _aggregator;
        /// <summary>
        /// Volatile so a reader on another thread sees the latest flag word. Each update is a
        /// read-modify-write with no lock, so two threads setting different bits at once can lose
        /// one of them.
        /// </summary>
        private volatile MetadataFlags _flags;
        private object _defaultValue;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        public PropertySymbolMetadata()
            : this(PropertySymbolAttributes.None, null, null, null, null, null, MetadataFlags.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="defaultValue">The default value for the property associated with this object.</param>
        public PropertySymbolMetadata(object defaultValue)
            : this(PropertySymbolAttributes.None, null, null, null, null, defaultValue, MetadataFlags.HasDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="defaultValueCallback">The callback to be used to retrieve the default
        /// when requested from the <see cref="PropertySymbol"/>. This relation does not
        /// guarantee that the default will be retrieved through the callback. The callback
        /// will only be used when not overriden by values in the <see cref="PropertySymbol"/>'s
        /// <see cref="PropertySymbolMetadataDictionary"/>.</param>
        public PropertySymbolMetadata(GetDefaultValueCallback defaultValueCallback)
            : this(PropertySymbolAttributes.None, null, null, null, defaultValueCallback, null, MetadataFlags.HasDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="attributes">A bitwise combination of the enumeration values that specify
        /// the attributes of the corresponding <see cref="PropertySymbol"/>.</param>
        public PropertySymbolMetadata(PropertySymbolAttributes attributes)
            : this(attributes, null, null, null, null, null, MetadataFlags.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="changedCallback">
        /// A <see cref="PropertyChangedCallback"/> that is called when the property symbol changes.
        /// </param>
        public PropertySymbolMetadata(PropertyChangedCallback changedCallback)
            : this(PropertySymbolAttributes.None, changedCallback, null, null, null, null, MetadataFlags.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="validateValueCallback">
        /// A <see cref="ValidateValueCallback"/> that can check whether a specified value is valid for the
        /// <see cref="PropertySymbol"/>.
        /// </param>
        public PropertySymbolMetadata(ValidateValueCallback validateValueCallback)
            : this(PropertySymbolAttributes.None, null, validateValueCallback, null, null, null, MetadataFlags.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="coerceValueCallback">
        /// A <see cref="CoerceValueCallback"/> that can check whether a specified value is valid for the
        /// <see cref="PropertySymbol"/>.
        /// </param>
        public PropertySymbolMetadata(CoerceValueCallback coerceValueCallback)
            : this(PropertySymbolAttributes.None, null, null, coerceValueCallback, null,  null, MetadataFlags.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="attributes">A bitwise combination of the enumeration values that specify
        /// the attributes of the corresponding <see cref="PropertySymbol"/>.</param>
        /// <param name="defaultValue">The default value of the property.</param>
        public PropertySymbolMetadata(PropertySymbolAttributes attributes, object defaultValue)
            : this(attributes, null, null, null, null, defaultValue, MetadataFlags.HasDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="attributes">A bitwise combination of the enumeration values that specify
        /// the attributes of the corresponding <see cref="PropertySymbol"/>.</param>
        /// <param name="defaultValueCallback">The callback to be used to retrieve the default
        /// when requested from the <see cref="PropertySymbol"/>. This relation does not
        /// guarantee that the default will be retrieved through the callback. The callback
        /// will only be used when not overriden by values in the <see cref="PropertySymbol"/>'s
        /// <see cref="PropertySymbolMetadataDictionary"/>.</param>
        public PropertySymbolMetadata(PropertySymbolAttributes attributes, GetDefaultValueCallback defaultValueCallback)
            : this(attributes, null, null, null, defaultValueCallback, null, MetadataFlags.HasDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="attributes">A bitwise combination of the enumeration values that specify
        /// the attributes of the corresponding <see cref="PropertySymbol"/>.</param>
        /// <param name="changedCallback">
        /// A <see cref="PropertyChangedCallback"/> that is called when the property symbol changes.
        /// </param>
        /// <param name="defaultValue">The default value of the property.</param>
        public PropertySymbolMetadata(PropertySymbolAttributes attributes, PropertyChangedCallback changedCallback, object defaultValue)
            : this(attributes, changedCallback, null, null, null, defaultValue, MetadataFlags.HasDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="attributes">A bitwise combination of the enumeration values that specify
        /// the attributes of the corresponding <see cref="PropertySymbol"/>.</param>
        /// <param name="changedCallback">
        /// A <see cref="PropertyChangedCallback"/> that is called when the property symbol changes.
        /// </param>
        /// <param name="defaultValueCallback">The callback to be used to retrieve the default
        /// when requested from the <see cref="PropertySymbol"/>. This relation does not
        /// guarantee that the default will be retrieved through the callback. The callback
        /// will only be used when not overriden by values in the <see cref="PropertySymbol"/>'s
        /// <see cref="PropertySymbolMetadataDictionary"/>.</param>
        public PropertySymbolMetadata(PropertySymbolAttributes attributes, PropertyChangedCallback changedCallback, GetDefaultValueCallback defaultValueCallback)
            : this(attributes, changedCallback, null, null, defaultValueCallback, null, MetadataFlags.HasDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="attributes">A bitwise combination of the enumeration values that specify
        /// the attributes of the corresponding <see cref="PropertySymbol"/>.</param>
        /// <param name="changedCallback">
        /// A <see cref="PropertyChangedCallback"/> that is called when the property symbol changes.
        /// </param>
        /// <param name="validateValueCallback">
        /// A <see cref="ValidateValueCallback"/> that can check whether a specified value is valid for the
        /// <see cref="PropertySymbol"/>.
        /// </param>
        /// <param name="coerceValueCallback">
        /// A <see cref="CoerceValueCallback"/> that can check whether a specified value is valid for the
        /// <see cref="PropertySymbol"/>.
        /// </param>
        /// <param name="defaultValue">The default value of the property.</param>
        public PropertySymbolMetadata(PropertySymbolAttributes attributes, PropertyChangedCallback changedCallback, ValidateValueCallback validateValueCallback, CoerceValueCallback coerceValueCallback, object defaultValue)
            : this(attributes, changedCallback, validateValueCallback, coerceValueCallback, null, defaultValue, MetadataFlags.HasDefaultValue)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertySymbolMetadata"/>.
        /// </summary>
        /// <param name="attributes">A bitwise combination of the enumeration values that specify
        /// the attributes of the corresponding <see cref="PropertySymbol"/>.</param>
        /// <param name="changedCallback">
        /// A <see cref="PropertyChangedCallback"/> that is called when the property symbol changes.
        /// </param>
        /// <param name="validateValueCallback">
        /// A <see cref="ValidateValueCallback"/> that can check whether a specified value is valid for the
        /// <see cref="PropertySymbol"/>.
        /// </param>
        /// <param name="coerceValueCallback">
        /// A <see cref="CoerceValueCallback"/> that can check whether a specified value is valid for the
        /// <see cref="PropertySymbol"/>.
        /// </param>
        /// <param name="defaultValueCallback">The callback to be used to retrieve the default
        /// when requested from the <see cref="PropertySymbol"/>. This relation does not
        /// guarantee that the default will be retrieved through the callback. The callback
        /// will only be used when not overriden by values in the <see cref="PropertySymbol"/>'s
        /// <see cref="PropertySymbolMetadataDictionary"/>.</param>
        public PropertySymbolMetadata(PropertySymbolAttributes attributes, PropertyChangedCallback changedCallback, ValidateValueCallback validateValueCallback, CoerceValueCallback coerceValueCallback, GetDefaultValueCallback defaultValueCallback)
            : this(attributes, changedCallback, validateValueCallback, coerceValueCallback, defaultValueCallback, null, MetadataFlags.HasDefaultValue)
        {
        }

        private PropertySymbolMetadata(PropertySymbolAttributes attributes, PropertyChangedCallback changedCallback, ValidateValueCallback validateValueCallback, CoerceValueCallback coerceValueCallback, GetDefaultValueCallback defaultValueCallback, object defaultValue, MetadataFlags flags)
        {
            // Every public constructor ends here, so callbacks, default and flags are set in one
            // place before VerifyMetadata runs.
            _notifyChange = changedCallback;
            _validateValue = validateValueCallback;
            _coerceValue = coerceValueCallback;
            _defaultValue = defaultValue;
            _getDefaultValue = defaultValueCallback;

            // HasDefaultValue comes from the chosen constructor and is set even when the given
            // default is null. A null default stated on purpose therefore still blocks Merge from
            // taking the base default.
            SetFlag(flags);
            // Attribute bits are OR-ed over the internal flags. Nothing is cleared here, so
            // HasDefaultValue set on the line above survives.
            SetFlagsFromAttributes(attributes);

            // Rejects attribute sets that ask for both ValueAsXmlText and CustomSubTree, for
            // example ValueAsXmlText | CustomSubTree gives a count of 2 and throws
            // InvalidOperationException.
            VerifyMetadata();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the default value for <see cref="PropertySymbol"/>.  If this metadata
        /// does not specify a default value, then null is returned.
        /// </summary>
        /// <remarks>
        /// This default value, if any, is used as a fallback when a more specific default
        /// value cannot be obtained via <see cref="GetDefaultValueCallback"/> or via the
        /// merging of metadata.
        /// </remarks>
        public object DefaultValue
        {
            get { return _defaultValue; }
        }

        /// <summary>
        /// Gets the attributes of the <see cref="PropertySymbol"/> this metadata object
        /// provides information for, encoded as <see cref="PropertySymbolAttributes"/>.
        /// </summary>
        public PropertySymbolAttributes Attributes
        {
            // Built again from the flag word on every read, so callers get a new value that
            // reflects any later UpdateFlagsFromAttributes or Merge.
            get { return FromMetadataFlags(); }
        }

        /// <summary>
        /// Gets the callback to be fired when a <see cref="PropertySymbol"/>'s value
        /// is changed. If this metadata does not specify a callback to be fired when the
        /// property changes, then null is returned.
        /// </summary>
        public PropertyChangedCallback PropertyChanged
        {
            get { return _notifyChange; }
        }

        /// <summary>
        /// Gets the callback that validates values assigned to the property.
        /// </summary>
        public ValidateValueCallback ValidateValue
        {
            get { return _validateValue; }
        }

        /// <summary>
        /// Gets the callback that transforms a value before it is assigned, or returns
        /// the unmodified value if no coersion is required.
        /// </summary>
        public CoerceValueCallback CoerceValue
        {
            get { return _coerceValue; }
        }

        /// <summary>
        /// Gets the callback to be executed to gather the default for its
        /// associated <see cref="PropertySymbol"/>.
        /// </summary>
        /// <remarks>
        /// This will only be used as the default value for a <see cref="PropertySymbol"/>
        /// when there are no overriding settings in the <see cref="PropertySymbol"/>'s
        /// <see cref="PropertySymbolMetadataDictionary"/>.
        /// </remarks>
        public GetDefaultValueCallback GetDefaultValue
        {
            get { return _getDefaultValue; }
        }

        /// <summary>
        /// True if the <see cref="PropertySymbol"/> this metadata describes will
        /// permit attachment. False if it will not.
        /// </summary>
        public bool SupportsAttachment
        {
            get { return FlagIsSet(MetadataFlags.SupportsAttachment); }
        }

        /// <summary>
        /// True if the <see cref="PropertySymbol"/> this metadata describes has been
        /// marked as localizable. False otherwise.
        /// </summary>
        public bool Localizable
        {
            get { return FlagIsSet(MetadataFlags.Localizable); }
        }

        /// <summary>
        /// True if this <see cref="PropertySymbol"/> is marked as merge only. 
        /// </summary>
        public bool ForMergeOnly
        {
            get { return FlagIsSet(MetadataFlags.ForMergeOnly); }
        }

        /// <summary>
        /// True if this <see cref="PropertySymbol"/> is marked as serializable to
        /// an Xml Element's text.  
        /// </summary>
        public bool ValueAsXmlText
        {
            get { return FlagIsSet(MetadataFlags.ValueAsXmlText); }
        }

        /// <summary>
        /// True if this <see cref="PropertySymbol"/> is marked as having a custom subtree. 
        /// </summary>
        public bool CustomSubTree
        {
            get { return FlagIsSet(MetadataFlags.CustomSubTree); }
        }

        /// <summary>
        /// True if this <see cref="PropertySymbol"/> is marked for inclusion when persisted.
        /// </summary>
        public bool IsPersisted
        {
            // Stored as a negative flag, so metadata with no attributes is persisted by default.
            get { return !FlagIsSet(MetadataFlags.DoNotPersist); }
        }

        /// <summary>
        /// True if the property is "visible" to code that copies it from one object
        /// to another
        /// </summary>
        public bool IsCopyable
        {
            // Stored as a negative flag, so metadata with no attributes is copyable by default.
            get { return !FlagIsSet(MetadataFlags.DoNotCopy); }
        }

        /// <summary>
        /// Gets a value indicating whether a <see cref="PropertySymbol"/>'s metadata
        /// has been weakly sealed.
        /// </summary>
        /// <remarks>
        /// Once sealed, a <see cref="PropertySymbol"/>'s metadata may not be changed.
        /// Metadata can only be sealed once. Once sealed, attempts to merge or modify
        /// it will result in an <see cref="InvalidOperationException"/> being thrown.
        /// 
        /// Explicit calls to <see cref="IsSealed"/> on suspected sealed metadata should
        /// not be necessary. Calls to <see cref="PropertySymbol.AddOwner"/> or
        /// <see cref="PropertySymbol.OverrideMetadata"/> should be treated as unreliable
        /// if the desired context of the metadata is specified.
        /// </remarks>
        public bool IsSealed
        {
            get { return FlagIsSet(MetadataFlags.Sealed); }
        }

        ///<summary>
        /// Returns true if the metadata associated with a view model property is weakly sealed
        ///</summary>
        internal bool IsWeaklySealed
        {
            // True only while Sealed is set and PermanentlySealed is not. Permanently sealed
            // metadata sets both bits, so it reports IsSealed but not IsWeaklySealed.
            get { return (_flags & (MetadataFlags.Sealed | MetadataFlags.PermanentlySealed)) == MetadataFlags.Sealed; }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Adds are applied before removes, so an attribute that appears in both toAdd and toRemove
        /// ends up cleared.
        /// </summary>
        internal void UpdateFlagsFromAttributes(PropertySymbolAttributes toAdd, PropertySymbolAttributes toRemove)
        {
            // No verification runs after this update, so this path can leave ValueAsXmlText and
            // CustomSubTree set together.
            SetFlagsFromAttributes(toAdd);
            ClearFlagsFromAttributes(toRemove);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Merges the <see cref="PropertySymbolMetadata"/> with a base metadata.
        /// </summary>
        /// <remarks>
        /// This is used by <see cref="PropertySymbol.OverrideMetadata"/> and
        /// <see cref="PropertySymbol.AddOwner"/> to create metadata necessary for
        /// the <see cref="PropertySymbolMetadataDictionary"/>. It can also be used when
        /// implementing a fully custom <see cref="PropertySymbolMetadata"/>.
        /// </remarks>
        /// <param name="baseMetadata">The base <see cref="PropertySymbolMetadata"/>.</param>
        /// <param name="symbol">The <see cref="PropertySymbol"/> being applied to a type.</param>
        protected internal virtual void Merge(PropertySymbolMetadata baseMetadata, PropertySymbol symbol)
        {
            // Checks the base being merged from, not this instance. A derived override cannot be
            // merged over sealed base metadata.
            if (baseMetadata.IsSealed)
            {
                throw new InvalidOperationException("Cannot override sealed metadata");
            }

            //copy the changed callbacks
            if (baseMetadata._notifyChange != null)
            {
                // The base handler goes first in the delegate chain, so base change logic runs
                // before the override's own handler.
                _notifyChange = baseMetadata._notifyChange + _notifyChange;
            }
            //copy any other parts as well
            if (_coerceValue == null)
            {
                // Coerce and validate are not combined. An override's own callback fully replaces
                // the base callback, and the base one is taken only when none was given.
                _coerceValue = baseMetadata._coerceValue;
            }
            if (_validateValue == null)
            {
                _validateValue = baseMetadata._validateValue;
            }

            // The value and the callback are inherited together, so an override that supplied
            // either one keeps neither from the base.
            if (!FlagIsSet(MetadataFlags.HasDefaultValue))
            {
                _defaultValue = baseMetadata._defaultValue;
                _getDefaultValue = baseMetadata._getDefaultValue;
            }

            //And copy the flags.
            CheckSetFlag(MetadataFlags.SupportsAttachment, baseMetadata.FlagIsSet(MetadataFlags.SupportsAttachment));
            // Flags are only OR-ed in from the base. An override cannot clear a flag the base
            // sets, such as DoNotPersist or DoNotCopy.
            CheckSetFlag(MetadataFlags.Localizable, baseMetadata.FlagIsSet(MetadataFlags.Localizable));
            CheckSetFlag(MetadataFlags.ForMergeOnly, baseMetadata.FlagIsSet(MetadataFlags.ForMergeOnly));
            CheckSetFlag(MetadataFlags.DoNotPersist, baseMetadata.FlagIsSet(MetadataFlags.DoNotPersist));
            CheckSetFlag(MetadataFlags.ValueAsXmlText, baseMetadata.FlagIsSet(MetadataFlags.ValueAsXmlText));
            CheckSetFlag(MetadataFlags.CustomSubTree, baseMetadata.FlagIsSet(MetadataFlags.CustomSubTree));
            CheckSetFlag(MetadataFlags.DoNotCopy, baseMetadata.FlagIsSet(MetadataFlags.DoNotCopy));

            // Verified again because inherited flags can combine with this instance's own flags
            // into ValueAsXmlText plus CustomSubTree, which throws.
            VerifyMetadata();

            // Services from both sides stay visible: this instance's aggregator is placed first in
            // the chain, followed by the base one.
            if ((_aggregator != null) && (baseMetadata._aggregator != null))
            {
                _aggregator = new ChainedServiceAggregator(_aggregator, baseMetadata._aggregator);
            }
            else if (_aggregator == null && baseMetadata._aggregator != null)
            {
                // The base aggregator is shared by reference, not copied. A later AttachService on
                // this metadata then changes the base's services too.
                _aggregator = baseMetadata._aggregator;
            }

            // Verify that the new default value is assignable to the property type of the module property.
            if (_defaultValue != null && symbol.ValueType != null)
            {
                // Runs after inheritance, so an inherited default is checked against this symbol's
                // ValueType as well. A null default, or a symbol with no ValueType, skips the
                // check.
                Verifier.Verify(_defaultValue.GetType(), symbol.ValueType.IsInstanceOfType(_defaultValue), ExceptionGenerator.InvalidOperation, "Cannot override default value with type not assignable to property symbol's value type.");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Marks the metadata as sealed, signifying it is in a final, usable form
        /// and may not be changed.
        /// </summary>
        internal void WeaklySeal()
        {
            // note that this flag can be toggled at runtime
            SetFlag(MetadataFlags.Sealed);
        }

        /// <summary>
        /// Marks the metadata as permanently sealed, signifying it is in a final, usable form
        /// and may not be unsealed.
        /// </summary>
        internal void PermanentlySeal()
        {
            // note that this flag cannot be toggled at runtime
            SetFlag(MetadataFlags.Sealed | MetadataFlags.PermanentlySealed);
        }

        /// <summary>
        /// Mark the metadata as not locked, signifying it may be modified.
        /// </summary>
        internal void Unseal()
        {
            // PermanentlySealed is never cleared in the code shown, so once set, every Unseal call
            // throws.
            if (FlagIsSet(MetadataFlags.PermanentlySealed))
            {
                throw new InvalidOperationException("Cannot unseal metadata that has been permanently sealed");
            }
            // note that this flag can be toggled at runtime
            ClearFlag(MetadataFlags.Sealed);
        }

        /// <summary>
        /// Verifies the metadata contained in this instance.
        /// </summary>
        private void VerifyMetadata()
        {
            // Counts the storage-type flags that are set. At most one may be set.
            int atts = 0;

            if (ValueAsXmlText)
            {
                atts++;
            }

            if (CustomSubTree)
            {
                atts++;
            }

            Verifier.Verify(atts, (atts < 2), ExceptionGenerator.InvalidOperation, "You can only set a single storage type on the property symbol attributes");
        }

        private void SetFlag(MetadataFlags flag)
        {
            _flags |= flag;
        }

        private void CheckSetFlag(MetadataFlags flag, bool set)
        {
            if (set)
            {
                SetFlag(flag);
            }
        }

        private void CheckClearFlag(MetadataFlags flag, bool clear)
        {
            if (clear)
            {
                ClearFlag(flag);
            }
        }

        /// <summary>
        /// Returns the existing value unchanged when set is false, so callers can fold each flag
        /// into the result without branching.
        /// </summary>
        private PropertySymbolAttributes CheckSetAttribute(PropertySymbolAttributes existing,PropertySymbolAttributes attribute, bool set)
        {
            if (!set)
            {
                return existing;
            }
            return existing | attribute;
        }

        /// <summary>
        /// A None argument checks for an empty flag word. Without this case, (_flags &amp; 0) == 0
        /// would be true for every flag word.
        /// </summary>
        private bool FlagIsSet(MetadataFlags flag)
        {
            if (flag == MetadataFlags.None)
            {
                return _flags == MetadataFlags.None;
            }
            return (_flags & flag) == flag;
        }

        /// <summary>
        /// Same rule as FlagIsSet: None matches only an empty attribute set.
        /// </summary>
        private bool AttributeIsSet(PropertySymbolAttributes toTest, PropertySymbolAttributes attribute)
        {
            if (attribute == PropertySymbolAttributes.None)
            {
                return toTest == PropertySymbolAttributes.None;
            }
            return (toTest & attribute) == attribute;
        }

        private void ClearFlag(MetadataFlags flag)
        {
            // note that this flag can be toggled at runtime
            _flags = (MetadataFlags)((int)_flags & ~(int)flag);
        }

        private void SetFlagsFromAttributes(PropertySymbolAttributes attributes)
        {
            UpdateFlagsFromAttributes(attributes, CheckSetFlag);
        }

        private void ClearFlagsFromAttributes(PropertySymbolAttributes attributes)
        {
            UpdateFlagsFromAttributes(attributes, CheckClearFlag);
        }

        /// <summary>
        /// One list of attribute-to-flag pairs drives both setting and clearing. A new attribute
        /// has to be added here and in FromMetadataFlags so it round-trips.
        /// </summary>
        private void UpdateFlagsFromAttributes(PropertySymbolAttributes attributes, Action<MetadataFlags, bool> updateAction)
        {
            updateAction(MetadataFlags.SupportsAttachment, AttributeIsSet(attributes, PropertySymbolAttributes.SupportsAttachment));
            updateAction(MetadataFlags.Localizable, AttributeIsSet(attributes, PropertySymbolAttributes.Localizable));
            updateAction(MetadataFlags.ForMergeOnly, AttributeIsSet(attributes, PropertySymbolAttributes.ForMergeOnly));
            updateAction(MetadataFlags.DoNotPersist, AttributeIsSet(attributes, PropertySymbolAttributes.DoNotPersist));
            updateAction(MetadataFlags.ValueAsXmlText, AttributeIsSet(attributes, PropertySymbolAttributes.ValueAsXmlText));
            updateAction(MetadataFlags.CustomSubTree, AttributeIsSet(attributes, PropertySymbolAttributes.CustomSubTree));
            updateAction(MetadataFlags.DoNotCopy, AttributeIsSet(attributes, PropertySymbolAttributes.DoNotCopy));
            updateAction(MetadataFlags.NotUndoable, AttributeIsSet(attributes, PropertySymbolAttributes.NotUndoable));
        }

        private PropertySymbolAttributes FromMetadataFlags()
        {
            PropertySymbolAttributes atts = PropertySymbolAttributes.None;
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.SupportsAttachment, FlagIsSet(MetadataFlags.SupportsAttachment));
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.Localizable, FlagIsSet(MetadataFlags.Localizable));
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.ForMergeOnly, FlagIsSet(MetadataFlags.ForMergeOnly));
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.DoNotPersist, FlagIsSet(MetadataFlags.DoNotPersist));
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.ValueAsXmlText, FlagIsSet(MetadataFlags.ValueAsXmlText));
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.CustomSubTree, FlagIsSet(MetadataFlags.CustomSubTree));
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.DoNotCopy, FlagIsSet(MetadataFlags.DoNotCopy));
            atts = CheckSetAttribute(atts, PropertySymbolAttributes.NotUndoable, FlagIsSet(MetadataFlags.NotUndoable));
            return atts;
        }

        #endregion

        #region Implementation of IQueryService

        /// <summary>
        /// Queries the services attached to this metadata for a service of the given type.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The query result.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // Without an aggregator the result is an empty QueryResult, and no aggregator is
            // created just to answer a query.
            if (_aggregator != null)
            {
                return ((IQueryService)_aggregator).QueryService<T>();
            }
            return new QueryResult<T>();
        }

        #endregion

        #region Implementation of IServiceAggregator

        /// <summary>
        /// Attaches a service to this metadata.
        /// </summary>
        /// <param name="service">The service to attach.</param>
        public void AttachService(object service)
        {
            // The aggregator is created lazily on the first attach or set, so metadata with no
            // services carries none.
            InitServices();
            _aggregator.AttachService(service);
        }

        /// <summary>
        /// Removes a service from this metadata.
        /// </summary>
        /// <param name="service">The service to remove.</param>
        /// <returns>True if the service was removed.</returns>
        public bool RemoveService(object service)
        {
            // No aggregator means nothing was ever attached, so there is nothing to remove.
            if (_aggregator == null)
            {
                return false;
            }
            return _aggregator.RemoveService(service);
        }

        /// <summary>
        /// Removes all services matching the predicate.
        /// </summary>
        /// <param name="match">The predicate the services must match.</param>
        /// <returns>The number of services removed.</returns>
        public int RemoveAll(Predicate<object> match)
        {
            if (_aggregator != null)
            {
                return _aggregator.RemoveAll(match);
            }
            return 0;
        }

        /// <summary>
        /// Sets the service for the given service type.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="service">The service.</param>
        public void SetService<T>(object service) where T : class
        {
            InitServices();
            _aggregator.SetService<T>(service);
        }

        private void InitServices()
        {
            _aggregator = _aggregator ?? new ServiceAggregator();
        }

        #endregion
    }
}
