/*
 * Turns a tagged heap stream into a graph of CLR objects and later resolves the cross-references
 * between them. Parse reads the outer heap tag and hands off to ParseObject, which recurses: each
 * object's class attribute picks a HeapClass, the instance is created and filed by UID in the
 * shared object map, and each property tag goes to ParseProperty, which reads it according to its
 * declared TagDataType. A self-contained tag carrying a UID is not parsed in place; it becomes an
 * ObjectPatch. Patch must therefore be called after Parse has finished, once every UID in the heap
 * has been registered. The imported properties must be set by composition before Parse is called.
 */
using NationalInstruments.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;

using BaseType = NationalInstruments.Conversion.Classic.Types.BaseType;
using ClassicSourceAttribute = NationalInstruments.Conversion.Classic.ClassicSourceAttribute;
using HeapTagName = NationalInstruments.Conversion.Classic.Heap.HeapTagName;
using LabVIEWVersion = NationalInstruments.Conversion.Classic.LabVIEWVersion;
using VersionFeatures = NationalInstruments.Conversion.Classic.VersionFeatures;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Each instance uses one tag parser as a forward-only cursor, so the order of calls decides
    /// which tag every method sees.
    /// </summary>
    internal class HeapParser
    {
        /// <summary>
        /// The shared cursor. Every Parse, Get and Skip call moves it forward, and many methods
        /// depend on it still sitting on the tag that their caller just read.
        /// </summary>
        private readonly ITagParser _parser;
        /// <summary>
        /// Reference fixups queued during parsing, in the order the references were met. Patch
        /// applies them.
        /// </summary>
        private readonly List<ObjectPatch> _patches = new List<ObjectPatch>();
        /// <summary>
        /// The caller owns this map. CreateInstance fills it by UID and Patch reads it, so it has
        /// to be the same map in both phases.
        /// </summary>
        private readonly IDictionary<int, BasicObject> _objects;
        /// <summary>
        /// Heap types of the VI. TypeID properties are one-based indexes into this list.
        /// </summary>
        private readonly IList<BaseType> _types;
        /// <summary>
        /// Stamped as APIVersion on every BasicObject this parser creates.
        /// </summary>
        private readonly LabVIEWVersion _heapAPIVersion;
        /// <summary>
        /// May be null. In that case created objects are not registered with a mutation controller.
        /// </summary>
        private readonly IHeapObjectMutationController _mutationController;
        private readonly VirtualInstrumentBase _vi;

        /// <summary>
        /// The constructor only stores its arguments. The imported properties below stay unset
        /// until composition fills them, which the factory does right after creation.
        /// </summary>
        protected HeapParser(ITagParser parser, IDictionary<int, BasicObject> objects, VirtualInstrumentBase vi, LabVIEWVersion heapAPIVersion, IHeapObjectMutationController mutationController)
        {
            _parser = parser;
            _objects = objects;
            _vi = vi;
            _types = vi.HeapTypes;
            _mutationController = mutationController;
            _heapAPIVersion = heapAPIVersion;
        }

        /// <summary>
        /// Resolves a numeric class attribute, together with the property that contains it, to the
        /// HeapClass that creates the object and lists its properties.
        /// </summary>
        [Import]
        public HeapObjectClassMap Classes { get; set; }

        [Import]
        public SpecialParserFactory SpecialParserFactory { get; set; }

        [Import(typeof(SystemTags))]
        public IValidTags SystemTags { get; set; }

        [Import]
        public ICompositionHost Host { get; set; }

        [Import]
        internal ConversionLogManager LogManager { get; set; }

        /// <summary>
        /// Returns the root object, or null if the opening heap tag cannot be read. Reference
        /// properties inside the result stay unresolved until Patch runs.
        /// </summary>
        public object Parse(IMessageLog errorLog)
        {
            // Parse the <Heap> tag.
            if (!_parser.Parse(SystemTags))
            {
                ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, "Could not parse heap.",
                    _vi.Path);
                return null;
            }

            // The root has no containing property, so class lookup gets null as its context.
            return ParseObject(null, errorLog);
        }

        /// <remarks>The task of patching is done in 2 steps because we always need to parse all the
        /// objects in the heap even if they are not reached by patching.  We now patch in the dependant
        /// bits.
        /// 
        /// Patching needs to happen after all the objects are loaded since heap objects may reference
        /// other heap objects that are not yet loaded.
        /// </remarks>
        public void Patch()
        {
            // By this point every inline object with a UID is in _objects, wherever it appeared in
            // the stream relative to the reference.
            foreach (ObjectPatch patch in _patches)
            {
                int uid = patch.Uid;
                BasicObject basicObject;
                // A UID that was never registered and a UID mapped to null both take the error
                // path.
                if (!_objects.TryGetValue(uid, out basicObject) || basicObject == null)
                {
                    // After the error is reported, the patch is still applied with a null object,
                    // so its target receives null.
                    patch.PatchError();
// ReSharper disable AssignNullToNotNullAttribute
                    patch.Patch(null);
// ReSharper restore AssignNullToNotNullAttribute
                    continue;
                }

                patch.Patch(basicObject);
            }
        }

        /// <summary>
        /// For a reference tag, a patch for this scalar property is queued and null is returned. A
        /// UID of 0 queues nothing, which leaves the property without an object. For any other tag
        /// the object is parsed inline.
        /// </summary>
        private object ParsePropertyObjectReferenceOrObject(object parent, HeapProperty parentProperty, IMessageLog errorLog)
        {
            if (IsReference())
            {
                int uid = _parser.GetAttribute(TagAttributeName.UID);
                if (uid != 0)
                {
                    _patches.Add(new ScalarPropertyPatch(parent, parentProperty.PropertyInfo, uid, LogManager.Log));
                }
                return null;
            }

            return ParseObject(parentProperty, errorLog);
        }

        /// <summary>
        /// Works like the scalar version, except the patch records the list and index. ParseList
        /// adds a null at that index, and the patch replaces it later.
        /// </summary>
        private object ParseListElementReferenceOrObject(object parent, HeapProperty parentProperty, IList list, int index, IMessageLog errorLog)
        {
            if (IsReference())
            {
                int uid = _parser.GetAttribute(TagAttributeName.UID);
                if (uid != 0)
                {
                    _patches.Add(new ListPropertyPatch(parent, list, index, uid, LogManager.Log));
                }
                return null;
            }

            return ParseObject(parentProperty, errorLog);
        }

        /// <summary>
        /// Precondition: the cursor is on a Begin tag with a Class attribute. A reference tag
        /// throws. Any other tag is skipped to its end and logged, and null is returned, so the
        /// surrounding parse can go on.
        /// </summary>
        private object ParseObject(HeapProperty parentProperty, IMessageLog errorLog)
        {
            if (IsReference())
            {
                throw new InvalidOperationException("Cannot call ParseObject for heap object references; use a method that creates a patch instead.");
            }

            if (!IsObject())
            {
                _parser.SkipToEndOfTag();
                ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Expected to find a heap class to parse an object but did not find one. Current tag name is {0}.", (HeapTagName)_parser.Name), _vi.Path);
                return null;
            }

            // The class attribute is an integer ID. Because the lookup also receives the parent
            // property, the same ID can resolve differently depending on where the object appears.
            int name = _parser.GetAttribute(TagAttributeName.Class);
            HeapClass heapClass = Classes.GetClass(name, parentProperty);
            if (heapClass == null)
            {
                _parser.SkipToEndOfTag();
                ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Parser for {0} not implemented yet.", name), _vi.Path);
                return null;
            }

            // The UID is registered before any property is parsed, so nested references back to
            // this object can be resolved by Patch.
            object obj = CreateInstance(heapClass);
            BasicObject basicObj = obj as BasicObject;
            if (basicObj != null)
            {
                basicObj.APIVersion = _heapAPIVersion;
                basicObj.VI = _vi;
                if (_mutationController != null)
                {
                    _mutationController.Add(basicObj);
                }
            }

            // The Begin tag's name is kept so the loop can recognize the matching End tag. Nested
            // objects with other names do not end it.
            int initial = _parser.Name;

            while (true)
            {
                // Only tags listed among this class's properties are accepted. A tag that fails to
                // parse is logged, and the loop reads the next one.
                bool successfulParse = _parser.Parse(heapClass.Properties);
                if (!successfulParse)
                {
                    ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Parser for {0}.{1} failed.", name, (HeapTagName)_parser.Name), _vi.Path);
                    continue;
                }

                // Break when the object ends ...
                if (initial == _parser.Name &&  _parser.Scope == TagScope.End)
                {
                    break;
                }

                // Matches the tag name against the class's properties. A tag that Parse accepted
                // but that has no matching property throws InvalidStateException.
                HeapProperty property = heapClass.Properties.Find(a => (int) a.Name == _parser.Name);
                if (property == null)
                {
                    throw new InvalidStateException("Property is null, Heap Parser failure");
                }

                // ParseProperty consumes all of this property's content, including nested objects,
                // before the loop reads the next tag.
                ParseProperty(obj, property, errorLog);
            }

            return obj;
        }

        /// <summary>
        /// Reads the tag's raw bytes as one big-endian type description. It uses the VI's string
        /// encoding, the feature set of its version and its consolidated types. Errors go to the
        /// VI's own error log.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/panel/loaddata.cpp#7", Symbol = "LoadOMId")]
        private BaseType ParseObjectManagerId()
        {
            // Hand off to the Type Parser just like you would with `Attribute ArrayType`.
            byte[] rawData = _parser.GetRawData();

            using (MemoryStream stream = new MemoryStream(rawData))
            {
                UncompressedBitConverter converter = Host.GetSharedExportedValue<UncompressedBitConverterFactory>().CreateInstance(Host.GetSharedExportedValue<FromBigEndian>());
                return TypeParser.ParseOneType(
                    Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(stream, converter, _vi.StringEncoding), 
                    new VersionFeatures(_vi.Version), _vi.ConsolidatedTypes, _vi.ErrorLog);
            }
        }

        /// <summary>
        /// Reads one property according to its DataType and assigns it. _sentinel means that no
        /// value was produced, so SetValue is skipped. Ignored fields, lists and unresolved scoped
        /// references therefore leave the property untouched, while an explicit null is still
        /// written.
        /// </summary>
        private void ParseProperty(object obj, HeapProperty property, IMessageLog errorLog)
        {
            object value = _sentinel;

            switch (property.DataType)
            {
                // FirstType is read as a boolean.
                case TagDataType.FirstType:
                    value = _parser.GetBoolean();
                    break;
                case TagDataType.TypeID:
                    // The TypeID is one-based. For example, TypeID 1 gives _types[0]. TypeID 0
                    // gives index -1, which sets null without logging. An index at or past Count
                    // is logged and also sets null.
                    int index = _parser.GetTypeID() - 1;
                    if (index >= 0 && index < _types.Count)
                    {
                        value = _types[index];
                    }
                    else
                    {
                        if (index >= 0)
                        {
                            ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Type index {0} for property {1} is out of range.", index, property.Name), _vi.Path);
                        }
                        value = null;
                    }
                    break;
                case TagDataType.ShortPascalString:
                    value = _parser.GetShortPascalString();
                    break;
                case TagDataType.LongPascalString:
                    value = _parser.GetLongPascalString();
                    break;
                case TagDataType.String:
                    value = _parser.GetString();
                    break;
                case TagDataType.Int64:
                    value = _parser.GetInt64();
                    break;
                case TagDataType.Int32:
                    value = _parser.GetInt32();
                    break;
                case TagDataType.Int16:
                    value = _parser.GetInt16();
                    break;
                case TagDataType.Int8:
                    value = _parser.GetSByte();
                    break;
                case TagDataType.UInt8:
                    value = _parser.GetByte();
                    break;
                case TagDataType.UInt32:
                    value = _parser.GetUInt32();
                    break;
                case TagDataType.Float32:
                    value = _parser.GetSingle();
                    break;
                case TagDataType.Float64:
                    value = _parser.GetDouble();
                    break;
                case TagDataType.DColor:
                    value = _parser.GetColor();
                    break;
                case TagDataType.DPattern:
                    value = _parser.GetDPattern();
                    break;
                case TagDataType.Rectangle:
                    value = _parser.GetRectangle();
                    break;
                case TagDataType.Point:
                    value = _parser.GetPoint();
                    break;
                case TagDataType.CompactPascalString:
                    value = _parser.GetCompactPascalString();
                    break;
                case TagDataType.Path:
                    value = _parser.GetPath();
                    break;
                // A library version is stored as a plain string.
                case TagDataType.LibraryVersion:
                    value = _parser.GetString();
                    break;
                // The list property must already hold an IList. Elements are appended in place and
                // value stays the sentinel, so the property itself is never reassigned.
                case TagDataType.List:
                case TagDataType.ListOtherHeap:
                    {
                        IList list = property.PropertyInfo.GetValue(obj, null) as IList;
                        ParseList(obj, list, property, errorLog);
                        break;
                    }
                // The owner must be a BasicObject and so must any inline child, which gets the
                // owner assigned. A reference returns null here, so the property is left for its
                // patch to fill.
                case TagDataType.ScopedObject:
                    {
                        var ownerObject = obj as BasicObject;
                        if (ownerObject == null)
                        {
                            throw new InvalidCastException("Expected the owner of a scoped object to derive from BasicObject.");
                        }

                        object scopedObject = ParsePropertyObjectReferenceOrObject(ownerObject, property, errorLog);

                        if (scopedObject != null)
                        {
                            var basicObject = scopedObject as BasicObject;
                            if (basicObject == null)
                            {
                                throw new InvalidCastException("Expected a scoped object to derive from BasicObject.");
                            }
                            basicObject.Owner = ownerObject;
                            value = scopedObject;
                        }
                        break;
                    }
                // No Owner is set for these. A null from a reference is assigned, and the queued
                // patch overwrites it later.
                case TagDataType.ScopedObjectOtherHeap:
                case TagDataType.ScopedObjectNoOwner:
                    {
                        value = ParsePropertyObjectReferenceOrObject(obj, property, errorLog);
                        break;
                    }
                // Only the object form of Text is handled. Anything else throws.
                case TagDataType.Text:
                    {
                        if (this.IsObject())
                        {
                            value = this.ParseObject(property, errorLog);

                        }
                        else
                        {
                            throw new NotImplementedException("Implement this when you encounter this in a LabVIEW current gen vi.");
                        }
                        break;
                    }

                case TagDataType.ObjectManagerId:
                    {
                        value = ParseObjectManagerId();
                        break;
                    }
                // The Ignored cases read and discard their bytes to move the cursor past the data.
                // The property itself is not set.
                case TagDataType.Ignored4:
                    {
                        _parser.GetInt32();
                        break;
                    }
                case TagDataType.Ignored2:
                    {
                        _parser.GetInt16();
                        break;
                    }
                case TagDataType.Ignored1:
                    {
                        _parser.GetByte();
                        break;
                    }
                case TagDataType.IgnoredInt32:
                    {
                        _parser.GetInt32();
                        break;
                    }
                // Parsing is delegated to a special parser chosen by the property's contract name.
                // A new one is created for each property, with errorLog and the VI's encoding. It
                // receives the owning object and the shared cursor.
                case TagDataType.Special0:
                case TagDataType.Special2:
                case TagDataType.Special4:
                    if (property.SpecialParserContractName != null)
                    {
                        ISpecialParser parser = SpecialParserFactory.CreateInstance(property.SpecialParserContractName, errorLog, _vi.StringEncoding);
                        value = parser.Parse(obj, _parser);
                    }
                    else
                    {
                        // Without a contract name nothing is read here, and the property keeps its
                        // current value.
                        ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Special0 parser not implemented for {0}.", property.Name), _vi.Path);
                    }
                    break;
                case TagDataType.Variable:
                    ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Unable to parse property: {0}", property.Name), _vi.Path);
                    break;
                default:
                    // Array is a flag bit combined with an element type. For example, Int32 with
                    // Array set strips down to Int32 and is read with ParseArray over GetInt32.
                    if ((property.DataType & TagDataType.Array) == TagDataType.Array)
                    {
                        TagDataType arrayType = property.DataType & ~TagDataType.Array;
                        switch (arrayType)
                        {
                            case TagDataType.Int16:
                                {
                                    value = this.ParseArray(this._parser.GetInt16);
                                    break;
                                }
                            case TagDataType.String:
                                {
                                    value = this.ParseArray(this._parser.GetString);
                                    break;
                                }
                            case TagDataType.Int32:
                                {
                                    value = this.ParseArray(this._parser.GetInt32);
                                    break;
                                }
                            // The element type comes from the CLR array type of the property, so
                            // the created array matches the property it is assigned to.
                            case TagDataType.ScopedObject:
                                {
                                    Type elementType = property.PropertyInfo.PropertyType;
                                    if (!elementType.IsArray)
                                    {
                                        ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, String.Format(CultureInfo.InvariantCulture, "Trying to parse property {0} as an array, but it is not an array type.", property.Name));
                                        break;
                                    }
                                    Type scopedObjectType = elementType.GetElementType();
                                    value = ParseScopedObjectArray(scopedObjectType, property, errorLog);
                                    break;
                                }
                            default:
                                {
                                    ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Unable to parse property: {0}", property.Name), _vi.Path);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Unable to parse property: {0}", property.Name), _vi.Path);
                    }

                    break;
            }

            // The comparison is by reference, so no parsed value can be mistaken for the sentinel.
            if (value != _sentinel)
            {
                property.SetValue(obj, value);
            }
        }

        /// <summary>
        /// Appends child elements to an existing list until an End tag arrives. An ArrayIndex
        /// attribute can jump ahead, and the skipped slots are filled with nulls. For example, with
        /// count 0 and an element at ArrayIndex 2, the list gets null, null and then the element,
        /// and count becomes 3.
        /// </summary>
        private void ParseList(object parent, IList list, HeapProperty property, IMessageLog errorLog)
        {
            // All lists are initialize to an empty value when they are created as part of the properties.

            // Check to make sure that it is a list ...
            if (list == null)
            {
                // The message names the parent's type, because the list comes from the parent's
                // property getter.
                throw new ArgumentNullException(string.Format(CultureInfo.CurrentCulture, "Expected the list to be initialized to a non-null value in {0}", parent.GetType()));
            }

            int length = _parser.GetAttribute(TagAttributeName.ArrayLength);

            int index = 0;
            int count = 0;

            while (true)
            {
                bool successfulParse = _parser.Parse(SystemTags);
                if (!successfulParse)
                {
                    ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Parse list failed with tag {0}.", _parser.Name), _vi.Path);
                    continue;
                }

                // When an scope=End tag is encountered, it indicates the end of the list.
                if ((_parser.Scope == TagScope.End))
                {
                    break;
                }

                if (_parser.HasAttribute(TagAttributeName.ArrayIndex))
                {
                    index = _parser.GetAttribute(TagAttributeName.ArrayIndex);
                }
                else
                {
                    // Without an explicit index, the element goes at the next position.
                    index = count;
                }

                // A reference element returns null here. The null is still added at this index so
                // that the ListPropertyPatch has a slot to replace.
                object element = ParseListElementReferenceOrObject(parent, property, list, index, errorLog);

                BasicObject elementBasicObj = element as BasicObject;
                if (elementBasicObj != null)
                {
                    // If the parent is not a BasicObject, inline elements get a null Owner.
                    elementBasicObj.Owner = parent as BasicObject;
                }

                // Arrays seem to sometimes store the leading null elements. This code makes the assumption that if we
                // get an array element, that the element before it (if null) is the same kind of object as the one we got.
                // This assumption holds true so far for plugin arrays.
                while (count < index)
                {
                    // An index lower than count skips this loop, and the element is simply
                    // appended at the end of the list.
                    list.Add(null);
                    ++count;
                }

                list.Add(element);

                ++count;
            }
        }

        /// <summary>
        /// Uses this instance's cursor and system tags.
        /// </summary>
        private T[] ParseArray<T>(ParseFunction<T> parse)
        {
            return ParseArray(parse, this._parser, this.SystemTags);
        }

        /// <summary>
        /// Wraps a special parser as an element reader. Each element is parsed with a null owner
        /// and cast to T, so a result of another type throws InvalidCastException.
        /// </summary>
        internal static T[] ParseArray<T>(ISpecialParser specialParser, ITagParser tagParser, IValidTags systemTags)
        {
            ParseFunction<T> parse = () => (T)specialParser.Parse(null, tagParser);
            return ParseArray(parse, tagParser, systemTags);
        }

        /// <summary>
        /// Returns null if the cursor is on an End tag, has no ArrayLength, or has a negative
        /// length. Otherwise it fills an array of exactly that length. Elements go at their
        /// ArrayIndex or at the next position, and any gaps get default(T). For example, with
        /// length 3 and indexes 0 and 2 the result is element, default, element.
        /// </summary>
        internal static T[] ParseArray<T>(ParseFunction<T> parse, ITagParser parser, IValidTags systemTags)
        {
            if (parser.Scope == TagScope.End)
            {
                return null;
            }

            if (!parser.HasAttribute(TagAttributeName.ArrayLength))
            {
                return null;
            }

            int length = parser.GetAttribute(TagAttributeName.ArrayLength);
            if (length < 0)
            {
                return null;
            }

            T[] scopedObjects = new T[length];
            int index = 0;
            int count = 0;

            while (true)
            {
                bool successfulParse = parser.Parse(systemTags);
                
                if (!successfulParse)
                {
                    continue;
                }

                // When an scope=End tag is encountered, it indicates the end of the list.
                if (parser.Scope == TagScope.End)
                {
                    break;
                }

                if (parser.HasAttribute(TagAttributeName.ArrayIndex))
                {
                    index = parser.GetAttribute(TagAttributeName.ArrayIndex);
                }
                else
                {
                    index = count;
                }

                // An element beyond the array is still read through parse so the cursor moves past
                // its data. It is then dropped, and count does not advance.
                if (index >= length || count >= length)
                {
                    if (parse != null)
                    {
                        parse();
                    }
                    continue;
                }

                // Arrays seem to sometimes store the leading null elements. This code makes the assumption that if we
                // get an array element, that the element before it (if null) is the same kind of object as the one we got.
                // This assumption holds true so far for plugin arrays.
                while (count < index)
                {
                    // As in ParseList, an index lower than count does not overwrite. The element
                    // is stored at position count.
                    scopedObjects[count] = default(T);
                    ++count;
                }

                // With a null reader nothing is consumed, and the slot keeps default(T).
                if (parse != null)
                {
                    scopedObjects[count] = parse();
                }

                ++count;
            }

            return scopedObjects;
        }

        /// <summary>
        /// Works like ParseArray, but the array is created for a runtime element type and each
        /// element is parsed with ParseObject. A reference element therefore throws. An element is
        /// stored directly at its index, and unfilled slots stay null.
        /// </summary>
        private Array ParseScopedObjectArray(Type elementType, HeapProperty parentProperty, IMessageLog messageLog)
        {
            if (_parser.Scope == TagScope.End)
            {
                return null;
            }

            if (!_parser.HasAttribute(TagAttributeName.ArrayLength))
            {
                return null;
            }

            int length = _parser.GetAttribute(TagAttributeName.ArrayLength);
            if (length < 0)
            {
                ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Invalid array length {0} for property {1}.", length, parentProperty.Name), _vi.Path);
                return null;
            }

            Array scopedObjects = Array.CreateInstance(elementType, length);
            int index = 0;
            int count = 0;

            while (true)
            {
                bool successfulParse = _parser.Parse(SystemTags);
                if (!successfulParse)
                {
                    continue;
                }

                // When an scope=End tag is encountered, it indicates the end of the list.
                if (_parser.Scope == TagScope.End)
                {
                    break;
                }

                if (_parser.HasAttribute(TagAttributeName.ArrayIndex))
                {
                    index = _parser.GetAttribute(TagAttributeName.ArrayIndex);
                }
                else
                {
                    index = count;
                }

                // The element is parsed before the range check, so its tags are consumed even if
                // the element is then discarded.
                object obj = ParseObject(parentProperty, messageLog);
                if (index < 0 || index >= length)
                {
                    ConversionLogHelpers.WriteConversionParsingError(LogManager.Log, string.Format(CultureInfo.InvariantCulture, "Array index {0} for property {1} is out of range.", index, parentProperty.Name), _vi.Path);
                    ++count;
                    continue;
                }
                // SetValue throws if the parsed object does not fit elementType.
                scopedObjects.SetValue(obj, index);

                ++count;
            }

            return scopedObjects;
        }

        /// <summary>
        /// A reference has no content of its own, only the UID of an object defined elsewhere in
        /// the heap.
        /// </summary>
        private bool IsReference()
        {
            // Scope = self-contained & Has-UID
            return _parser.Scope == TagScope.SelfContained && _parser.HasAttribute(TagAttributeName.UID);
        }

        /// <summary>
        /// An object tag opens a scope whose properties follow until the matching End tag.
        /// </summary>
        private bool IsObject()
        {
            // Scope = Begin & Has-Class
            return _parser.Scope == TagScope.Begin && _parser.HasAttribute(TagAttributeName.Class);
        }

        /// <summary>
        /// If a UID is present on a BasicObject, the UID is stored on it and the object is filed in
        /// _objects. A repeated UID replaces the earlier entry. Instances that are not BasicObjects
        /// are never registered.
        /// </summary>
        private object CreateInstance(HeapClass heapClass)
        {
            object instance = heapClass.CreateObject();
            if (_parser.HasAttribute(TagAttributeName.UID))
            {
                BasicObject basicObject = instance as BasicObject;
                if (basicObject != null)
                {
                    int uid = _parser.GetAttribute(TagAttributeName.UID);
                    basicObject.UniqueID = uid;
                    _objects[uid] = basicObject;
                }
            }

            return instance;
        }

        /// <summary>
        /// The only way to construct the parser from outside. The result still needs its imports
        /// satisfied before Parse.
        /// </summary>
        internal static HeapParser CreateInstance(Binary2Parser parser, Dictionary<int, BasicObject> objects, VirtualInstrumentBase vi, LabVIEWVersion version, IHeapObjectMutationController mutationController)
        {
            return new HeapParser(parser, objects, vi, version, mutationController);
        }

        /// <summary>
        /// Element reader for the array methods. Method groups such as _parser.GetInt32 bind to it
        /// directly.
        /// </summary>
        internal delegate ReturnT ParseFunction<ReturnT>();

        /// <summary>
        /// A private, unique object that marks "no value read" in ParseProperty.
        /// </summary>
        private static readonly object _sentinel = new object();
    }
}
