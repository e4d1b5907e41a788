/*
 * Turns a ValriTor type description into the compact text code used for JSON RPC, by visiting the
 * type and building the code in the shared _result field. SerializeType creates a fresh walker,
 * and SerializeCore either takes a cached code from the JsonSerializedTypeCache or dispatches to a
 * Visit method. Composite visitors recurse through SerializeCore for each child and read _result
 * straight after each call, before the next child overwrites it. Scalars map to fixed strings,
 * while arrays, clusters, enums, typedefs, waveforms, events and refnums wrap their children's
 * codes in brackets and separators. Types that reach HandleNotSupported throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.VI;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.NativeTarget.Serialization
{
    /// <summary>
    /// Type walker class used for serializing types for json RPC.  Outputs the
    /// serialized data on the _result.  This is intended to mirror the JSON RPC
    /// portion of nilv_NativeExecUtilities.lvlib:BaseValriTor - Make JSON Serialized Data.vi
    /// </summary>
    class JsonTypeSerializationTypeWalker : BaseValriTorWalker
    {
        /// <summary>
        /// Shared cache of already serialized codes. SerializeCore consults it before visiting and
        /// fills it afterwards, so a type already in it is not walked again.
        /// </summary>
        private JsonSerializedTypeCache TypeCache { get; }
        /// <summary>
        /// Gets a function that will return the NativeExecutionJsonSerializerHelper for certain refnum kinds
        /// </summary>
        private Func<ValriTor, IRefnumNativeExecutionJsonSerializerHelper> GetRefnumHelper { get; }
        /// <summary>
        /// Code of the most recently serialized type. Visit methods leave their answer here, and
        /// callers must copy it before the next SerializeCore call replaces it.
        /// </summary>
        private string _result;
        /// <summary>
        /// Source of runtime names for user defined classes. It may be null, in which case
        /// serializing such a class throws InvalidOperationException.
        /// </summary>
        private IJsonSourceBasedTypeInfo _activeTypeInfo;

        /// <summary>
        /// Serialize the ValriTor and return the serialized string.
        /// </summary>
        /// <param name="type">Type to serialize.</param>
        /// <param name="typeCache">Dictionary of types to serialized types</param>
        /// <param name="typeInfo">IJsonSourceBasedTypeInfo to serialize the type.</param>
        /// <param name="getRefnumHelper">A function to get the IRefnumNativeExecutionJsonSerializerHelper
        /// for a certain refnum type</param>
        /// <param name="needsQuoting">True to escape the result.</param>
        /// <returns>Serialized type.</returns>
        public static string SerializeType(ValriTor type, 
            JsonSerializedTypeCache typeCache, 
            IJsonSourceBasedTypeInfo typeInfo,
            Func<ValriTor, IRefnumNativeExecutionJsonSerializerHelper> getRefnumHelper,
            bool needsQuoting)
        {
            // A new walker is made per call, so _resultIsCacheable starts true for each top-level
            // request, and an uncacheable class in one request does not affect another.
            JsonTypeSerializationTypeWalker typeSerializer = new JsonTypeSerializationTypeWalker(typeCache, typeInfo, getRefnumHelper);
            typeSerializer.SerializeCore(type);
            // With needsQuoting the finished code is passed through JsonSerializationHelper.Quote;
            // otherwise it is returned as built.
            return needsQuoting ? JsonSerializationHelper.Quote(typeSerializer._result) : typeSerializer._result;
        }

        private JsonTypeSerializationTypeWalker(JsonSerializedTypeCache typeCache, 
            IJsonSourceBasedTypeInfo typeInfo,
            Func<ValriTor, IRefnumNativeExecutionJsonSerializerHelper> getRefnumHelper)
        {
            TypeCache = typeCache;
            _activeTypeInfo = typeInfo;
            GetRefnumHelper = getRefnumHelper;
        }

        /// <summary>
        /// Entry point for the top-level type and most child types. A cache hit skips the visit
        /// entirely; a miss visits the type and then stores the code, unless something earlier in
        /// this walk cleared _resultIsCacheable.
        /// </summary>
        private void SerializeCore(ValriTor type)
        {
            if (TypeCache.TryGetSerializedType(type, out string serialized))
            {
                _result = serialized;
            }
            else
            {
                DispatchToType(new VisitedValriTor(type));
                if (_resultIsCacheable) 
                {
                    // Takes the string the cache returns as the result, rather than the freshly
                    // built one.
                    _result = TypeCache.AddTypeToCacheIfMissing(type, _result);
                }
            }
        }

        /// <summary>
        /// Starts true and is set false only in the user defined class branch of VisitComposite,
        /// and it is never reset. Once a class is met, every type whose SerializeCore finishes
        /// later in the same walk is also kept out of the cache. This includes the enclosing types,
        /// whose codes contain that class name too.
        /// </summary>
        private bool _resultIsCacheable = true;

        /// <summary>
        /// Kinds without type properties have no code here and go straight to HandleNotSupported.
        /// </summary>
        protected override void VisitKindWithNoTypeProperties(VisitedValriTor type)
        {
            HandleNotSupported(type);
        }

        /// <inheritdoc/>
        public override void VisitBoolean(VisitedValriTor type) => _result = "B";

        /// <inheritdoc/>
        public override void VisitInt8(VisitedValriTor type) => _result = "iB";

        /// <inheritdoc/>
        public override void VisitInt16(VisitedValriTor type) => _result = "iW";

        /// <inheritdoc/>
        public override void VisitInt32(VisitedValriTor type) => _result = "iL";

        /// <inheritdoc/>
        public override void VisitInt64(VisitedValriTor type) => _result = "iQ";

        /// <inheritdoc/>
        public override void VisitUInt8(VisitedValriTor type) => _result = "uB";

        /// <inheritdoc/>
        public override void VisitUInt16(VisitedValriTor type) => _result = "uW";

        /// <inheritdoc/>
        public override void VisitUInt32(VisitedValriTor type) => _result = "uL";

        /// <inheritdoc/>
        public override void VisitUInt64(VisitedValriTor type) => _result = "uQ";

        /// <inheritdoc/>
        public override void VisitSingle(VisitedValriTor type) => _result = "fS";

        /// <inheritdoc/>
        public override void VisitDouble(VisitedValriTor type) => _result = "fD";

        /// <inheritdoc/>
        public override void VisitExtended(VisitedValriTor type) => _result = "fX";

        /// <inheritdoc/>
        public override void VisitComplexSingle(VisitedValriTor type) => _result = "cS";

        /// <inheritdoc/>
        public override void VisitComplexDouble(VisitedValriTor type) => _result = "cD";

        /// <inheritdoc/>
        public override void VisitVoid(VisitedValriTor type) => _result = "v";

        /// <inheritdoc/>
        public override void VisitString(VisitedValriTor type) => _result = "S";

        /// <inheritdoc/>
        public override void VisitPointer(VisitedValriTor type)
        {
            // Serializes the target type first, then prefixes "&"; for example, a pointer to Int32
            // becomes "&iL".
            SerializeCore(type.VisitedType.GetDereferenceType());
            _result = "&" + _result;
        }

        /// <inheritdoc/>
        public override void VisitVariableArray(VisitedValriTor type) => VisitSizedArray(type);

        /// <inheritdoc/>
        public override void VisitSizedArray(VisitedValriTor type)
        {
            ValriTor visitedType = type.VisitedType;

            // The prefix starts with "[" and the rank, so a 2D variable array of Int32 ends up as
            // "[2,iL]".
            string prefix = "[" + visitedType.GetRank();
            if (visitedType.IsFixedSizeArray())
            {
                uint? fixedOneDimSize = visitedType.TryGetOneDimFixedSize();
                // A fixed-size array whose one-dimension size is 0 and whose element is a cluster
                // is written like a variable array, without the "#" marker and bounds.
                if (!(fixedOneDimSize == 0 && visitedType.GetElementType().IsCluster()))
                {
                    prefix += "#";
                    // Walks the nested array levels through GetDereferenceType and appends each
                    // upper bound. For a 1D fixed array of doubles with upper bound 5, the prefix
                    // becomes "[1#,5" and the code "[1#,5,fD]".
                    for (var t = visitedType; t.IsArray(); t = t.GetDereferenceType())
                    {
                        // Asserts that every level the loop passes is also fixed size.
                        Log.Assert((uint)0x741124B0, t.IsFixedSizeArray(), "If any dimension of an array is fixed size, all dimensions must be fixed size.");
                        prefix += "," + t.GetUpperBound().ToString(CultureInfo.InvariantCulture);
                    }
                }
            }

            // The element code is wrapped as the prefix, a comma, the element code and a closing
            // bracket.
            SerializeCore(visitedType.GetElementType());
            _result = prefix + "," + _result + "]";
        }

        /// <inheritdoc/>
        public override void VisitEvent(VisitedValriTor type) => VisitEventCore(type.TypeWithAttributes);

        /// <summary>
        /// We do the core work in a non virtual core method so it is callable by composite types.
        /// </summary>
        private void VisitEventCore(ValriTor type)
        {
            // Builds "#", the tag type, ":" and the twice escaped label, then an optional filter
            // ID and an optional target code, each after a colon. The tag type stays 0 only when a
            // UDR is neither a refnum nor a strict refnum, which is asserted against.
            int tagType = 0;
            string label;
            string filterID;

            // UDR event types take their label and filter ID from their refnum attributes, and the
            // refnum kind selects tag type 20 or 21.
            if (RefnumAttributes.IsUdrEventType(type))
            {
                RefnumAttributes.GetUdrEventRefnumAttributes(type, out RefnumOrTag refnumOrTag, out label, out filterID);

                if (refnumOrTag == RefnumOrTag.Refnum)
                {
                    tagType = 20;
                }
                else if (refnumOrTag == RefnumOrTag.StrictRefnum)
                {
                    tagType = 21;
                }
                else
                {
                    Log.Assert((uint)0x4E1AFEFA, false, "UDRs must be refnums or tagged refnums for event support");
                }
            }
            else
            {
                // Built-in user events use the type's user-defined name and no filter ID, so the
                // filter segment is left out.
                label = type.GetUserDefinedName();
                filterID = null;
                tagType = 25;  //#define tt_BuiltinUserEvent  25 in nidataref.h
            }

            using (var builder = PooledStringBuilder.GetInstance())
            {
                builder.Append("#");
                builder.Append(tagType);
                builder.Append(":");
                builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(label));

                if (filterID != null)
                {
                    builder.Append(":");
                    builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(filterID));
                }

                // Only the first parameter is serialized, as the event's target data type. Its
                // code is copied into the builder straight after SerializeCore, because any later
                // call would replace _result.
                if (type.GetParameters().Any())
                {
                    //There is only a target for an event, the rest should be garbage (which are typically containers of families)
                    ValriTor target = type.GetParameters().First();
                    builder.Append(":");
                    SerializeCore(target.GetDataType());
                    builder.Append(_result);
                }

                // For a built-in event whose target is Int32, the result reads "#25:", then the
                // escaped label, then ":iL".
                _result = builder.ToString();
            }
        }

        /// <inheritdoc/>
        public override void VisitEnumeration(VisitedValriTor type)
        {
            // Builds "<<", a size code chosen from the underlying integer kind, the enum name
            // quoted and escaped once, and each member name escaped twice, all comma separated,
            // followed by ">>".
            using (var builder = PooledStringBuilder.GetInstance())
            {
                builder.Append("<<");

                // enum = enum + |-> EnumName
                //             |-> Name::"Item0";
                //             |-> Name::"Item1";
                //             |-> ...
                //             -> Name::"ItemN";
                ValriTor enumSubType = type.VisitedType.GetDataType();
                string sId = null;
                // Only U8, U16 and U32 backings have a code; any other kind trips the assert.
                switch (enumSubType.GetKind())
                {
                    case ValriTorKind.UInt8: 
                        sId = "eB"; 
                        break;
                    case ValriTorKind.UInt16: 
                        sId = "eW"; 
                        break;
                    case ValriTorKind.UInt32: 
                        sId = "eL"; 
                        break;
                    default: 
                        Log.Assert((uint)0xD3A26CEB, false, "Enums can only be U8, U16 or U32");
                        break;
                }

                builder.Append(sId);
                builder.Append(",");

                string enumTypeName = type.VisitedType.GetName();
                // The enum name is quoted before a single escape, while member names go through
                // the twice-escaping helper.
                builder.Append(JsonSerializationHelper.EscapeStringLiteral(JsonSerializationHelper.Quote(enumTypeName), false));

                // An enum with no members yields just the size code and the name between the angle
                // brackets.
                foreach (ValriTor member in type.VisitedType.GetMembers())
                {
                    builder.Append(",");
                    string memberName = member.GetName();
                    builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(memberName));
                }

                builder.Append(">>");
                _result = builder.ToString();
            }
        }

        /// <inheritdoc/>
        public override void VisitComposite(VisitedValriTor type)
        {
            // The tests run in a fixed order and the first match decides the code, so a type
            // passing several tests takes the earlier branch. Paths, timestamps, digital tables,
            // pointer-sized integers and variants map to fixed strings.
            if (type.VisitedType.IsPath()) // Path = LStrHandle
            {
                _result = "P";
            }
            else if (type.VisitedType.IsCluster())
            {
                VisitCluster(type);
            }
            else if (type.VisitedType.IsTimestamp())
            {
                _result = "MT";
            }
            else if (type.VisitedType.IsWaveform())
            {
                VisitWaveform(type);
            }
            else if (type.VisitedType.IsDigitalTable())
            {
                _result = "MD";
            }
            else if (type.VisitedType.IsUIntPointer())
            {
                _result = "uP";
            }
            else if (type.VisitedType.IsIntPointer())
            {
                _result = "iP";
            }
            else if (type.VisitedType.IsVariant())
            {
                _result = "V";
            }
            else if (type.TypeWithAttributes.IsUserDefinedClassOrGObject())
            {
                // Both class kinds in this branch are written as "C" followed by the twice escaped
                // name.
                string typeName;
                if (type.TypeWithAttributes.IsUserDefinedClass())
                {
                    if (_activeTypeInfo == null)
                    {
                        throw new InvalidOperationException("Trying to serialize UserDefinedClass when TypeInfo was not supplied.");
                    }

                    // The runtime name comes from the active type info, not from the type itself.
                    // The same ValriTor can therefore map to different codes, so this result must
                    // not be cached.
                    _resultIsCacheable = false;
                    typeName = _activeTypeInfo.GetRuntimeName(type.TypeWithAttributes);
                }
                else
                {
                    typeName = String.Empty;
                }

                _result = "C" + JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(typeName);
            }
            else if (type.TypeWithAttributes.IsExternalDataType())
            {
                VisitExternalDataType(type);
            }
            else if (type.VisitedType.GetName().Contains("CoreRuntime.TDMSFileRefnum"))
            {
                // TDMS file refnums are recognised by a substring of the type name and serialized
                // as a refnum of kind TdmsFileRefnum.
                VisitRefnumCore(
                    RefnumNativeExecutionInformation.FormRefnumInfoForRefnum(RefnumKind.TdmsFileRefnum),
                    type.VisitedType);
            }
            else if (EventDataTypes.IsEventRegistrationReference(type.VisitedType))
            {
                // Event registration references are also handled in VisitRefnum, so they serialize
                // the same way whichever visit reaches them.
                VisitRegisterForEventsReference(type.VisitedType);
            }
            else
            {
                // Any composite that matches none of the tests above throws
                // NotImplementedException.
                HandleNotSupported(type);
            }
        }

        /// <summary>
        /// Writes "{", then name:code pairs separated by commas, then "}". A cluster with fields a
        /// (Int32) and b (String) yields escaped a, ":iL,", escaped b and ":S" inside braces. An
        /// empty cluster gives "{}".
        /// </summary>
        private void VisitCluster(VisitedValriTor type)
        {
            using(var builder = PooledStringBuilder.GetInstance())
            {
                builder.Append("{");

                // Despite its name, isFirst becomes true after the first member and from then on
                // puts a comma before each later member.
                bool isFirst = false;
                foreach (var member in type.VisitedType.GetMembers())
                {
                    if (isFirst) builder.Append(",");
                    isFirst = true;

                    var name = member.GetName();
                    // The member's code is appended right after SerializeCore, before the next
                    // member overwrites _result.
                    SerializeCore(member.GetDataType());
                    builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(name) + ":" + _result);
                }

                builder.Append("}");
                _result = builder.ToString();
            }
        }

        /// <summary>
        /// Picks the sample type for each analog waveform kind, serializes it and prefixes "W", so
        /// a double waveform becomes "WfD". Digital waveforms return "WD" directly without
        /// recursion. Unrecognised kinds throw before dataType is used.
        /// </summary>
        private void VisitWaveform(VisitedValriTor type)
        {
            var visitedType = type.VisitedType;
            ValriTor dataType = ValriTor.Unset;
            if (visitedType.IsSingleAnalogWaveform()) dataType = visitedType.Factory.Single;
            else if (visitedType.IsDoubleAnalogWaveform()) dataType = visitedType.Factory.Double;
            else if (visitedType.IsUInt8AnalogWaveform()) dataType = visitedType.Factory.UInt8;
            else if (visitedType.IsInt8AnalogWaveform()) dataType = visitedType.Factory.Int8;
            else if (visitedType.IsUInt16AnalogWaveform()) dataType = visitedType.Factory.UInt16;
            else if (visitedType.IsInt16AnalogWaveform()) dataType = visitedType.Factory.Int16;
            else if (visitedType.IsUInt32AnalogWaveform()) dataType = visitedType.Factory.UInt32;
            else if (visitedType.IsInt32AnalogWaveform()) dataType = visitedType.Factory.Int32;
            else if (visitedType.IsUInt64AnalogWaveform()) dataType = visitedType.Factory.UInt64;
            else if (visitedType.IsInt64AnalogWaveform()) dataType = visitedType.Factory.Int64;
            else if (visitedType.IsComplexSingleAnalogWaveform()) dataType = visitedType.Factory.ComplexSingle;
            else if (visitedType.IsComplexDoubleAnalogWaveform()) dataType = visitedType.Factory.ComplexDouble;
            else if (visitedType.IsDigitalWaveform()) { _result = "WD"; return; } // Digital waveform of fixed type.
            else HandleNotSupported(type);

            SerializeCore(dataType);
            _result = "W" + _result;
        }

        private void VisitRefnum(VisitedValriTor type)
        {
            // Event registration references and events go to their own writers. Other refnums need
            // a helper from GetRefnumHelper to supply the native execution information.
            if (EventDataTypes.IsEventRegistrationReference(type.VisitedType))
            {
                VisitRegisterForEventsReference(type.VisitedType);
            }
            else if (type.VisitedType.IsEvent())
            {
                VisitEventCore(type.VisitedType);
            }
            else
            {
                var refnumHelper = GetRefnumHelper(type.VisitedType);
                // With no helper, the walker serializes SolvaNia.GenericRefnum instead, which
                // leaves its code in _result.
                if (refnumHelper == null)
                {
                    // Workaround as we don't know what native data type this is
                    SerializeCore(SolvaNia.GenericRefnum);
                    return;
                }

                var refnumInfo = refnumHelper.GetNativeExecutionInformation(type.VisitedType);
                // Tags go to the "T" form, while refnums and strict refnums go to the "#" form.
                RefnumOrTag refnumOrTag = RefnumAttributes.GetRefnumOrTag(type.VisitedType);
                switch (refnumOrTag)
                {
                    case RefnumOrTag.Tag:
                        VisitTagRefnum(refnumInfo);
                        break;

                    case RefnumOrTag.Refnum:
                    case RefnumOrTag.StrictRefnum:
                        VisitRefnumCore(refnumInfo, type.VisitedType);
                        break;
                }
            }
        }

        private void VisitTagRefnum(RefnumNativeExecutionInformation refnumInfo)
        {
            // Writes "T" and the numeric tag type. When a class name is present, it adds a colon
            // and the name between quotes.
            using (var builder = PooledStringBuilder.GetInstance("T"))
            {
                builder.Append((int)refnumInfo.TagType);
                if (refnumInfo.ClassName != null)
                {
                    // The quotes are emitted as backslash-escaped quote characters, matching the
                    // twice-escaped strings used elsewhere in the code.
                    builder.Append(":\\\"");
                    builder.Append(refnumInfo.ClassName);
                    builder.Append("\\\"");
                }
                _result = builder.ToString();
            }
        }

        private void VisitRefnumCore(
            RefnumNativeExecutionInformation refnumInfo, 
            ValriTor refnumType)
        {
            // Writes "#" and the numeric refnum kind, then optional colon-separated parts in a
            // fixed order: the class ID for class-instance refnums, any additional string, the
            // type and class names, the generic parameter codes, and the strict VI description.
            using (var builder = PooledStringBuilder.GetInstance("#"))
            {
                builder.Append((int)refnumInfo.RefnumKind);
                if (refnumInfo.RefnumKind == RefnumKind.UDClassInstanceRefnum)
                {
                    builder.Append(":");
                    builder.Append((int)refnumInfo.ClassId);
                }
                if (!string.IsNullOrEmpty(refnumInfo.AdditionalStringToSerialize))
                {
                    builder.Append(":");
                    builder.Append(refnumInfo.AdditionalStringToSerialize);
                }
                // Type and class names are written only as a pair; if either is null, both are
                // left out.
                if (refnumInfo.ClassName != null && refnumInfo.TypeName != null)
                {
                    builder.Append(":\\\"");
                    builder.Append(refnumInfo.TypeName);
                    builder.Append("\\\":\\\"");
                    builder.Append(refnumInfo.ClassName);
                    builder.Append("\\\"");
                }
                if (!refnumType.IsVIReference())
                {
                    // VI reference subtypes are only used for error reporting (for now), so don't serialize.
                    var genericParameters = !refnumType.IsGeneric()
                        ? refnumType.GetGenericParameters()
                        : refnumType.GetConstraints().SelectMany(c => c.GetGenericParameters().Distinct());
                    // A non-generic refnum lists its own generic parameters, while a generic one
                    // lists the distinct parameters of each constraint in turn. Each is serialized
                    // and appended after a colon as soon as SerializeCore returns.
                    foreach (var genericParam in genericParameters)
                    {
                        builder.Append(":");
                        SerializeCore(genericParam);
                        builder.Append(_result);
                    }
                }

                // Strict VI references add a connector-pane description after all the generic
                // parameters.
                if (refnumType.IsStrictVIReference())
                {
                    builder.Append(":");
                    SerializeStrictVIRefnum(refnumType, builder);
                }

                _result = builder.ToString();
            }
        }

        /// <summary>
        /// Appends directly to the caller's builder an object with two keys: A holds Elements,
        /// Flags and Pattern, and P holds one entry per parameter of the first generic parameter.
        /// When that parameter carries the number-of-elements attribute, the values come from
        /// attributes. Otherwise they are computed from the connector pane, with Elements 0 and
        /// Flags 0x200 as defaults.
        /// </summary>
        private void SerializeStrictVIRefnum(ValriTor refnumType, PooledStringBuilder builder)
        {
            // Uses the first generic parameter as the state constraint; First throws if there is
            // none.
            var stateConstraint = refnumType.GetGenericParameters().First();
            // The number-of-elements attribute alone decides whether Flags, Pattern and every
            // parameter's index and ptab are also read from attributes, so those must be present
            // whenever it is.
            var hasAttributes = stateConstraint.TryGetAttributeValue(NativeDataLibrary.NumberOfElementsName).HasValue;

            builder.Append("{");
            builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("A"));
            builder.Append(":");
            builder.Append("{");
            builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("Elements"));
            builder.Append(":");
            builder.Append(hasAttributes
                    ? stateConstraint.GetAttributeValue(NativeDataLibrary.NumberOfElementsName).Value.ToString()
                    : "0");
            builder.Append(",");
            builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("Flags"));
            builder.Append(":");
            builder.Append(hasAttributes
                    ? stateConstraint.GetAttributeValue(NativeDataLibrary.FlagsAttributeName).Value.ToString()
                    : 0x200.ToString(CultureInfo.InvariantCulture));
            builder.Append(",");
            builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("Pattern"));
            builder.Append(":");
            builder.Append(hasAttributes ? stateConstraint.GetAttributeValue(NativeDataLibrary.PatternAttributeName).Value.ToString() :
                    VIRefnumJsonSerializationHelpers.EncodeConnectorPaneSize(
                        stateConstraint.GetConnectorPaneHeight(),
                        stateConstraint.GetConnectorPaneWidth()));
            builder.Append("}");

            builder.Append(",");

            builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("P"));
            builder.Append(":");
            builder.Append("[");
            // isFirst works as in VisitCluster: the comma goes before every entry after the first.
            bool isFirst = false;
            foreach (var parameter in stateConstraint.GetParameters())
            {
                if (isFirst) builder.Append(",");
                    isFirst = true;

                builder.Append('{');
                builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("n"));
                builder.Append(":");
                builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(parameter.GetName()));
                builder.Append(",");
                builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("t"));
                builder.Append(":");
                // The parameter's type code is copied out of _result at once, before the loop's
                // next SerializeCore call.
                SerializeCore(parameter.GetDataType());
                builder.Append(_result);
                builder.Append(",");

                uint paramPtab = 0;
                // With attributes, the entry gains an i key, and pt is parsed from the ptab
                // attribute text with the invariant culture. Without attributes, pt comes from
                // GetPtabValue.
                if (hasAttributes)
                {
                    builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("i"));
                    builder.Append(":");
                    builder.Append(parameter.GetAttributeValue(NativeDataLibrary.IndexAttributeName).Value.ToString());
                    builder.Append(",");
                    paramPtab = uint.Parse(parameter.GetAttributeValue(NativeDataLibrary.PtabAttributeName).Value.ToString(), CultureInfo.InvariantCulture);
                }
                else
                {
                    paramPtab = VIRefnumJsonSerializationHelpers.GetPtabValue(parameter);
                }
                builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("pt"));
                builder.Append(":");
                builder.Append(paramPtab);

                // Only computed entries get a pos key, holding the connector-pane position encoded
                // from the parameter name.
                if (!hasAttributes)
                {
                    builder.Append(",");
                    builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization("pos"));
                    builder.Append(":");
                    builder.Append(VIRefnumJsonSerializationHelpers.EncodeConnectorPanePositionValue(parameter.GetName()));
                }
                builder.Append('}');
            }
            builder.Append("]");
            builder.Append("}");
        }

        /// <inheritdoc/>
        public override void VisitSignedFixedPoint(VisitedValriTor type) => VisitAnyFixedPoint(type);

        /// <inheritdoc/>
        public override void VisitSignedComplexFixedPoint(VisitedValriTor type) => VisitAnyFixedPoint(type);

        /// <inheritdoc/>
        public override void VisitBigFixedPoint(VisitedValriTor type) => VisitAnyFixedPoint(type);

        /// <inheritdoc/>
        public override void VisitBigComplexFixedPoint(VisitedValriTor type) => VisitAnyFixedPoint(type);

        /// <inheritdoc/>
        public override void VisitUnsignedFixedPoint(VisitedValriTor type) => VisitAnyFixedPoint(type);

        /// <inheritdoc/>
        public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type) => VisitAnyFixedPoint(type);

        /// <inheritdoc/>
        public override void VisitGeneric(VisitedValriTor type)
        {
            if (type.VisitedType.IsGenericParameter())
            {
                // The code has the form "(\"genericName\":v)": the void code, as for the other
                // generics below, so it never depends on an earlier result.
                _result = "(" + JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(type.VisitedType.GetGenericName()) + ":" + "v" + ")";
            }
            else if(type.VisitedType.HasRefnumAttribute())
            {
                // Generic types carrying a refnum attribute serialize as refnums; any other
                // non-parameter generic becomes the void code "v".
                VisitRefnum(type);
            }
            else
            {
                _result="v"; // void pointer
            }
        }

        /// <inheritdoc/>
        public override void VisitTypedef(VisitedValriTor type)
        {
            // The underlying type is serialized first, then wrapped with the typedef name, so a
            // typedef over Int32 gives "(", the escaped name, ":iL)".
            SerializeCore(type.VisitedType.GetUnderlyingType());
            string typeName = type.VisitedType.GetTypedefName();
            _result = "(" + JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(typeName) + ":" + _result + ")";
        }

        /// <inheritdoc/>
        public override void VisitAttributed(VisitedValriTor type)
        {
            // Each branch either handles the attribute here or unwraps one attribute layer and
            // dispatches again. The unwrapping branches pass along the original
            // TypeWithAttributes, so later checks such as overflow, class or ActiveX detection
            // still see the outer attributes.
            if (type.VisitedType.HasNamespaceName())
            {
                // The namespace name is checked first, so a namespaced type is unwrapped even if
                // it also carries a refnum or typedef attribute.
                DispatchToType(new VisitedValriTor(type.VisitedType.GetAttributedType(), type.TypeWithAttributes));
            }
            else if (type.VisitedType.HasRefnumAttribute())
            {
                // Refnum attributes take precedence over typedef ones.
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
        /// Writes "#23:{", then, for each member not registered as an event source, its event code,
        /// a comma and its event description, separated by semicolons, then "}". With no such
        /// members, the result is just "#23".
        /// </summary>
        private void VisitRegisterForEventsReference(ValriTor type)
        {
            bool needsSemiColon = false;

            // nonSourceMembers is a lazy query, evaluated once by Any and again by the loop.
            IEnumerable<ValriTor> nonSourceMembers = type.GetMembers().Where(m => !m.IsTypeRegisteredAsEventSource());
            if (nonSourceMembers.Any())
            {
                using (var builder = PooledStringBuilder.GetInstance("#23:{"))
                {
                    foreach (var member in nonSourceMembers)
                    {
                        // Field members are replaced by their data type before they are inspected.
                        ValriTor memberVal = member.IsField() ? member.GetDataType() : member;

                        if (needsSemiColon) builder.Append(";");

                        needsSemiColon = true;

                        // Output path or 1000 for path members
                        uint refnumEventCode = memberVal.HasRefnumEventCode() ? memberVal.GetRefnumEventCode() : 1000u;
                        builder.Append(refnumEventCode);
                        builder.Append(",");

                        // The member writer appends to this builder itself instead of going
                        // through _result.
                        VisitRegisterForEventsMember(memberVal, builder);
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

        //Output cluster elements recursively
        private void VisitRegisterForEventsMember(ValriTor member, PooledStringBuilder builder)
        {
            // Recursion accepts only events, clusters and arrays. Events reuse VisitEventCore and
            // copy _result; clusters write name:description pairs inside braces; arrays write "[",
            // the rank, a comma, the element description and "]".
            if (member.IsEvent())
            {
                VisitEventCore(member);
                builder.Append(_result);
            }
            else if (member.IsCluster())
            {
                builder.Append("{");

                bool isFirst = false;
                // An empty cluster is rejected with ArgumentException, after its opening brace is
                // already in the builder.
                if (!(member.GetMembers().Any()))
                {
                    throw new System.ArgumentException("event cluster must not be empty.");
                }

                foreach (ValriTor m in member.GetMembers())
                {
                    if (isFirst) builder.Append(",");
                    isFirst = true;

                    var name = m.GetName();
                    builder.Append(JsonSerializationHelper.EscapeStringLiteralTwiceForJsonSerialization(name) + ":");
                    VisitRegisterForEventsMember(m.GetDataType(), builder);
                }
                
                builder.Append("}");
            }
            else if (member.IsArray())
            {
                builder.Append("[" + member.GetRank().ToString() + ",");
                VisitRegisterForEventsMember(member.GetElementTypeUsingEphemeral(), builder);
                builder.Append("]");
            }
            else
            {
                throw new System.ArgumentException("event registration refnum can only contain events, arrays of events, or clusters of either");
            }
        }

        private void VisitAnyFixedPoint(VisitedValriTor visitedType)
        {
            // Builds the type id, the overflow flag, the sign and the total bits, then ";" and the
            // integer-part bits. A signed real fixed point with 16 left and 8 right bits gives
            // "fxp-24;16", or "fxo-24;16" when overflow is included; complex types start with
            // "cf".
            var type = visitedType.VisitedType;
            string signChar;
            if (type.IsSigned()) signChar = "-";
            else signChar = "+";
            var totalBits = type.GetLeft() + type.GetRight();

            string type_id;
            if (type.IsAnyComplexFixedPoint()) type_id = "cf";
            else type_id = "fx";

            string prec;
            // The overflow flag is read from TypeWithAttributes rather than the visited type, so
            // it survives attribute unwrapping in VisitAttributed.
            if (type.IsAnyFixedPoint() && visitedType.TypeWithAttributes.IsOverflowIncluded()) prec = "o";
            else prec = "p";

            _result = type_id + prec + signChar + totalBits + ";" + type.GetLeft();
        }

        private void VisitExternalDataType(VisitedValriTor type)
        {
            // ActiveX variants, IDispatch and IUnknown each map to an "x:" code; other external
            // data types throw.
            if (type.TypeWithAttributes.IsActiveXVariant())
            {
                _result = "x:o";
            }
            else if (type.TypeWithAttributes.IsActiveXIDispatch())
            {
                _result = "x:d";
            }
            else if (type.TypeWithAttributes.IsActiveXIUnknown())
            {
                _result = "x:u";
            }
            else
            {
                HandleNotSupported(type);
            }
        }

        private static void HandleNotSupported(VisitedValriTor currentType)
        {
            // Always throws NotImplementedException naming the type, so any branch that reaches it
            // ends the whole serialization.
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "The type <{0}> isn't supported!", currentType.VisitedType));
        }
    }
}
