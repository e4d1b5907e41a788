/*
 * Turns a ValriTor type into a compact one-line code string by walking it with the visitor methods
 * of BaseValriTorWalker. SerializeType builds a fresh walker and calls SerializeCore.
 * SerializeCore first asks the JsonSerializedTypeCache for a stored string and otherwise
 * dispatches to the matching Visit method. Each visitor writes its code into the single _result
 * field; composite visitors call SerializeCore for each nested type and must copy _result into
 * their own builder before the next nested call overwrites it. A user-defined class turns off
 * caching for the rest of that walker's run, and unsupported kinds throw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
	/// <summary>
	/// Serializes the ValriTor to its string form such that the string form has all
	/// its type information in one line as opposed to with whitespace.
	/// </summary>
	internal class JsonTypeSerializationTypeWalker : BaseValriTorWalker
	{
		/// <summary>
		/// Single output slot shared by every visitor: each SerializeCore or Visit call overwrites
		/// it, so a caller must read it right after the nested call returns.
		/// </summary>
		private string _result;
		/// <summary>
		/// Supplies runtime names for user-defined classes and may be null; only the user-defined
		/// class branch of VisitComposite fails when it is.
		/// </summary>
		private IJsonSourceBasedTypeInfo _activeTypeInfo;
		/// <summary>
		/// Starts true for each walker and, once cleared by a user-defined class, stays false for
		/// every later SerializeCore call on that walker, including the outermost one.
		/// </summary>
		private bool _resultIsCacheable = true;
		
		/// <summary>Get the cache of JSON serialized types.</summary>
		private JsonSerializedTypeCache TypeCache { get; }
		
		/// <summary>Gets the refnum information representation</summary>
		private IEnumerable<Lazy<IRefnumNativeExecutionJsonSerializerHelper>> RefnumHelpers { get; }
		
		/// <summary>
		/// Private, so instances come only from SerializeType; one walker serves one top-level
		/// type, which is why the cacheable flag is never reset.
		/// </summary>
		private JsonTypeSerializationTypeWalker(JsonSerializedTypeCache typeCache, IJsonSourceBasedTypeInfo typeInfo, IEnumerable<Lazy<IRefnumNativeExecutionJsonSerializerHelper>> refnumHelpers)
		{
			TypeCache = typeCache;
			_activeTypeInfo = typeInfo;
			RefnumHelpers = refnumHelpers;
		}
		
		/// <summary>Serializes the NI type to a JSON friendly type representation.</summary>
		/// <param name="type">Type to serialize</param>
		/// <param name="typeCache">Cache to check if types are already serialized.</param>
		/// <param name="typeInfo">TypeInformation for serializing UDRs</param>
		/// <param name="refnumHelpers">Refnum serialization helpers</param>
		/// <param name="needsQuoting">Whether the given type needs to be quoted</param>
		/// <returns>Serialized Type</returns>
		public static string SerializeType(ValriTor type, JsonSerializedTypeCache typeCache, IJsonSourceBasedTypeInfo typeInfo, IEnumerable<Lazy<IRefnumNativeExecutionJsonSerializerHelper>> refnumHelpers, bool needsQuoting)
		{
			var typeSerializer = new JsonTypeSerializationTypeWalker(
				typeCache,
				typeInfo,
				refnumHelpers);
			typeSerializer.SerializeCore(type);
			// Quoting is applied only to the final string, after caching, so the value handed to
			// the cache in SerializeCore is the unquoted form.
			return needsQuoting ? JsonSerializationHelper.Quote(typeSerializer._result) : typeSerializer._result;
		}

		/// <summary>
		/// A cache hit returns at once without visiting and leaves _resultIsCacheable untouched. On
		/// a miss the type is dispatched, and the result goes to the cache only while no
		/// user-defined class has been met so far on this walker; the value returned by
		/// AddTypeToCacheIfMissing replaces _result. Example: for a cluster with members a of Int32
		/// and then b of a user-defined class, a's "iL" is cached, b clears the flag, and neither b
		/// nor the cluster is cached.
		/// </summary>
		private void SerializeCore(ValriTor type)
		{
			string serializedType;
			if (TypeCache.TryGetSerializedType(type, out serializedType))
			{
				_result = serializedType;
				return;
			}

			DispatchToType(new VisitedValriTor(type));
			if (_resultIsCacheable)
			{
				_result = TypeCache.AddTypeToCacheIfMissing(type, _result);
			}
		}
		/// <summary>
		/// Kinds without type properties have no code in this format and always throw.
		/// </summary>
		protected override void VisitKindWithNoTypeProperties(VisitedValriTor type)
		{
			HandleNotSupported(type);
		}
		
		/// <inheritdoc />
		public override void VisitBoolean(VisitedValriTor type)
		{
			// Primitive visitors set a fixed code and never recurse; integer codes pair i or u
			// with a size letter that follows the width (B for 8-bit, W for 16, L for 32, Q for
			// 64), floats use f and complex numbers c.
			_result = "B";
		}

		/// <inheritdoc />
		public override void VisitInt8(VisitedValriTor type)
		{
			_result = "iB";
		}

		/// <inheritdoc />
		public override void VisitInt16(VisitedValriTor type)
		{
			_result = "iW";
		}

		/// <inheritdoc />
		public override void VisitInt32(VisitedValriTor type)
		{
			_result = "iL";
		}

		/// <inheritdoc />
		public override void VisitInt64(VisitedValriTor type)
		{
			_result = "iQ";
		}

		/// <inheritdoc />
		public override void VisitUInt8(VisitedValriTor type)
		{
			_result = "uB";
		}

		/// <inheritdoc />
		public override void VisitUInt16(VisitedValriTor type)
		{
			_result = "uW";
		}

		/// <inheritdoc />
		public override void VisitUInt32(VisitedValriTor type)
		{
			_result = "uL";
		}

		/// <inheritdoc />
		public override void VisitUInt64(VisitedValriTor type)
		{
			_result = "uQ";
		}

		/// <inheritdoc />
		public override void VisitSingle(VisitedValriTor type)
		{
			_result = "fS";
		}

		/// <inheritdoc />
		public override void VisitDouble(VisitedValriTor type)
		{
			_result = "fD";
		}

		/// <inheritdoc />
		public override void VisitExtended(VisitedValriTor type)
		{
			_result = "fX";
		}

		/// <inheritdoc />
		public override void VisitComplexSingle(VisitedValriTor type)
		{
			_result = "cS";
		}

		/// <inheritdoc />
		public override void VisitComplexDouble(VisitedValriTor type)
		{
			_result = "cD";
		}

		/// <inheritdoc />
		public override void VisitVoid(VisitedValriTor type)
		{
			_result = "v";
		}

		/// <inheritdoc />
		public override void VisitString(VisitedValriTor type)
		{
			_result = "S";
		}

        /// <inheritdoc />
        public override void VisitPointer(VisitedValriTor type)
        {
            // The pointee is serialized first because the prefix is then added to the shared
            // _result; a pointer to Int32 becomes "&iL".
            SerializeCore(type.VisitedType.GetDereferenceType());
            _result = "&" + this._result;
        }
        
        /// <inheritdoc />
        public override void VisitVariableArray(VisitedValriTor type)
        {
        	// Variable arrays share the sized-array encoding; whether bounds are written depends
        	// only on IsFixedSizeArray.
        	VisitSizedArray(type);
        }
        
		/// <inheritdoc />
		public override void VisitSizedArray(VisitedValriTor type)
		{
			// Output shape is "[" plus the rank, an optional "#" with bounds, then "," and the
			// element code, then "]". A variable one-dimensional Double array gives "[1,fD]"; a
			// fixed Int32 array whose bound loop runs once with an upper bound of 5 gives
			// "[1#,5,iL]".
			var elementType = type.VisitedType;
			// First write the display rank
			var arrayElement = "[" + elementType.GetRank();

			// Check whether the underlying element is a fixed size array
			if (elementType.IsFixedSizeArray())
			{
				// Special case one dimensional fixed array or arrays with zero upper bound.
				var bound = elementType.TryGetOneDimFixedSize();
				// A zero bound with a cluster element skips the "#" and all bounds, so such an
				// array is written in the same form as a variable array.
				if (!(bound == 0 && elementType.GetElementType().IsCluster()))
				{
					arrayElement += "#";

					// write N comma separated array bounds.
					var arrayBounds = elementType;
					// Walks the nested dereference types, appending each upper bound in invariant
					// culture until a non-array is reached; the assert checks that each level is
					// also fixed size.
					while (arrayBounds.IsArray())
					{
						Log.Assert(1947280560u, arrayBounds.IsFixedSizeArray(), "If any dimension of an array is fixed size, all dimensions must be fixed size.");
						arrayElement += "," + arrayBounds.GetUpperBound().ToString(CultureInfo.InvariantCulture);
						arrayBounds = arrayBounds.GetDereferenceType();
					}
				}
			}

			// Get the serialized element type.
			SerializeCore(elementType.GetElementType());
			// The element code is read only after the bounds text is complete, since the
			// SerializeCore call above overwrites _result.
			this._result = arrayElement + "," + this._result + "]";
		}

		/// <inheritdoc />
		public override void VisitEvent(VisitedValriTor type)
		{
			// Passes TypeWithAttributes rather than VisitedType, so the attribute lookups in
			// VisitEventCore see the attributed form of the event.
			this.VisitEventCore(type.TypeWithAttributes);
		}
		
		/// <summary>Visits the event.</summary>
		/// <param name="type">The type.</param>
		private void VisitEventCore(ValriTor type)
		{
			// Produces "#", a type code, ":" and the type name, then an optional instance name and
			// an optional data type, each after a colon. UDR events take code 20 for refnums or 21
			// for tagged refnums and read both names from the refnum attributes; any other event
			// takes code 25, its user-defined name and no instance name.
			string nullableEventSourceUdrTypeName;
			string nullableEventSourceUdrInstanceName;
			int typeCode = 0;
			if (type.IsUdrEventType())
			{
				RefnumOrTag refnumOrTag;
				type.GetUdrEventRefnumAttributes(out refnumOrTag, out nullableEventSourceUdrTypeName, out nullableEventSourceUdrInstanceName);
				if (refnumOrTag == RefnumOrTag.Refnum)
				{
					typeCode = 20;
				}
				else if(refnumOrTag == RefnumOrTag.TaggedRefnum)
				{
					typeCode = 21;
				}
				else
				{
					Log.Assert(1310392058u, false, "UDRs must be refnums or tagged refnums for event support");
				}
			}
			else
			{
				nullableEventSourceUdrTypeName = type.GetUserDefinedName();
				nullableEventSourceUdrInstanceName = null;
				typeCode = 25;
			}
			
			using (var builder = new PooledStringBuilder())
			{
				// (#<typecode>:<typename>:<fieldname>:<data type>) 
				builder.Append("#");
				builder.Append(typeCode);
				builder.Append(":");
				// The type name may contain a backslash, which must be double escaped to send to json
				builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(nullableEventSourceUdrTypeName));
				// A null instance name, which is always the case for non-UDR events, omits both
				// the segment and its colon.
				if (nullableEventSourceUdrInstanceName != null)
				{
					builder.Append(":");
					builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(nullableEventSourceUdrInstanceName));
				}
				// Only the first parameter's data type is written; an event with no parameters
				// ends right after its names.
				if (type.GetParameters().Any())
				{
					ValriTor eventDataType = type.GetParameters().First();
					builder.Append(":");
					// This nested call overwrites _result, so its code is appended to the builder
					// before the builder's text replaces _result below.
					SerializeCore(eventDataType.GetDataType());
					builder.Append(this._result);
				}

				this._result = builder.ToString();
			}
		}

		/// <inheritdoc />
		public override void VisitEnumeration(VisitedValriTor type)
		{
			// Form is "<<" plus "e" and a size letter from the underlying unsigned kind, then the
			// type name and each member name after commas, then ">>"; a U16 enumeration starts
			// "<<eW," and lists its members in GetMembers order.
			using (var builder = new PooledStringBuilder())
			{
				builder.Append("<<");
				var underlyingType = type.VisitedType.GetDataType();

				string serializedType = null;
				switch (underlyingType.GetKind())
				{
					case ValriTorKind.UInt8:
						serializedType = "eB";
						break;
					case ValriTorKind.UInt16:
						serializedType = "eW";
						break;
					case ValriTorKind.UInt32:
						serializedType = "eL";
						break;
					default:
						Log.Assert(3550637291u, false, "Enums can only be U8, U16 or U32");
						break;
				}

				builder.Append(serializedType);
				builder.Append(",");

				var typeName = type.VisitedType.GetName();
				// Unlike the member names, the type name is quoted first and then escaped only
				// once.
				builder.Append(JsonSerializationHelper.EscapeStringLiteral(JsonSerializationHelper.Quote(typeName), false));

				foreach (var enumerationMember in type.VisitedType.GetMembers())
				{
					builder.Append(",");
					var memberName = enumerationMember.GetName();
					builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(memberName));
				}
				builder.Append(">>");
				this._result = builder.ToString();
			}
		}

		/// <inheritdoc />
		public override void VisitComposite(VisitedValriTor type)
		{
			// Checks run in a fixed order and the first match wins; path, timestamp, digital
			// table, pointer-sized integers and variant get fixed codes, and a composite matching
			// none of the checks throws.
			if (type.VisitedType.IsPath())
			{
				_result = "P";
				return;
			}
			if (type.VisitedType.IsCluster())
			{
				VisitCluster(type);
				return;
			}
			if (type.VisitedType.IsTimestamp())
			{
				_result = "MT";
				return;
			}
			if (type.VisitedType.IsWaveform())
			{
				VisitWaveform(type);
				return;
			}
			if (type.VisitedType.IsDigitalTable())
			{
				_result = "MD";
				return;
			}
			if (type.VisitedType.IsUIntPtr())
			{
				_result = "uP";
				return;
			}
			if (type.VisitedType.IsIntPtr())
			{
				_result = "iP";
				return;
			}
			if (type.VisitedType.IsVariant())
			{
				_result = "V";
				return;
			}
			// Serialize UDCs
			if(type.TypeWithAttributes.IsUserDefinedClassOrGObject())
			{
				// User-defined classes are named through _activeTypeInfo, so their code depends on
				// that argument and the cacheable flag is cleared; other matches of this check get
				// an empty name. Either way the result is "C" followed by the name escaped twice.
				string typeName;
				if (type.TypeWithAttributes.IsUserDefinedClass())
				{
					if (_activeTypeInfo == null)
					{
						throw new InvalidOperationException("Trying to serialize UserDefinedClass when TypeInfo was not supplied.");
					}
					_resultIsCacheable = false;
					typeName = _activeTypeInfo.GetRuntimeName(type.TypeWithAttributes);
				}
				else
				{
					typeName = String.Empty;
				}
				_result = "C" + JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(typeName);
				return;
			}

			if (type.TypeWithAttributes.IsExternalDataType())
			{
				VisitExternalDataType(type);
				return;
			}
			// Matched by a substring of the type's name rather than by a predicate, and given TDMS
			// file refnum information directly without consulting RefnumHelpers.
			if (type.VisitedType .GetName().Contains("CoreRuntime.TDMSFileRefnum"))
			{
				this.VisitRefnumCore(RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.TdmsFileRefnum), type.VisitedType);
				return;
			}

			// The same event-registration check also opens VisitRefnum, which serves the
			// refnum-attributed path.
			if (type.VisitedType.IsEventRegistrationRefnum())
			{
				this.VisitRegisterForEventsRefnum(type.VisitedType);
				return;
			}

			HandleNotSupported(type);
		}

		/// <summary>
		/// Writes "{", then each member as its twice-escaped name, ":" and its code in member
		/// order, then "}"; a cluster of a Int32 and b Boolean yields the escaped a with ":iL", a
		/// comma, and the escaped b with ":B". A cluster without members yields "{}".
		/// </summary>
		private void VisitCluster(VisitedValriTor type)
		{
			using (var builder = new PooledStringBuilder())
			{
				builder.Append("{");
				// Set after the first element is written, so a comma precedes every element but
				// the first.
				bool moreThanOneElement = false;
				foreach (var subType in type.VisitedType.GetMembers())
				{
					if (moreThanOneElement)
					{
						builder.Append(",");
					}
					moreThanOneElement = true;
					var elementName = subType.GetName();
					// Each member's code is taken from _result right after its own SerializeCore
					// call, before the next member overwrites it.
					SerializeCore(subType.GetDataType());
					builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(elementName) + ":" + _result);
				}
				builder.Append("}");
				this._result = builder.ToString();
			}
		} 
		
		/// <summary>
		/// Maps each analog waveform to its sample primitive and writes "W" plus that code, so a
		/// Double analog waveform becomes "WfD". Digital waveforms are "WD" with no element, and
		/// any other waveform throws before an element is serialized.
		/// </summary>
		private void VisitWaveform(VisitedValriTor type)
		{
			var waveformType = type.VisitedType;
			var waveformDataType = ValriTor.Unset;
			if (waveformType.IsSingleAnalogWaveform())
			{
				waveformDataType = waveformType.Factory.Single;
			}
			else if (waveformType.IsDoubleAnalogWaveform())
			{
				waveformDataType = waveformType.Factory.Double;
			}
			else if (waveformType.IsUInt8AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.UInt8;
			}
			else if (waveformType.IsInt8AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.Int8;
			}
			else if (waveformType.IsUInt16AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.UInt16;
			}
			else if (waveformType.IsInt16AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.Int16;
			}
			else if (waveformType.IsUInt32AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.UInt32;
			}
			else if (waveformType.IsInt32AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.Int32;
			}
			else if (waveformType.IsUInt64AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.UInt64;
			}
			else if (waveformType.IsInt64AnalogWaveform())
			{
				waveformDataType = waveformType.Factory.Int64;
			}
			else if (waveformType.IsComplexSingleAnalogWaveform())
			{
				waveformDataType = waveformType.Factory.ComplexSingle;
			}
			else if (waveformType.IsComplexDoubleAnalogWaveform())
			{
				waveformDataType = waveformType.Factory.ComplexDouble;
			}
			else if (waveformType.IsDigitalWaveform())
			{
				_result = "WD";
				return;
			}
			else
			{
				HandleNotSupported(type);
			}
			
			// The sample type goes through SerializeCore, so its code can be served from or added
			// to the cache.
			this.SerializeCore(waveformDataType);
			_result = "W" + this._result;
		}
		
		/// <summary>
		/// Event-registration and event refnums are handled first. Otherwise the first helper in
		/// RefnumHelpers whose HandlesRefnumType accepts the type supplies the native information,
		/// so helper order decides when several match, and each Lazy helper is created when it is
		/// tested. Refnums and tagged refnums use the "#" form and tags the "T" form.
		/// </summary>
		private void VisitRefnum(VisitedValriTor type)
		{
			if (type.VisitedType.IsEventRegistrationRefnum())
			{
				VisitRegisterForEventsRefnum(type.VisitedType);
				return;
			}
			
			if (type.VisitedType.IsEvent())
			{
				VisitEventCore(type.VisitedType);
				return;
			}
			
			var refnumHelper = RefnumHelpers.FirstOrDefault(rh => rh.Value.HandlesRefnumType(type.VisitedType));
			if (refnumHelper == null)
			{
				// Thrown as ArgumentException, unlike the NotImplementedException raised for
				// unsupported kinds.
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Don't know how to flatten ValriTor '{0}'.", type.VisitedType));
			}
			var refnumInfo = refnumHelper.Value.GetNativeExecutionInformation(type.VisitedType);
			switch (type.VisitedType.GetRefnumOrTag())
			{
				case RefnumOrTag.Refnum:
				case RefnumOrTag.TaggedRefnum:
					VisitRefnumCore(refnumInfo, type.VisitedType);
					break;
				case RefnumOrTag.Tag:
					VisitTagRefnum(refnumInfo);
					break;
			}
		}
		
		/// <summary>
		/// Writes "T" and the numeric tag type, plus the class name when one is set; the
		/// surrounding quotes are emitted as backslash-quote pairs so the text can sit inside a
		/// JSON string.
		/// </summary>
		private void VisitTagRefnum(RefnumNativeExecutionInformation refnumInfo)
		{
			using (var builder = new PooledStringBuilder("T"))
			{
				builder.Append((int)refnumInfo.TagType);
				if (refnumInfo.ClassName != null)
				{
					builder.Append(":\\\"");	// format: <kind 1>:\"<classname 1>\"
					builder.Append(refnumInfo.ClassName);
					builder.Append("\\\"");		// end: <kind 1>:\"<classname 1>\"
				}
				_result = builder.ToString();
			}
		}
		
		/// <summary>
		/// This visit method is responsible for serializing most refnums, but other methods may
		/// handle other refnum types as well, such as specialized types (e.g. register for events refnum)
		/// or tag refnums.
		/// </summary>
		private void VisitRefnumCore(RefnumNativeExecutionInformation refnumInfo, ValriTor refnumType)
		{
			// Segments are appended in a fixed order, each after a colon: the kind number, the
			// class id for LVObjRefnum, any additional string, the type and class names, the
			// generic parameter codes, and for strict VI refnums the connector block. The kind and
			// the class id are written as the integers of their enum values.
			using (var builder = new PooledStringBuilder("#"))
			{
				builder.Append((int)refnumInfo.RefnumKind);
				if (refnumInfo.RefnumKind == RefnumKind.LVObjRefnum)
				{
					builder.Append(":");
					builder.Append((int)refnumInfo.ClassId);
				}
				if (!string.IsNullOrEmpty(refnumInfo.AdditionalStringToSerialize))
				{
					builder.Append(":");
					builder.Append(refnumInfo.AdditionalStringToSerialize);
				}
				// If only one of the two names is set, neither is written.
				if (refnumInfo.ClassName != null && refnumInfo.TypeName != null)
				{
					builder.Append(":\\\"");	// format: #6:\"<type name>\":\"<class name>\"
					builder.Append(refnumInfo.TypeName);
					builder.Append("\\\":\\\"");
					builder.Append(refnumInfo.ClassName);
					builder.Append("\\\"");		// end: #6:\"<type name>\":\"<class name>\"
				}
				// VI refnums skip generic parameters. For a generic refnum the parameters come
				// from its constraints, with Distinct applied within each constraint only, so a
				// parameter shared by two constraints is written twice.
				if (!refnumType.IsVIRefnum())
				{
					IEnumerable<ValriTor> genericRefnumTypes = refnumType.IsGeneric()
						? refnumType.GetConstraints().SelectMany(c => c.GetGenericParameters().Distinct())
						: refnumType.GetGenericParameters();
					foreach (var nestedType in genericRefnumTypes)
					{
						// The String:String serialization case of refnums is very delicate; reducing the verbosity results in massive breakages!
						builder.Append(":");
						SerializeCore(nestedType);
						builder.Append(this._result);
					}
				}
				// The colon before the block is written here, so SerializeStrictVIRefnum starts
				// directly with the opening brace.
				if (refnumType.IsStrictVIRefnum())
				{
					builder.Append(":");
					this.SerializeStrictVIRefnum(refnumType, builder);
				}

				_result = builder.ToString();
			}
		}
		
		/// <summary>
		/// Builds a JSON-like object with an "A" block of element count, flags and pattern, and a
		/// "P" array with one entry per parameter of the first generic parameter. The
		/// number-of-elements attribute alone decides whether values come from attributes; without
		/// it the defaults are 0, 512 and the encoded connector pane size. Every entry carries n, t
		/// and pt, plus i only with attributes and pos only without them.
		/// </summary>
		private void SerializeStrictVIRefnum(ValriTor refnumType, PooledStringBuilder builder)
		{
			var underlyingVIType = refnumType.GetGenericParameters().First();
			var hasStrictVIAttribute = underlyingVIType.TryGetAttributeValue(NativeDataLibrary.NumberOfElementsName) != null;
			builder.Append("{"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"i\":0,\"pt\":35},{\"n\":\"b\",\"t\":\"iL\",\"i\":1,\"pt\":35}]}
			builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("A"));
			builder.Append(":"); //format {\"A\":
			builder.Append("{"); //format {\"A\":{
			builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("Elements"));
			builder.Append(":"); //format {\"A\":{\"Elements\":
			// When the number-of-elements attribute exists, the flags and pattern attributes are
			// read with GetAttributeValue as well, so they must also be present.
			builder.Append(hasStrictVIAttribute ? underlyingVIType.GetAttributeValue(NativeDataLibrary.NumberOfElementsName).Value.ToString() : "0"); //format {\"A\":{\"Elements\":2,
			builder.Append(",");
			builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("Flags"));
			builder.Append(":"); //format {\"A\":{\"Elements\":2,\"Flags\":
			builder.Append(hasStrictVIAttribute ? underlyingVIType.GetAttributeValue(NativeDataLibrary.FlagsAttributeName).Value.ToString() : 512u.ToString(CultureInfo.InvariantCulture)); //format {\"A\":{\"Elements\":2,\"Flags\":512
			builder.Append(",");
			builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("Pattern"));
			builder.Append(":"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":
			builder.Append(hasStrictVIAttribute ? underlyingVIType.GetAttributeValue(NativeDataLibrary.PatternAttributeName).Value.ToString() : VIRefnumJsonSerializationHelpers.EncodeConnectorPaneSize(underlyingVIType.GetConnectorPaneHeight(), underlyingVIType.GetConnectorPaneWidth())); ////format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502
			builder.Append("}"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502}
			builder.Append(",");
			builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("P"));
			builder.Append(":"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":
			builder.Append("["); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[
			var needsComma = false;
			foreach (var param in underlyingVIType.GetParameters()) 
			{
				if (needsComma)
				{
					builder.Append(",");
				}
				needsComma = true;
				builder.Append('{');  // format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{
				builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("n"));
				builder.Append(":"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":
				builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(param.GetName()));  //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\"
				builder.Append(",");
				builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("t"));
				builder.Append(":"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":
				SerializeCore(param.GetDataType());
				builder.Append(_result);  //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\"
				builder.Append(",");
				uint paramPmapLocation = 0;
				if (hasStrictVIAttribute)
				{
					builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("i"));
					builder.Append(":"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"i\":                                         
					builder.Append(param.GetAttributeValue(NativeDataLibrary.IndexAttributeName).Value.ToString());
					builder.Append(",");
					// The ptab attribute value is parsed with invariant culture and must be a
					// valid uint, otherwise uint.Parse throws.
					paramPmapLocation = uint.Parse(param.GetAttributeValue(NativeDataLibrary.PtabAttributeName).Value.ToString(), CultureInfo.InvariantCulture);
				}
				else
				{
					// Without attributes the ptab value is computed from the parameter, and a pos
					// field is added further down.
					paramPmapLocation = VIRefnumJsonSerializationHelpers.GetPtabValue(param);
				}
				builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("pt"));
				builder.Append(":");  //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"i\":0,\"pt\":
				builder.Append(paramPmapLocation);  //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"i\":0,\"pt\":35
				if (!hasStrictVIAttribute)
				{
					builder.Append(",");
					builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("pos"));
					builder.Append(":");
					builder.Append(VIRefnumJsonSerializationHelpers.EncodeConnectorPanePositionValue(param.GetName()));  //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"pt\":35,\"pos\":1
				}
				builder.Append('}');
			} //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"i\":0,\"pt\":35},{\"n\":\"b\",\"t\":\"iL\",\"i\":1,\"pt\":35}
			builder.Append("]"); //format {\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"i\":0,\"pt\":35},{\"n\":\"b\",\"t\":\"iL\",\"i\":1,\"pt\":35}]
			builder.Append("}"); //{\"A\":{\"Elements\":2,\"Flags\":512,\"Pattern\":9502},\"P\":[{\"n\":\"a\",\"t\":\"iL\",\"i\":0,\"pt\":35},{\"n\":\"b\",\"t\":\"iL\",\"i\":1,\"pt\":35}]}
		}
		
		/// <inheritdoc />
		public override void VisitSignedFixedPoint(VisitedValriTor type)
		{
			// All six fixed-point visitors share one encoder, and VisitAnyFixedPoint itself tells
			// complex from real.
			VisitAnyFixedPoint(type);
		}

		/// <inheritdoc />
		public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
		{
			VisitAnyFixedPoint(type);
		}

		/// <inheritdoc />
		public override void VisitBigFixedPoint(VisitedValriTor type)
		{
			VisitAnyFixedPoint(type);
		}

		/// <inheritdoc />
		public override void VisitBigComplexFixedPoint(VisitedValriTor type)
		{
			VisitAnyFixedPoint(type);
		}

		/// <inheritdoc />
		public override void VisitUnsignedFixedPoint(VisitedValriTor type)
		{
			VisitAnyFixedPoint(type);
		}

		/// <inheritdoc />
		public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
		{
			VisitAnyFixedPoint(type);
		}
		
		/// <inheritdoc />
		public override void VisitGeneric(VisitedValriTor type)
		{
			if (type.VisitedType.IsGenericParameter())
			{
				// This wraps the void code, labelled with the escaped generic name, so the
				// output never depends on an earlier result.
				_result = "(" + JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(type.VisitedType.GetGenericName()) + ":" + "v" + ")";
			}
			else if (type.VisitedType.HasRefnumAttribute())
			{
				// Refnum-attributed generics are encoded by VisitRefnum, the same as attributed
				// refnums.
				VisitRefnum(type);
			}
			else
			{
				// Any other generic gets the plain void code.
				_result = "v";
			}
		}
		
		/// <inheritdoc />
		public override void VisitTypedef(VisitedValriTor type)
		{
			// The underlying type is serialized first because the name wrapper is built around
			// _result; a typedef named N over Int32 becomes "(", the escaped N, ":iL" and ")".
			SerializeCore(type.VisitedType.GetUnderlyingType());
			string typedefName = type.VisitedType.GetTypedefName();

			_result = "(" + JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(typedefName) + ":" + _result + ")";
		}

		/// <inheritdoc />
		public override void VisitAttributed(VisitedValriTor type)
		{
			// Checks run in order, so a namespace name forwards to the attributed type even when a
			// refnum or typedef attribute is also present. The forwarded visit keeps
			// TypeWithAttributes, so later checks such as overflow or user-defined class still see
			// the original attributes.
			if (type.VisitedType.HasNamespaceName())
			{
				DispatchToType(new VisitedValriTor(type.VisitedType.GetAttributedType(), type.TypeWithAttributes));
			}
			else if (type.VisitedType.HasRefnumAttribute())
			{
				VisitRefnum(type);
			}
			else if (type.VisitedType.IsTypedef())
			{
				VisitTypedef(type);
			}
			else
			{
				DispatchToType(new VisitedValriTor(type.VisitedType.GetAttributedType(), type.TypeWithAttributes));
			}
		}
		
		/// <summary>
		/// Drops members registered as an event source and writes "#23" alone when none remain.
		/// Otherwise it writes "#23:{", then for each member its event code, a comma and its
		/// encoding, with entries separated by ";", then "}". A field member is unwrapped to its
		/// data type, and a member without its own event code gets 1000; two events with codes 5
		/// and 7 give "#23:{5,", the first event, ";7,", the second event, then "}".
		/// </summary>
		private void VisitRegisterForEventsRefnum(ValriTor type)
		{
			// Set after the first entry is written, so a semicolon precedes every entry but the
			// first.
			bool firstItem = false;
			var fields = type.GetMembers()
				.Where(m => !m.IsTypeRegisteredAsEventSource());

			if (fields.Any())
			{
				using (var builder = new PooledStringBuilder("#23:{"))
				{
					foreach (var niField in fields)
					{
						var field = niField.IsField() ? niField.GetDataType() : niField;

						if (firstItem)
						{
							builder.Append(";");
						}
						firstItem = true;

						uint evtCode = field.HasRefnumEventCode()
							? field.GetRefnumEventCode()
							: 1000u;

						builder.Append(evtCode);
						builder.Append(",");
						this.VisitRegisterForEventsMember(field, builder);
					}
					builder.Append("}");
					_result = builder.ToString();
				}
			}
			else
			{
				_result = "#23";
			}
		}
		
		/// <summary>
		/// Visits the register for events member.
		/// </summary>
		/// <param name="member">The member.</param>
		/// <param name="builder">The builder.</param>
		/// <exception cref="System.ArgumentException">
		/// event cluster must not be empty.
		/// or
		/// event registration refnum can only contain events, arrays of events, or
		/// clusters of either
		/// </exception>
		private void VisitRegisterForEventsMember(ValriTor member, PooledStringBuilder builder)
		{
			// Recurses with the caller's builder, so nested output lands in place: events append
			// VisitEventCore's result, clusters write twice-escaped names with ":" and comma
			// separators inside braces, and arrays write "[", the rank, "," and the element. A
			// cluster with no members, or any other kind, throws ArgumentException.
			if (member.IsEvent())
			{
				this.VisitEventCore(member);
				builder.Append(_result);
				return;
			}

			if (member.IsCluster())
			{
				builder.Append("{");
				bool isFirst = false;
				// grab the fields
				if (!member.GetMembers().Any())
				{
					throw new ArgumentException("event cluster must not be empty.");
				}
				foreach (var innerMember in member.GetMembers())
				{
					if (isFirst)
					{
						builder.Append(",");
					}
					isFirst = true;
					var elementName = innerMember.GetName();
					builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(elementName) + ":");
					this.VisitRegisterForEventsMember(innerMember.GetDataType(), builder);
				}
				builder.Append("}");
				return;
			}

			if (member.IsArray())
			{
				builder.Append("[" + member.GetRank() + ",");
				// Takes the element with GetElementTypeUsingEphemeral and writes only the rank,
				// never bounds.
				this.VisitRegisterForEventsMember(member.GetElementTypeUsingEphemeral(), builder);
				builder.Append("]");
				return;
			}

			throw new ArgumentException("event registration refnum can only contain events, arrays of events, or clusters of either");
		}
		
		/// <summary>
		/// Code is "fx" or "cf", then "o" or "p", a sign, the sum of left and right, ";" and the
		/// left value. "o" needs both IsAnyFixedPoint on the visited type and IsOverflowIncluded on
		/// the attributed type. Example: signed with left 4, right 12 and overflow included gives
		/// "fxo-16;4"; unsigned with left 8, right 0 and no overflow gives "fxp+8;8".
		/// </summary>
		private void VisitAnyFixedPoint(VisitedValriTor visitedType)
		{
			ValriTor type = visitedType.VisitedType;
			string typeCode = "fx";
			if (type.IsAnyComplexFixedPoint())
			{
				typeCode = "cf";
			}
			string overflowIndicator = type.IsAnyFixedPoint() && visitedType.TypeWithAttributes.IsOverflowIncluded() ? "o" : "p";

			this._result = typeCode + overflowIndicator + (type.IsSigned() ? "-" : "+") + (type.GetLeft() + type.GetRight()) + ";" + type.GetLeft();
		}
		
		private void VisitExternalDataType(VisitedValriTor type)
		{
			// Only the three ActiveX forms have codes, all prefixed "x:"; any other external data
			// type throws.
			if (type.TypeWithAttributes.IsActiveXVariant())
			{
				_result = "x:o"; // 'x' for externaldata, 'o' for ole variant
			}
			else if (type.TypeWithAttributes.IsActiveXIDispatch())
			{
				_result = "x:d"; // 'x' for externaldata, 'd' for idispatch
			}
			else if (type.TypeWithAttributes.IsActiveXIUnknown())
			{
				_result = "x:u"; // 'x' for externaldata, 'u' for iunknown
			}
			else
			{
				HandleNotSupported(type);
			}
		}
		
		/// <summary>
		/// General statement that can be used for default case statements in the switch.
		/// </summary>
		/// <param name="currentType">Current NI Type which is not handled.</param>
		/// <exception cref="System.NotImplementedException"> Type not handled.</exception>
		private static void HandleNotSupported(VisitedValriTor currentType)
		{
			// Always throws, naming the visited type's string form in the message.
			throw new NotImplementedException(
				(string.Format(CultureInfo.InvariantCulture, "The type <{0}> isn't supported!", currentType.VisitedType)));
		}
	}
}
