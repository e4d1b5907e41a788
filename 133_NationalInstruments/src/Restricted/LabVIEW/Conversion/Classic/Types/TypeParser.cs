using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using TypeCode = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.TypeCode;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types
{
    public class TypeParser
    {
        private EndianBinaryReader _reader;
        private VersionFeatures _version;

        // Whether the file info chain includes a RTNI name or not
        private const int DotNetIsStaticType = 0x00000001;  // low bit in file info chain flags

        private TypeList _types = new TypeList();

        protected TypeParser(EndianBinaryReader endianBinaryReader, VersionFeatures version)
        {
            Verifier.VerifyArgumentIsNotNull(endianBinaryReader, nameof(endianBinaryReader));
            Verifier.VerifyArgumentIsNotNull(version, nameof(version));
            _reader = endianBinaryReader;
            _version = version;
        }

        /// <summary>
        /// The host we use for composition.
        /// </summary>
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        [Import]
        public TypeCodeToParseTypeMap TypeFactory { get; set; }

        public EndianBinaryReader Reader
        {
            get { return _reader; }
        }

        public VersionFeatures VersionFeatures
        {
            get { return _version; }
        }

        public TypeList Types
        {
            get { return _types; }
        }

        /// <summary>
        /// Parses the next TD, assuming the first 2 bytes being the TypeCode
        /// And in case of a typedef type, being preceeded by the FileInfoChain.
        /// This way the function can be used for toplevel-TD as well as referenced TDs (in the TD heap).
        /// </summary>
        [ClassicSource("//labview/components/tdcore/trunk/13.0/source/tdcore/LVDataReader.cpp#1", Symbol = "LVDataReader::ReadTD ()")]
        public static BaseType ParseOneType(EndianBinaryReader reader,
                                            VersionFeatures versionFeatures,
                                            TypeList consolidatedTypes,
                                            IMessageLog errorLog)
        {
            if (consolidatedTypes != null)
            {
                // ArchiveTDDataReader::ReadTD
                int typeIndex = reader.ReadInt32VariableSized();
                if (typeIndex == 0)
                {
                    return new VoidType();
                }
                else
                {
                    return consolidatedTypes[typeIndex - 1];
                }
            }
            else
            {
                // TDDataReader::ReadTD
                return ParseTypeListWithOneEntry(reader, versionFeatures, errorLog);
            }
        }

        /// <summary>
        /// Parses a type list which is expected to have one entry. Will verify this constraint, throwing if it fails.
        /// 
        /// The terminology here is a little confused and there are overlapping concepts. Conceptually a type
        /// parser is a type list consisting of a single type, and the entire flattened type descriptor in a vi
        /// codec 3 file is a single type list containing 1000 or so types.
        /// </summary>
        /// <param name="endianBinaryReader">the reader</param>
        /// <param name="version">version</param>
        /// <returns>the type</returns>
        public static BaseType ParseTypeListWithOneEntry(EndianBinaryReader endianBinaryReader, VersionFeatures version, IMessageLog errorLog)
        {
            TypeList list = endianBinaryReader.Host.GetSharedExportedValue<TypeParserFactory>().CreateInstance(endianBinaryReader, version).ParseTypeListCommon(false, errorLog).TypeList;
            if (list.Count != 1)
            {
                throw new InvalidDataException(Restricted.Conversion.Classic.Resources.ClassicResources.CorruptData);
            }

            return list[0];
        }

        /// <summary>
        /// Parses a type list which contains at most one entry. Throws if more than one entry.
        /// </summary>
        /// <param name="endianBinaryReader">byte reader</param>
        /// <param name="version">Vi version</param>
        /// <param name="errorLog">error log</param>
        /// <returns>If the type list only contains one entry, returns that type. If the list is empty returns a null type. If list contains more than one entry throws.</returns>
        public static BaseType ParseTypeListWithAtMostOneEntry(EndianBinaryReader endianBinaryReader, VersionFeatures version, IMessageLog errorLog)
        {
            TypeList typeList = endianBinaryReader.Host.GetSharedExportedValue<TypeParserFactory>().CreateInstance(endianBinaryReader, version).ParseTypeListCommon(false, errorLog).TypeList;

            if (typeList.Count == 1)
            {
                return typeList[0];
            }
            else if (typeList.Count != 0)
            {
                throw new InvalidDataException(Restricted.Conversion.Classic.Resources.ClassicResources.CorruptData);
            }
            else
            {
                return new NullType();
            }
        }

        /// <summary>
        /// Parses a set of TDs (type list), given the count and then all TDs consecutively.
        /// Also applies conventions around object attributes.
        /// </summary>
        public static TypeList ParseTypeList(EndianBinaryReader endianBinaryReader, VersionFeatures version, IMessageLog errorLog)
        {
            return endianBinaryReader.Host.GetSharedExportedValue<TypeParserFactory>().CreateInstance(endianBinaryReader, version).ParseTypeListCommon(false, errorLog).TypeList;
        }

        /// <summary>
        /// Parses a set of TDs (type list), given the count and then all TDs consecutively.
        /// Also applies conventions around object attributes.
        /// </summary>
        public static TypeListAndAttributes ParseTypeList(EndianBinaryReader endianBinaryReader,
                                                          VersionFeatures version,
                                                          bool hasAttributes,
                                                          IMessageLog errorLog)
        {
            return endianBinaryReader.Host.GetSharedExportedValue<TypeParserFactory>().CreateInstance(endianBinaryReader, version).ParseTypeListCommon(hasAttributes, errorLog);
        }

        /// <summary>
        /// Reads a variable length integer denoting an index into the local toplevel TypeList (stored in LVTypeCache)
        /// and tries returning the denoted type.
        /// </summary>
        /// <returns>The referenced type.</returns>
        public virtual BaseType ReadTypeIndexAndGetType()
        {
            return _types[_reader.ReadInt32VariableSized()];
        }

        /// <summary>
        /// TypeParser::ConstructRefnumIDTD(BufTypeCodeStruct const* pInBuf)
        /// </summary>
        internal RefnumID ParseUserDefinedRefnumID()
        {
            // note: interface refnums do not exist on disk, so this will always be Hierarchical
            var typedRefnumId = new ExternalRefnumID();
            ParseExternalRefnumID(typedRefnumId);

            // This is only understood by the IDSupport library, so we don't need to bother.
            typedRefnumId.TypeNamespace = _reader.ReadPascalString(2);

            return typedRefnumId;
        }

        /// <summary>
        /// pTE->UnFlatData(pInBuf, OMType::ForceEndianize)
        /// </summary>
        internal void ParseExternalRefnum(ExternalRefnumType type)
        {
            // Refnums have user-defined data which can also optionally have type info
            // but in practice LV treats them as variants. We implement variants
            // outside of TDs for compatibility purposes so we'll do the same thing.
            type.UserData = ParseVariantInstance();
        }

        /// <summary>
        /// Parses the value part of any variant data without further converting into NI format
        /// types, while preserving the original attributes and type of the data. Typically a 
        /// user should call ParseVariantInstance because they will
        /// want to have NI format types, however if you do not want that to happen
        /// then you can call this method.
        /// </summary>
        /// <returns></returns>
        internal ClassicVariant ParseRawVariant()
        {
            var errorLog = new SimpleMessageLog();
            var variant = ValueUnflattener.UnflattenVariantWithoutConversion(Reader, (TypeList)null, Host, errorLog, VersionFeatures.Version);
            CheckErrorLog(errorLog);
            return variant;
        }

        /// <summary>
        /// Converts ClassicVariant value (non-NI data values) into NIVariant (NI data values) and if applicable
        /// Converts typed enums/int types into typed enum values (LabVIEW format int32 to NI format byte/int16 or int32).
        /// 
        /// This is used to decode variants inside a data space.
        /// </summary>
        /// <returns></returns>
        internal NationalInstruments.DataValues.NIVariant ConvertRawVariant(ClassicVariant variant)
        {
            var errorLog = new SimpleMessageLog();
            var convertedVariant = variant.ConvertToNIVariant(Host, errorLog);
            CheckErrorLog(errorLog);
            return convertedVariant;
        }

        /// <summary>
        /// Parses a variant that is wrapped by a type, e.g. 0x0008 VariantType in 13.0 VIs.
        /// </summary>
        /// <returns></returns>
        internal NationalInstruments.DataValues.NIVariant ParseVariantInstance()
        {
            return ParseVariantInstance((TypeList)null);
        }

        /// <summary>
        /// Unifies NI and non-NI variants into a common codepath
        /// </summary>
        /// <param name="consolidatedTypes">the type list</param>
        /// <returns>the variant</returns>
        internal NationalInstruments.DataValues.NIVariant ParseVariantInstance(TypeList consolidatedTypes)
        {
            var errorLog = new SimpleMessageLog();
            var variant = ValueUnflattener.UnflattenValueOfType(new VariantType(), Reader, consolidatedTypes, Host, errorLog, VersionFeatures.Version);
            CheckErrorLog(errorLog);
            return variant as NationalInstruments.DataValues.NIVariant;
        }

        private void VerifyCountFitsInStream(int count)
        {
            // Every counted entry occupies at least one byte of the remaining stream.
            if (count < 0 || count > _reader.BaseStream.Length - _reader.BaseStream.Position)
            {
                throw new InvalidDataException(Restricted.Conversion.Classic.Resources.ClassicResources.CorruptData);
            }
        }

        private void CheckErrorLog(IMessageLog errorLog)
        {
            if (errorLog.Messages.Any(message => message.Level == MessageLevel.ManualFix))
            {
                throw new NationalInstruments.InvalidStateException("Errors logged in unflattening value: \r\n" + String.Join("\r\n", errorLog.Messages.Select(m => m.Text)));
            }
        }

        /// <summary>
        /// NIDTypeParser.cpp:ConstructDotNetRefnumIDTD
        /// </summary>
        internal void ParseDotNetRefnumId(DotNetRefnumID id)
        {
            var flags = _reader.ReadUInt32();
            if ((flags & DotNetIsStaticType) == DotNetIsStaticType)
            {
                id.FullyQualifiedName = _reader.ReadLongString();
            }
        }

        //This parses the common part of the external refnum id, which is shared with event registration ids.
        //We can't use the inheritance tree, because event registration ids do not derive from external ref ids.
        internal void ParseExternalRefnumID(ExternalRefnumID id)
        {
            id.ClassName = _reader.ReadPascalString(2); // pascal string of length 2^2=4 bytes => 16-bit character strings
            var hasTagType = _reader.ReadInt16() != 0;
            if (hasTagType)
            {
                // A type descriptor which is used when registering for events to verify source refnum substitutions.
                // See OMRefInterface::GetKeyType()
                id.TagType = ReadTypeIndexAndGetType();
                // Key data doesn't exist on disk - it is unknown why LabVIEW declares it.
            }
        }

        /// <summary>
        /// NIDTypeParser.cpp:NIDefaultRefIOSrvsTypeParser::ConstructUserDefinedClassInstanceRefnumIDTD
        /// </summary>
        internal RefnumID ParseUserDefinedClassInstanceRefnumID()
        {
            return new UserDefinedClassInstanceRefnumID
            {
                Flags = _reader.ReadUInt16(),
                LibraryName = QualifiedNameFromPascalStringHack(_reader.ReadPascalString(2)),
            };
        }

        /// <summary>
        /// UDClassBase::TypeDescOnDisk in IDN is modelled as a LVString, and has a bananas
        /// way of serializing multilevel strings. This mirrors the implementation.
        /// 
        /// Originally we had thought this was a VIPath, but we discovered that was incorrect.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassFlatData.cpp:1212")]
        private QualifiedName QualifiedNameFromPascalStringHack(string pascalStringHack)
        {
            var names = new List<string>();

            if (pascalStringHack == "LabVIEW Object")
            {
                names.Add(pascalStringHack);
            }
            else if (pascalStringHack[pascalStringHack.Length - 1] == '\0')
            {
                int i = 0;
                byte length;
                while ((length = (byte)pascalStringHack[i]) != '\0')
                {
                    names.Add(pascalStringHack.Substring(i + 1, length));
                    i += length + 1;
                }
            }
            else
            {
                // When IDN saves a class with no project, it contains 2000 0000 3c00,
                // which would seem to indicate an empty string iteration count of zero. The first byte would
                // be the length of the first string. The use of PascalString as the lvstring prefix indicates
                // that they don't expect them larger than 255, so 0x2000 (8192) lengths are just out of the
                // question.
                names.Add(pascalStringHack);
            }

            return new QualifiedName(names);
        }

        /// <summary>
        /// NIDTypeDescFactory::PvtCreateUserDefinedClassInstanceTypeDesc
        /// 
        /// This type is identical to the wire type "StrictRefNum", but it is only used when
        /// the wire type is defined as an eventregistrationrefnum.
        /// </summary>
        internal RefnumID ParseEventRegistrationReferenceID()
        {
            var refIds = new EventRegistrationReferenceID();

            uint count = _reader.ReadUInt32(); // read 4 bytes
            for (uint i = 0; i < count; ++i)
            {                
                var entry = new EventRegistrationReferenceIdEntry();
                entry.Flags = _reader.ReadInt16();
                entry.Code = _reader.ReadUInt32();
                entry.SubType = ReadTypeIndexAndGetType();
                refIds.Entries.Add(entry);
            }

            return refIds;
        }

        /// <summary>
        /// TDDataReader::ReadTypeListWithAttrs/ConstructNTypesTD
        /// </summary>
        protected virtual TypeListAndAttributes ParseTypeListCommon(bool hasAttributes, IMessageLog errorLog)
        {
            // Nested type definitions are at the beginning of the stream, and we read them loosely until
            // we reach the TD identified in the count.
            int typesCount = _reader.ReadInt32();
            for (int i = 0; i < typesCount; ++i)
            {
                var type = ParseType(errorLog);
                // Simple convention: anything nested is prefixed by another type, and thus, we insert
                // everything we encounter, and deal with it later.

                _types.Add(type);
            }

            int toplevelTypesCount = _reader.ReadInt32VariableSized();

            TypeList topLevelTypes = new TypeList();

            int[] attributesNames;
            if (hasAttributes)
            {
                VerifyCountFitsInStream(toplevelTypesCount);
                attributesNames = new int[toplevelTypesCount];
            }
            else
            {
                attributesNames = null;
            }

            for (int i = 0; i < toplevelTypesCount; ++i)
            {
                // Return the actual type with all the info and TypeCode, rather than 'Offset' thereof!
                topLevelTypes.Add(ReadTypeIndexAndGetType());

                // Not TDDataReader::ReadTypeListWithAttrs, but TDAttributeTDReader::ReadTD.
                // Attributes are just 4-byte sequence numbers (stringToken) associated with each toplevel type
                // in the list.
                // 0 indicates not used.
                // sequence number is somehow generated from obj name using hashmap to stringToken lookup.
                if (hasAttributes)
                {
                    attributesNames[i] = _reader.ReadInt32VariableSized();
                }
            }

            return new TypeListAndAttributes(topLevelTypes, attributesNames);
        }

        /// <summary>
        /// Parses a single concrete type preceeded by an int32 TypeCode.
        /// TDAttributeTDReader::ConstructEltTD
        /// </summary>
        /// <returns></returns>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TD80ReadWrite.cpp#15", Symbol = "TDDataReader::ConstructEltTD")]
        protected virtual BaseType ParseType(IMessageLog errorLog)
        {
            var start = _reader.BaseStream.Position;

            int typeDataSize = _reader.ReadInt32VariableSized();
            var packedTypeCode = _reader.ReadInt16();
            var typeCodeFlags = (TypeCodeFlags)(packedTypeCode & 0xFF00);
            var typeCode = (TypeCode)(packedTypeCode & 0xFF);

            bool isTypedef = false;
            int fileInfoContentStamp = 0;
            string[] path = null;
            if (typeCode == TypeCode.Typedef)
            {
                isTypedef = true;
                fileInfoContentStamp = _reader.ReadInt32();
                int count = _reader.ReadInt32();
                VerifyCountFitsInStream(count);
                path = new string[count];
                for (int i = 0; i < count; ++i)
                {
                    path[i] = _reader.ReadPascalString(1);
                }

                _reader.ReadInt32VariableSized(); // RunTimeType / attribute types symbol names
                var typedefPackedTypeCode = _reader.ReadInt16();
                typeCodeFlags = (TypeCodeFlags)(typedefPackedTypeCode & 0xFF00);
                typeCode = (TypeCode)(typedefPackedTypeCode & 0xFF);
            }

            if (!TypeFactory.ContainsKey(typeCode))
            {
                ConversionLogHelpers.WriteConversionParsingError(
                    Host.GetSharedExportedValue<ConversionLogManager>().Log,
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, "Type parser for {0} not implemented.", typeCode));

                // At the end of this parser will be a bunch of stuff we just don't understand.
                _reader.BaseStream.Seek(start + typeDataSize, System.IO.SeekOrigin.Begin);

                // Use the generic waffle to deal with this.
                return new TypeWithMissingParser(typeCode);
            }

            BaseType baseType = TypeFactory[typeCode].Parse(this);

            if ((typeCodeFlags & TypeCodeFlags.NoSelect) == TypeCodeFlags.NoSelect)
            {
                baseType.IsNoSelect = true;
            }

            if ((typeCodeFlags & TypeCodeFlags.Generic) == TypeCodeFlags.Generic)
            {
                baseType.IsGeneric = true;
            }

            if (isTypedef)
            {
                baseType.IsTypedef = true;
                baseType.TypedefTimestamp = fileInfoContentStamp;
                baseType.TypedefPath = new QualifiedName(path);
            }

            if ((typeCodeFlags & TypeCodeFlags.NameAppended) == TypeCodeFlags.NameAppended)
            {
                baseType.Name = _reader.ReadPascalString(2);
            }

            // Check that we read until the end of the TD!
            var endPos = _reader.BaseStream.Position;
            long actualTypeDataSize = endPos - start;
            if (typeDataSize != actualTypeDataSize)
            {
                _reader.BaseStream.Seek(start + typeDataSize, System.IO.SeekOrigin.Begin);
                Log.ReportErrorInternal(1233123535, "While parsing type {0}, {1} bytes were stored but {2} bytes were read, which indicates a parsing error.", baseType.ToString(), typeDataSize, actualTypeDataSize);
            }

            return baseType;
        }

        /// <summary>
        /// Creates a new instance of the class. The way the class is instantiated matters, so make sure to go over
        /// the classes before using this method! The static creation method makes sure it cannot be used
        /// otherwise.
        /// </summary>
        /// <param name="endianBinaryReader">byte reader/writer</param>
        /// <param name="version">the vi version</param>
        /// <returns>the instance</returns>
        internal static TypeParser CreateInstance(EndianBinaryReader endianBinaryReader, VersionFeatures version)
        {
            return new TypeParser(endianBinaryReader, version);
        }
    }
}
