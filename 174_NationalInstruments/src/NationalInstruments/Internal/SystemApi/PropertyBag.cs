/*
 * Keeps a map from attribute tags to typed SysProperty values, plus a list of tags flagged as
 * changed, and raises events when entries are added, changed or removed. Values enter the map only
 * through SetProperty, which rejects tag zero and null values and converts a new value to the
 * stored type through MatchType; XML import, the COM copy and Clone all use it. ToXElement and
 * FromXElement map the bag to a PropertyBag element with one Property child per tag, carrying hex
 * tag, type and changed attributes, with fixed spellings for infinity and NaN. CopyFrom and CopyTo
 * sync with a COM property bag, holding its batch lock when the bag supports one. Both use the
 * remote changed-tag list to decide which side wins unless force is set, and both turn
 * COMException HRESULTs into SysApiException types, two of which are defined at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// In the debugger the summary shows the ItemURI string, or empty when absent, and the entry
	/// count; DebugView lists the entries and changed tags.
	/// </summary>
	[DebuggerDisplay("URI = {DebugItemUri}, Count = {_properties.Count}")]
	[DebuggerTypeProxy(typeof(PropertyBag.DebugView))]
	public sealed class PropertyBag : IReadOnlyPropertyBag
	{
		/// <summary>
		/// Element and attribute names shared by the XML writer (ExportProperty, ToXElement) and
		/// reader (ImportProperty, FromXElement); changing one side breaks round-tripping of stored
		/// XML.
		/// </summary>
		private const string PropertyBagElementName = "PropertyBag";
		private const string PropertyElementName = "Property";
		private const string PropertyTagAttributeName = "tag";
		private const string PropertyTypeAttributeName = "type";
		private const string PropertyChangedElementName = "changed";

		// .NET's double.ToString() doesn't conform to the "roundtrip specifier" format: 
		// "G17" and "R" are supposed to return the same thing for doubles, but
		// the positive infinity and not-a-number values are different. We use the strings
		// used by the reference system so we're consistent with C++ and Windows code.
		private const string PropertyValuePositiveInfinity = "inf";
		/// <summary>
		/// The alternate spellings are only accepted on import, matched by prefix in ParseDouble;
		/// export always writes the short forms above.
		/// </summary>
		private const string PropertyValuePositiveInfinityAlternate = "1.#INF";
		private const string PropertyValueNotANumber = "nan";
		private const string PropertyValueNotANumberAlternate = "1.#QNAN";

		/// <summary>
		/// Keyed by tag; no stored value has a null Value, because SetProperty rejects those.
		/// </summary>
		private Dictionary<AttributeTag, SysProperty> _properties;
		/// <summary>
		/// A List rather than a set, so every Add is guarded by a Contains check to keep tags
		/// unique; insertion order is the order CopyTo writes changed tags in.
		/// </summary>
		private ICollection<AttributeTag> _changedTags;

		public PropertyBag()
		{
			_properties = new Dictionary<AttributeTag, SysProperty>();
			_changedTags = new List<AttributeTag>();
		}

		/// <summary>
		/// The getter throws PropertyNotExistException for a missing tag; the setter goes through
		/// SetProperty with markAsChanged left at true, so an assignment always flags the tag.
		/// </summary>
		public SysProperty this[AttributeTag tagID]
		{
			get { return GetProperty(tagID); }
			set { SetProperty(tagID, value); }
		}

		public IEnumerable<AttributeTag> AttributeTagIDs
		{
			// Dictionary order, not sorted; ToXElement sorts on its own.
			get { return _properties.Keys; }
		}

		public IEnumerable<AttributeTag> ChangedTags
		{
			get { return _changedTags; }
		}

		/// <summary>
		/// Drops only the flags: values stay, and no event is raised.
		/// </summary>
		public void ClearChangedTags()
		{
			_changedTags.Clear();
		}

		public bool ContainsProperty(AttributeTag tagID)
		{
			return _properties.ContainsKey(tagID);
		}

		/// <summary>
		/// Treats tagID, tagID+1, tagID+2, ... as an indexed run and scans it until the first
		/// missing tag, returning the offset of the first value that compares equal with ==.
		/// Example: values a, b, c at T, T+1, T+2, searching b gives 1; if T+1 is absent the scan
		/// stops at offset 1 and returns -1 even when T+2 would match.
		/// </summary>
		public int IndexOfPropertyValue(AttributeTag tagID, SysProperty value)
		{
			for (int i = 0; i < 4095; i++)
			{
				SysProperty indexedValue;

				if (!_properties.TryGetValue(tagID + i, out indexedValue))
				{
					break;
				}

				if (indexedValue == value)
				{
					return i;
				}
			}

			return -1;
		}

		//indexed properties come back as AttributeTag.TargetProperty + index (when the underlying source is a mx method)
		//when the underlying source is an indicator (property or local variable), they only come back as AttributeTag.TargetProperty
		public SysProperty GetFirstPropertyValueAtIndex(int index, SysProperty defValue, params AttributeTag[] tagsToQuery)
		{
			// Tags are tried in the given order, each offset by index, and the first stored value
			// that differs from defValue wins. Example: index 2, tags A and B, A+2 missing and B+2
			// holding 7 gives 7. With no tags, or every hit equal to defValue, defValue itself is
			// returned.
			foreach (AttributeTag tag in tagsToQuery)
			{
				SysProperty value;
				if (_properties.TryGetValue(tag + index, out value) && value != defValue)
				{
					return value;
				}
			}

			return defValue;
		}

		public SysProperty GetProperty(AttributeTag tagID)
		{
			SysProperty value;

			// Unlike GetPropertyOrDefault, a missing tag is an error here.
			if (!_properties.TryGetValue(tagID, out value))
			{
				throw new PropertyNotExistException(tagID);
			}

			return value;
		}

		/// <summary>
		/// Each overload wraps the default in a new SysProperty only for the return; the bag is not
		/// modified and nothing is flagged.
		/// </summary>
		public SysProperty GetPropertyOrDefault(AttributeTag tagID, bool defValue)
		{
			SysProperty value;

			if (!_properties.TryGetValue(tagID, out value))
				return new SysProperty(defValue);

			return value;
		}

		public SysProperty GetPropertyOrDefault(AttributeTag tagID, int defValue)
		{
			SysProperty value;

			if (!_properties.TryGetValue(tagID, out value))
				return new SysProperty(defValue);

			return value;
		}

		public SysProperty GetPropertyOrDefault(AttributeTag tagID, uint defValue)
		{
			SysProperty value;

			if (!_properties.TryGetValue(tagID, out value))
				return new SysProperty(defValue);

			return value;
		}

		public SysProperty GetPropertyOrDefault(AttributeTag tagID, double defValue)
		{
			SysProperty value;

			if (!_properties.TryGetValue(tagID, out value))
				return new SysProperty(defValue);

			return value;
		}

		public SysProperty GetPropertyOrDefault(AttributeTag tagID, string defValue)
		{
			SysProperty value;

			if (!_properties.TryGetValue(tagID, out value))
				return new SysProperty(defValue);

			return value;
		}

		public SysProperty GetPropertyOrDefault(AttributeTag tagID, DateTime defValue)
		{
			SysProperty value;

			if (!_properties.TryGetValue(tagID, out value))
				return new SysProperty(defValue);

			return value;
		}

		/// <summary>
		/// For an existing tag, markAsChanged false actively removes its changed flag; for a new
		/// tag it only leaves the flag unset. Events fire only for real differences, described
		/// below.
		/// </summary>
		public void SetProperty(AttributeTag tagID, SysProperty newValue, bool markAsChanged = true)
		{
			// Tag zero is refused before any lookup, so it can never be stored, exported or
			// copied.
			if (tagID == 0)
			{
				throw new ArgumentException("Cannot set a property with an attribute tag ID of zero.");
			}
			
			// A null Value would later break the typed casts in export and COM copy, so it is
			// refused up front.
			if (newValue.Value == null)
			{
				throw new ArgumentException("Cannot set property " + tagID + " with a null value.");
			}

			SysProperty oldValue;

			if (_properties.TryGetValue(tagID, out oldValue))
			{
				// If the type stored in the dictionary doesn't match, we at two options:
				// 1) Throw an InvalidOperationException and leave the dictionary unchanged.
				// 2) Try to convert the new value to the old type.
				// We use #2: type conversions where there exists a permissive
				// type (Timestamps and UIntegers will be converted into Doubles, while
				// other values will simply be converted into strings). This matches
				// older SysAPI COM's behavior.

				bool madeChange = false;

				// Match oldValue's type: the conversion has to happen on the old value, since doing so on the new
				// value loses information when we reconvert it back (rounding).
				SysProperty matchingNewValue = oldValue.MatchType(newValue);

				// Compares after conversion. Example: a stored Double 1.5 set again to Double 1.5
				// leaves the map untouched; if the flag state also stays the same, no event is
				// raised.
				if (oldValue != matchingNewValue)
				{
					_properties[tagID] = matchingNewValue;
					madeChange = true;
				}

				// A change of flag alone counts as a change, so PropertyChanged can fire with
				// equal old and new values.
				if (markAsChanged && !_changedTags.Contains(tagID))
				{
					_changedTags.Add(tagID);
					madeChange = true;
				}
				else if (!markAsChanged && _changedTags.Contains(tagID))
				{
					_changedTags.Remove(tagID);
					madeChange = true;
				}

				if (madeChange)
					OnPropertyChanged(tagID, oldValue, matchingNewValue);
			}
			else
			{
				// A new tag is stored as given, with no type conversion, and raises PropertyAdded
				// rather than PropertyChanged.
				_properties[tagID] = newValue;
				if (markAsChanged && !_changedTags.Contains(tagID))
				{
					_changedTags.Add(tagID);
				}
				OnPropertyAdded(tagID, newValue);
			}
		}

		public bool IsPropertyChanged(AttributeTag tag)
		{
			return _changedTags.Contains(tag);
		}

		/// <summary>
		/// Edits the flag directly: it neither checks that the tag is stored nor raises any event.
		/// </summary>
		public void SetPropertyChanged(AttributeTag tag, bool changed)
		{
			bool currentlyMarkedAsChanged = _changedTags.Contains(tag);

			if (currentlyMarkedAsChanged && !changed)
			{
				_changedTags.Remove(tag);
			}
			else if (!currentlyMarkedAsChanged && changed)
			{
				_changedTags.Add(tag);
			}
		}

		public void DeleteProperty(AttributeTag tagID)
		{
			SysProperty value;
			// The old value is read first so the removal event can report it; for an absent tag it
			// stays default but is never used.
			_properties.TryGetValue(tagID, out value);

			// The flag is dropped even when the tag holds no value, which clears flags set through
			// SetPropertyChanged.
			_changedTags.Remove(tagID);

			// PropertyRemoved fires only when an entry was actually removed.
			if (_properties.Remove(tagID))
				OnPropertyRemoved(tagID, value);
		}

		public void Clear()
		{
			// Changed tags are cleared as well, as DeleteProperty does for one tag.
			_properties.Clear();
			_changedTags.Clear();
			// One bulk event instead of a PropertyRemoved per tag.
			OnAllPropertiesRemoved();
		}

		public static PropertyBag FromXElement(XElement element)
		{
			// Only the local name is checked, so a namespaced root is accepted; children are
			// looked up by the plain name Property, and any other child is ignored.
			if (element.Name.LocalName != PropertyBagElementName)
			{
				throw new XmlException("Expected an element named PropertyBag.");
			}

			var bag = new PropertyBag();
			foreach (XElement propertyElement in element.Elements(PropertyElementName))
			{
				// Each child goes through SetProperty, so a tag repeated in the XML is converted
				// to the type of its first occurrence, and tag zero throws ArgumentException.
				bag.ImportProperty(propertyElement);
			}

			return bag;
		}

		public XElement ToXElement()
		{
			// Sorting by tag makes the output independent of dictionary order, so equal bags
			// serialize identically.
			IEnumerable<XElement> propertyElements = _properties
				.OrderBy((kvp) => kvp.Key)
				.Select((kvp) => ExportProperty(kvp.Key, kvp.Value));

			return new XElement(PropertyBagElementName, propertyElements);
		}

		/// <summary>
		/// Throws PropertyNotExistException for a tag that is not stored.
		/// </summary>
		public XElement ExportProperty(AttributeTag tagID)
		{
			SysProperty value = GetProperty(tagID);
			return ExportProperty(tagID, value);
		}

		private XElement ExportProperty(AttributeTag tagID, SysProperty value)
		{
			bool isChanged = IsPropertyChanged(tagID);

			var propertyElement = new XElement(PropertyElementName, ExportPropertyValue(value));
			// Tags are written as eight hex digits and read back as hex by ParseAttribute.
			// Example: tag 26 becomes "0000001A".
			propertyElement.SetAttributeValue(PropertyTagAttributeName, ((uint)tagID).ToString("X8", CultureInfo.InvariantCulture));
			propertyElement.SetAttributeValue(PropertyTypeAttributeName, ((uint)value.Type).ToString());
			// "1" and "0" read back through the hex parser as 1 and 0, and ImportProperty treats
			// any nonzero value as changed.
			propertyElement.SetAttributeValue(PropertyChangedElementName, isChanged ? "1" : "0");

			return propertyElement;
		}

		private String ExportPropertyValue(SysProperty value)
		{
			switch (value.Type)
			{
				case PropertyType.Bool:
					// On import, any text other than "0" becomes true.
					return (bool)value ? "1" : "0";

				case PropertyType.Timestamp:
					// The timestamp parts are written as hex and joined by single spaces, the form
					// ParseTimestamp splits again and requires to have exactly four parts.
					return string.Join(" ", SysTimestampHelper.ConvertTimestampUTC((DateTime)value).Select((x) => x.ToString("X")));

				case PropertyType.Double:
					// The special values use the fixed spellings because ParseDouble recognizes
					// them explicitly; other values use the invariant culture so the decimal point
					// survives any locale.
					if (double.IsPositiveInfinity((double)value))
						return PropertyValuePositiveInfinity;
					else if (double.IsNaN((double)value))
						return PropertyValueNotANumber;
					else
						return ((double)value).ToString(CultureInfo.InvariantCulture);

				default:
					return value.Value.ToString();
			}
		}

		private void ImportProperty(XElement propertyElement)
		{
			// tag and type are required and throw XmlException when missing, while changed
			// defaults to 0.
			var tag = (AttributeTag)ParseAttribute(propertyElement, PropertyTagAttributeName);
			var type = (PropertyType)ParseAttribute(propertyElement, PropertyTypeAttributeName);
			var changed = ParseAttribute(propertyElement, PropertyChangedElementName, 0) != 0;
			// Value is the element's concatenated text, so an empty element gives an empty string;
			// that is valid only for strings and as true for Bool.
			var content = propertyElement.Value;

			SysProperty value;
			switch (type)
			{
				case PropertyType.Bool:
					value = new SysProperty(content != "0");
					break;
				case PropertyType.Int:
					value = new SysProperty(int.Parse(content));
					break;
				case PropertyType.UnsignedInt:
					value = new SysProperty(uint.Parse(content));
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
					// An unrecognized type code aborts the whole FromXElement call, as do parse
					// failures from the cases above.
					throw new FormatException("Invalid type on a Property: " + (uint)type);
			}

			// Passing the parsed flag as markAsChanged restores the exported changed state.
			SetProperty(tag, value, changed);
		}

		/// <summary>
		/// Every attribute is parsed as hex. A default is used only when the attribute is absent; a
		/// present but malformed value throws FormatException.
		/// </summary>
		private static UInt32 ParseAttribute(XElement propertyElement, XName attributeName, UInt32? defaultValue = null)
		{
			var attribute = propertyElement.Attribute(attributeName);
			if (attribute == null)
			{
				if (defaultValue.HasValue)
				{
					return defaultValue.Value;
				}

				throw new XmlException(String.Format("A Property element was missing the {0} attribute.", attributeName));
			}

			return UInt32.Parse(attribute.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}

		private static double ParseDouble(string content)
		{
			// The short forms must match exactly (ignoring case), while the alternates match by
			// prefix. Example: "1.#INF00" gives positive infinity and "NAN" gives NaN.
			if (content.Equals(PropertyValuePositiveInfinity, StringComparison.InvariantCultureIgnoreCase)
				|| content.StartsWith(PropertyValuePositiveInfinityAlternate, StringComparison.InvariantCultureIgnoreCase))
				return double.PositiveInfinity;
			else if (content.Equals(PropertyValueNotANumber, StringComparison.InvariantCultureIgnoreCase)
				|| content.StartsWith(PropertyValueNotANumberAlternate, StringComparison.InvariantCultureIgnoreCase))
				return double.NaN;
			else
				return double.Parse(content, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		private static DateTime ParseTimestamp(string content)
		{
			// Splitting on single spaces means a doubled space yields an empty part, which
			// uint.Parse rejects with FormatException before the count check runs.
			var fourNumbers = content.Split(' ').Select((s) => uint.Parse(s, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();

			if (fourNumbers.Length != 4)
			{
				throw new FormatException("A timestamp must be four hex integers separated by spaces.");
			}

			return SysTimestampHelper.ConvertTimestampUTC(fourNumbers[0], fourNumbers[1], fourNumbers[2], fourNumbers[3]);
		}

		internal void CopyFrom(norvolin.ImxSysPropertyBag bag, bool force)
		{
			norvolin.ImxSysEnumPropertyTag attributes = null;
			norvolin.ImxSysEnumPropertyTag changedProperties = null;

			// All the methods in this try block may throw COMExceptions, which don't really need to get logged.
			// We really just need to detect which properties do not exist in the model
			// (So far the only property in this state seems to be CBE)...
			var bag2 = bag as norvolin.ImxSysPropertyBag2;
			// The batch lock is optional; when the bag offers one, it is taken before the try so
			// the finally releases it exactly once.
			var bag3 = bag as norvolin.ImxSysPropertyBag3;

			if (bag3 != null)
				bag3.AcquireBatchLock();

			try
			{
				// Tags the COM bag reports as changed; a copied value gets the same flag locally,
				// and an unflagged one has its local flag cleared by SetProperty.
				HashSet<AttributeTag> changedThere = new HashSet<AttributeTag>();

				if (bag2 != null)
				{
					changedProperties = bag2.EnumChangedTags();
					uint tagtemp = 0;

					if (changedProperties != null)
						while (changedProperties.Next(1, ref tagtemp) == 1)
							changedThere.Add((AttributeTag)tagtemp);
				}

				attributes = bag.EnumProperties();

				if (attributes != null)
				{
					uint tempTag = 0;
					while (attributes.Next(1, ref tempTag) == 1)
					{
						AttributeTag tag = (AttributeTag)tempTag;
						// Without force, a tag flagged locally keeps its local value and is not
						// overwritten from the COM bag.
						if (force || !_changedTags.Contains(tag))
						{
							bool markAsChanged = changedThere.Contains(tag);
							try
							{
								// Only FormatException and InvalidOperationException are skipped
								// per tag. PropertyNotExistException, PropertyMismatchException
								// and other errors end the copy, after the finally releases the
								// enumerators and the lock.
								CopyPropertyFromBag(bag, tag, markAsChanged);
							}
							catch (Exception ex) when (ex is FormatException || ex is InvalidOperationException)
							{
								// Just ignore it, as it may be fixed in a later release of software, or
								// it may be merely a new property.
							}
						}
					}
				}


				// Hack, kinda: we can't distinguish between properties that don't exist in the model
				// (which means we have authoritatively deleted it from the other bag) and properties
				// that only exist in this bag (the local bag, like asynchronous timestamps and VeriStand
				// project location).
				// It seems that COM will give an error in the success case
				// of PropertyBag::GetPropertyType when the property does not exist
				// (E_FAIL, "General failure").
				// Since we don't want to retrieve whole properties, we'll just check their attribute type.
				var propsToRemove = new List<AttributeTag>();
				// Every local tag not protected by its flag, or every tag under force, is probed
				// for existence on the COM bag.
				foreach (var kvp in _properties)
				{
					try
					{
						if (force || !_changedTags.Contains(kvp.Key))
						{
							// Called only for its exception; the returned type is unused.
							bag.GetPropertyType((uint)kvp.Key);
						}
					}
					catch (COMException ex)
					{
						// Only remove in the "not exists" case
						if (ex.ErrorCode == unchecked((int)0x80040371))
							propsToRemove.Add(kvp.Key);
					}
				}

				// Removals wait until enumeration ends, because deleting from _properties inside
				// the foreach would invalidate the enumerator.
				foreach (AttributeTag foo in propsToRemove)
				{
					DeleteProperty(foo);
				}
			}
			catch (COMException e)
			{
				// COM failures outside the per-tag handlers surface as SysApiException built from
				// the HRESULT.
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
		/// The cast throws InvalidCastException when the object does not implement the COM bag
		/// interface; force defaults to true here, unlike the internal overload.
		/// </summary>
		public void CopyFrom(object comObject, bool force = true)
		{
			var nisysBag = (norvolin.ImxSysPropertyBag)comObject;
			CopyFrom(nisysBag, force);
		}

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
				HashSet<AttributeTag> changedThere = new HashSet<AttributeTag>();

				if (bag2 != null)
				{
					changedPropertiesEnum = bag2.EnumChangedTags();
					uint tagtemp = 0;

					// Collects the COM bag's changed tags before any write, because
					// ClearChangedTags below wipes them.
					while (changedPropertiesEnum != null && changedPropertiesEnum.Next(1, ref tagtemp) == 1)
						changedThere.Add((AttributeTag)(int)tagtemp);
				}

				// First pass writes local values that are not flagged locally, skipping tags
				// flagged remotely unless force is set.
				foreach (var kvp in _properties)
				{
					if (force || !changedThere.Contains(kvp.Key))
					{
						// Locally flagged tags are left for the second pass, after the remote
						// flags are cleared.
						if (!_changedTags.Contains(kvp.Key))
						{
							CopyPropertyToBag(nisysBag, kvp.Key, kvp.Value);
						}
					}
				}

				// Clearing between the passes means any remote flags set by the second-pass writes
				// belong to locally changed tags.
				if (bag2 != null)
					bag2.ClearChangedTags();

				// Second pass writes the locally changed values, with the same remote-change guard
				// as the first pass.
				foreach (AttributeTag tag in _changedTags)
				{
					if ((force || !changedThere.Contains(tag)) && _properties.ContainsKey(tag))
					{
						// _changedTags may hold a tag that is not in _properties, because
						// SetPropertyChanged does not check. Such tags are skipped.
						CopyPropertyToBag(nisysBag, tag, _properties[tag]);
					}
				}

				// Without force, remote changes that were kept are flagged again by rewriting
				// their values, since ClearChangedTags removed those flags.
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

		public event EventHandler<PropertyEventArgs> PropertyChanged;
		public event EventHandler<PropertyEventArgs> PropertyAdded;
		public event EventHandler<PropertyEventArgs> PropertyRemoved;
		public event EventHandler AllPropertiesRemoved;

		private void OnPropertyChanged(AttributeTag tagID, SysProperty oldValue, SysProperty newValue)
		{
			// Handlers run synchronously on the calling thread, inside SetProperty, DeleteProperty
			// or Clear.
			if (PropertyChanged != null)
			{
				var e = new PropertyEventArgs(tagID, oldValue, newValue);
				PropertyChanged(this, e);
			}
		}

		private void OnPropertyAdded(AttributeTag tagID, SysProperty newValue)
		{
			if (PropertyAdded != null)
			{
				// OldValue is null for an addition, and NewValue is null for a removal below.
				var e = new PropertyEventArgs(tagID, null, newValue);
				PropertyAdded(this, e);
			}
		}

		private void OnPropertyRemoved(AttributeTag tagID, SysProperty oldValue)
		{
			if (PropertyRemoved != null)
			{
				var e = new PropertyEventArgs(tagID, oldValue, null);
				PropertyRemoved(this, e);
			}
		}

		private void OnAllPropertiesRemoved()
		{
			if (AllPropertiesRemoved != null)
			{
				AllPropertiesRemoved(this, new EventArgs());
			}
		}

		private void CopyPropertyFromBag(norvolin.ImxSysPropertyBag bag, AttributeTag tagID, bool markAsChanged)
		{
			PropertyType convertedType = PropertyType.Unknown;
			try
			{
				uint tag = (uint)tagID;
				var realType = bag.GetPropertyType(tag);
				// The type is recorded before any getter runs, so the mismatch handler can report
				// which type was requested.
				convertedType = (PropertyType)realType;
				object value = null;

				switch (realType)
				{
					case norvolin.mxSysAttributeType.mxSysAttrType_Bool:
						// The COM bag stores booleans as integers; any nonzero value is true.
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
						// The UTC getter is preferred; the fallback builds a DateTime from whole
						// fields, so its Kind is Unspecified and any sub-second part is lost.
						var bag2 = bag as norvolin.ImxSysPropertyBag2;

						if (bag2 != null)
						{
							value = bag2.GetTimestampPropertyUTC(tag);
						}
						else
						{
							var timestamp = bag.GetTimestampProperty(tag);
							value = new DateTime(timestamp.year, timestamp.month, timestamp.day, timestamp.hour, timestamp.minute, timestamp.second);
						}
						break;
					default:
						// Unknown remote types throw InvalidOperationException, which CopyFrom
						// skips per tag.
						throw new InvalidOperationException();
				}

				// Going through SetProperty means an existing local entry of another type converts
				// the incoming value through MatchType.
				SetProperty(tagID, new SysProperty(value, convertedType), markAsChanged);
			}
			catch (COMException e)
			{
				// This is the code PropertyNotExistException carries, the code CopyFrom's deletion
				// probe checks for.
				if (e.ErrorCode == unchecked((int)0x80040371))
				{
					// mxSysAttributeNotSupported
					throw new PropertyNotExistException(tagID);
				}
				else if (e.ErrorCode == unchecked((int)0x80040370))
				{
					// mxSysTypeMismatched
					throw new PropertyMismatchException((PropertyType)bag.GetPropertyType((uint)tagID), convertedType);
				}
				// Any other HRESULT becomes a generic SysApiException.
				throw SysApiException.FromHResult(e.ErrorCode);
			}
		}

		private void CopyPropertyToBag(norvolin.ImxSysPropertyBag bag, AttributeTag tagID, SysProperty property)
		{
			var tag = (uint)tagID;
			// The local type is cast straight to the COM enum, relying on the same numbering the
			// reverse cast in CopyPropertyFromBag relies on.
			var type = (norvolin.mxSysAttributeType)property.Type;

			try
			{
				var bag2 = bag as norvolin.ImxSysPropertyBag2;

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
						// Timestamps can only be written through the UTC setter of the second
						// interface; without it ArgumentException is thrown, which CopyTo does not
						// catch.
						if (bag2 != null)
						{
							var timestamp = property.ToSysAttrTimestampUTC();
							bag2.SetTimestampPropertyUTC(tag, ref timestamp);
						}
						else
						{
							throw new ArgumentException();
						}
						break;
					default:
						throw new ArgumentException();
				}
			}
			catch (COMException e)
			{
				// On mismatch the COM bag's current type is queried again, so the exception
				// reports both types.
				if (e.ErrorCode == unchecked((int)0x80040370))
				{
					// mxSysTypeMismatched
					throw new PropertyMismatchException(bag.GetPropertyType(tag), type);
				}
				throw SysApiException.FromHResult(e.ErrorCode);
			}
		}

		private void MarkPropertyChanged(norvolin.ImxSysPropertyBag2 bag, AttributeTag tagID)
		{
			// "Magic" writing the value back in without changing it

			try
			{
				uint tag = (uint)tagID;
				// Any stored type is read back and written unchanged; an unknown type throws
				// ArgumentException.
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

		public override string ToString()
		{
			// Uses the ItemURI string, or empty braces content when the tag is absent.
			return "{URI = " + DebugItemUri + "}";
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string DebugItemUri
		{
			get
			{
				SysProperty uri;

				if (!_properties.TryGetValue(AttributeTag.ItemURI, out uri))
				{
					return string.Empty;
				}

				return (string)uri;
			}
		}

		/// <summary>
		/// Arrays are snapshots, so the debugger shows copies rather than live collections.
		/// </summary>
		private class DebugView
		{
			PropertyBag _bag;

			public DebugView(PropertyBag bag)
			{
				_bag = bag;
			}

			[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
			public KeyValuePair<AttributeTag, SysProperty>[] Properties
			{
				get
				{
					return _bag._properties.ToArray();
				}
			}

			public IEnumerable<AttributeTag> ChangedTags
			{
				get { return _bag._changedTags.ToArray(); }
			}
		}
	}

	public static class PropertyBagExtensions
	{
		public static PropertyBag Clone(this IReadOnlyPropertyBag original)
		{
			return original.Clone(false);
		}

		/// <summary>
		/// Changed flags are carried over only when the source is a PropertyBag and
		/// clearChangedTags is false; other IReadOnlyPropertyBag implementations give an
		/// all-unchanged clone.
		/// </summary>
		public static PropertyBag Clone(this IReadOnlyPropertyBag original, bool clearChangedTags)
		{
			var originalBag = original as PropertyBag;
			var clone = new PropertyBag();

			foreach (var tag in original.AttributeTagIDs)
			{
				var changed = !clearChangedTags && (originalBag?.IsPropertyChanged(tag) ?? false);
				// Each value passes through SetProperty on an empty bag, so no type conversion
				// happens, but tag zero or a null value in the source would throw.
				clone.SetProperty(tag, original[tag], changed);
			}

			return clone;
		}
	}

	/// <summary>
	/// Immutable event data: the tag plus the values before and after, with null on the side that
	/// does not exist.
	/// </summary>
	public class PropertyEventArgs : EventArgs
	{
		private AttributeTag _tagID;
		private SysProperty _oldValue;
		private SysProperty _newValue;

		public PropertyEventArgs(AttributeTag tagID, SysProperty oldValue, SysProperty newValue)
		{
			_tagID = tagID;
			_oldValue = oldValue;
			_newValue = newValue;
		}

		public AttributeTag TagID
		{
			get { return _tagID; }
		}

		public SysProperty OldValue
		{
			get { return _oldValue; }
		}

		public SysProperty NewValue
		{
			get { return _newValue; }
		}
	}

	[Serializable]
	public class PropertyMismatchException : SysApiException
	{
		/// <summary>
		/// Both types are kept so callers can see what was stored versus what was requested.
		/// </summary>
		private PropertyType _existingType, _requestedType;

		/// <summary>
		/// Without type information, both types report Unknown.
		/// </summary>
		internal PropertyMismatchException()
			: this(PropertyType.Unknown, PropertyType.Unknown) { }

		internal PropertyMismatchException(norvolin.mxSysAttributeType existingType, norvolin.mxSysAttributeType requestedType)
			: this((PropertyType)existingType, (PropertyType)requestedType) { }

		/// <summary>
		/// The HRESULT is the one CopyPropertyFromBag and CopyPropertyToBag map to this exception.
		/// </summary>
		internal PropertyMismatchException(PropertyType existingType, PropertyType requestedType)
			: base(unchecked((int)0x80040370))
		{
			_existingType = existingType;
			_requestedType = requestedType;
		}

		/// <summary>
		/// Reads back the integers written by GetObjectData; the key names must match on both
		/// sides.
		/// </summary>
		protected PropertyMismatchException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			if (info == null) throw new ArgumentNullException("info");
			_existingType = (PropertyType)info.GetInt32("ExistingType");
			_requestedType = (PropertyType)info.GetInt32("RequestedType");
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Types are stored as int so deserialization does not depend on the enum type's
			// serialization.
			info.AddValue("ExistingType", (int)_existingType);
			info.AddValue("RequestedType", (int)_requestedType);
		}

		public PropertyType ExistingType
		{
			get { return _existingType; }
		}

		public PropertyType RequestedType
		{
			get { return _requestedType; }
		}
	}

	[Serializable]
	public class PropertyNotExistException : SysApiException
	{
		private AttributeTag _tagID;

		/// <summary>
		/// Without a tag, TagID keeps its default value.
		/// </summary>
		internal PropertyNotExistException()
			: base(unchecked((int)0x80040371)) { }

		internal PropertyNotExistException(AttributeTag tagID)
			: base(unchecked((int)0x80040371))
		{
			_tagID = tagID;
		}

		protected PropertyNotExistException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			if (info == null) throw new ArgumentNullException("info");
			// Reads the key written by GetObjectData below.
			_tagID = (AttributeTag)info.GetInt32("TagID");
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("TagID", (int)_tagID);
		}

		public AttributeTag TagID
		{
			get { return _tagID; }
		}
	}
}
