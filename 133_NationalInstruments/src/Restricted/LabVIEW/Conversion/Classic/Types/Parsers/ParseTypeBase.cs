using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// A base class for composing additional LabVIEW type parsers. This class provides methods for
    /// parsing common blocks of data used by LabVIEW types.
    /// </summary>
    public abstract class ParseTypeBase
    {
        /// <summary>
        /// Gets or sets the composition host to which the <see cref="ParseTypeBase"/> is attached.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Parses the generic information for LabVIEW Number data.
        /// </summary>
        /// <param name="type">
        /// The <see cref="NumberType"/> that the generic information will be applied to.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW Number.
        /// </param>
        public virtual void ParseNumberBase(NumberType type, TypeParser typeParser)
        {
            // The single flag byte is the only per-type data shared by every number; any bytes
            // after it belong to the specific number parser.
            type.NumericFlags = (NumericFlags)typeParser.Reader.ReadByte();
        }

        /// <summary>
        /// Parses the units block for LabVIEW numeric data.
        /// </summary>
        /// <param name="type">
        /// The <see cref="NumberType"/> that the generic information will be applied to.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW Number.
        /// </param>
        public virtual void ParseNumberUnits(NumberType type, TypeParser typeParser)
        {
            // The units flag is set before the count is read, so a zero count still marks the
            // number as a unit type with an empty unit list.
            type.IsUnit = true;

            // A count of zero or less skips the loop and adds no units.
            Int16 count = typeParser.Reader.ReadInt16();

            // Each unit entry takes four bytes: a 16-bit unit kind, then a 16-bit exponent. For
            // example, a count of 2 consumes 2 + 2 * 4 = 10 bytes.
            for (int i = 0; i < count; i++)
            {
                NumberUnitType unitType = (NumberUnitType)typeParser.Reader.ReadInt16();
                Int16 unitExponent = typeParser.Reader.ReadInt16();

                type.Units.Add(new NumberUnit(unitType, unitExponent));
            }
        }

        /// <summary>
        /// Parses the base string information from LabVIEW string data.
        /// </summary>
        /// <param name="type">
        /// The <see cref="StringType"/> that the generic information will be applied to.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW string.
        /// </param>
        public virtual void ParseStringBase(StringType type, TypeParser typeParser)
        {
            // The length is read as a signed 32-bit value and stored without range checks.
            type.Length = typeParser.Reader.ReadInt32();
        }

        /// <summary>
        /// Parses the subset of elements contaned in the LabVIEW multicontainer data.
        /// </summary>
        /// <param name="multiContainerType">
        /// The <see cref="MultiContainerType"/> that will receive the subelements.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW multicontainer.
        /// </param>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDContainer.cpp#6", Symbol = "TDMultiContainerImp::ConstructTD")]
        public virtual void ParseMultiContainerType(MultiContainerType multiContainerType, TypeParser typeParser)
        {
            // Unlike the fixed 16-bit counts elsewhere, the element count uses a variable-sized
            // integer encoding.
            int elementCount = typeParser.Reader.ReadInt32VariableSized();
            for (int i = 0; i < elementCount; i++)
            {
                // Each element is stored as an index into the type table, not inline, and elements
                // are added in stream order.
                multiContainerType.Elements.Add(typeParser.ReadTypeIndexAndGetType());
            }
        }

        /// <summary>
        /// Parses the generic array information from the LabVIEW array data.
        /// </summary>
        /// <param name="type">
        /// The <see cref="ArrayType"/> that the generic information will be applied to.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW array.
        /// </param>
        public virtual void ParseArrayProperties(ArrayType type, TypeParser typeParser)
        {
            // All dimension sizes come first, then one element type index. A dimension count of
            // zero still reads the element type.
            Int16 dimensionCount = typeParser.Reader.ReadInt16();

            for (int i = 0; i < dimensionCount; i++)
            {
                type.Dimensions.Add(typeParser.Reader.ReadInt32());
            }

            // The element type index must follow the last dimension. Reading it earlier would
            // shift every later field.
            type.ElementType = typeParser.ReadTypeIndexAndGetType();
        }

        /// <summary>
        /// Parses the subtype information for LabVIEW container-based refnum types.
        /// </summary>
        /// <param name="id">
        /// The <see cref="ContainerBaseRefnumId"/> that will receive the subtype type.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW container-based refnum.
        /// </param>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDOMId.cpp#24", Symbol = "TDContainerOMIdBaseImp::ConstructOMId")]
        protected internal void ParseContainerBaseRefnumId(ContainerBaseRefnumId id, TypeParser typeParser)
        {
            // A nonzero 16-bit marker means a subtype index follows. When the marker is zero,
            // SubType is left untouched.
            if (typeParser.Reader.ReadInt16() != 0)
            {
                id.SubType = typeParser.ReadTypeIndexAndGetType();
            }
        }

        /// <summary>
        /// Parses the IVI refnum type information.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the IVI reference.
        /// </param>
        /// <returns>
        /// A <see cref="NationalInstruments.Conversion.Classic.Types.RefnumID"/> containing the parsed information.
        /// </returns>
        internal RefnumID ParseIVIRefnumTypeID(TypeParser typeParser)
        {
            IVIRefnumID refnumId = new IVIRefnumID();
            // The external refnum fields come before the subtype list, so this call must stay
            // first.
            typeParser.ParseExternalRefnumID(refnumId);

            Int16 subTypeCount = typeParser.Reader.ReadInt16();

            for (int i = 0; i < subTypeCount; i++)
            {
                IVIRefnumIDSubType subType = new IVIRefnumIDSubType();
                subType.SubType = typeParser.Reader.ReadInt16();
                // The nested refnum kind is read right after the subtype value, and parsing
                // recurses through ParseRefnumId. A Menu code here yields a null RefnumID.
                subType.RefnumID = ParseRefnumId((RefnumTypeCode)typeParser.Reader.ReadInt16(), typeParser);

                refnumId.SubTypes.Add(subType);
            }

            return refnumId;
        }

        /// <summary>
        /// Parses the refnum ID from the type code in the current <see cref="TypeParser"/>.
        /// </summary>
        /// <param name="typeCode">
        /// The <see cref="RefnumTypeCode"/> indicating the kind of refnum being parsed.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the type information.
        /// </param>
        /// <returns>
        /// A new <see cref="RefnumID"/> containing the parsed information.
        /// </returns>
        protected internal RefnumID ParseRefnumId(RefnumTypeCode typeCode, TypeParser typeParser)
        {
            // Every case must consume exactly the bytes its refnum kind stores. An unlisted code
            // throws rather than guessing a layout.
            switch (typeCode)
            {
                case RefnumTypeCode.Generic:
                case RefnumTypeCode.ByteStream:
                case RefnumTypeCode.Device:
                case RefnumTypeCode.Occur:
                case RefnumTypeCode.TCPNetConn:
                case RefnumTypeCode.DataSocket:
                case RefnumTypeCode.UDPNetConn:
                case RefnumTypeCode.IrDANetConn:
                case RefnumTypeCode.BtNetConn:
                case RefnumTypeCode.TDMSFile:
                case RefnumTypeCode.PythonSession:
                case RefnumTypeCode.TransportLayerSecurityConfiguration:
                    // No other information to parse.
                    return new BasicRefnumId();
                case RefnumTypeCode.Auto:
                    AutomationRefnumID autoId = new AutomationRefnumID();
                    // Any nonzero byte counts as static. The flag also decides whether version
                    // numbers follow the GUID list.
                    autoId.IsStatic = typeParser.Reader.ReadByte() != 0;

                    // The GUID count is a single byte, so at most 255 GUIDs are read.
                    int guidCount = typeParser.Reader.ReadByte();

                    for (int i = 0; i < guidCount; i++)
                    {
                        // This size field is skipped, and each GUID is always read as 16 bytes: 4
                        // + 2 + 2 + 8.
                        typeParser.Reader.ReadInt32(); // GUID storage size

                        int guidData1 = typeParser.Reader.ReadInt32();
                        short guidData2 = typeParser.Reader.ReadInt16();
                        short guidData3 = typeParser.Reader.ReadInt16();

                        byte[] guidData4 = typeParser.Reader.ReadBytes(8);
                        Guid guid = new Guid(guidData1, guidData2, guidData3, guidData4);

                        autoId.Guids.Add(guid);
                    }

                    // Version numbers are present only for static references, so this must stay
                    // after the GUID loop.
                    if (autoId.IsStatic)
                    {
                        autoId.MajorVersion = typeParser.Reader.ReadInt32();
                        autoId.MinorVersion = typeParser.Reader.ReadInt32();
                    }

                    return autoId;
                case RefnumTypeCode.LVObj:
                    return ParseLabVIEWObjectRefnumId(typeParser);
                case RefnumTypeCode.Menu:
                    // Menu references return null, so callers must accept a null RefnumID.
                    return null;
                case RefnumTypeCode.IVI:
                    return ParseIVIRefnumTypeID(typeParser);
                case RefnumTypeCode.DataLog:
                case RefnumTypeCode.Notifier:
                case RefnumTypeCode.Queue:
                case RefnumTypeCode.UserEvent:
                case RefnumTypeCode.DataVal:
                case RefnumTypeCode.FIFO:
                    ContainerRefnumID containerId = new ContainerRefnumID();
                    ParseContainerBaseRefnumId(containerId, typeParser);

                    return containerId;
                case RefnumTypeCode.EventRegistration:
                    return typeParser.ParseEventRegistrationReferenceID();
                case RefnumTypeCode.DotNet:
                    DotNetRefnumID dotNetId = new DotNetRefnumID();
                    typeParser.ParseDotNetRefnumId(dotNetId);

                    return dotNetId;
                case RefnumTypeCode.Imaq:
                case RefnumTypeCode.Visa:
                case RefnumTypeCode.Callback:
                    IORefnumID ioId = new IORefnumID();
                    typeParser.ParseExternalRefnumID(ioId);

                    return ioId;
                case RefnumTypeCode.GenClass:
                case RefnumTypeCode.GenClassTag:
                case RefnumTypeCode.GenClassTagFlatten:
                    return typeParser.ParseUserDefinedRefnumID();
                case RefnumTypeCode.UDClassInstance:
                    return typeParser.ParseUserDefinedClassInstanceRefnumID();
                default:
                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture,
                        "RefnumType {0} not implemented", typeCode));
            }
        }

        /// <summary>
        /// Parses the generic information for a LabVIEWObject refnum.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEWObject refnum.
        /// </param>
        /// <returns>
        /// A new <see cref="LabVIEWObjectRefnumID"/> containing the parsed information.
        /// </returns>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDOMId.cpp#24", Symbol = "TDLVObjOMIdImp::ConstructOMId")]
        protected internal RefnumID ParseLabVIEWObjectRefnumId(TypeParser typeParser)
        {
            LabVIEWObjectRefnumID lvObjectId = new LabVIEWObjectRefnumID();
            // The container subtype part comes first, then the class ID, then the optional
            // external class data.
            ParseContainerBaseRefnumId(lvObjectId, typeParser);

            lvObjectId.ClassID = (LabVIEWClassID)typeParser.Reader.ReadInt16();

            // A nonzero 16-bit marker means a four-byte class type and a qualified name follow.
            if (typeParser.Reader.ReadInt16() != 0)
            {
                lvObjectId.ClassType = typeParser.Reader.Read4ByteString();
                lvObjectId.ExternalClassName = typeParser.Reader.ReadQualifiedName();
            }

            return lvObjectId;
        }

        /// <summary>
        /// Parses information about a LabVIEW enumeration type.
        /// </summary>
        /// <param name="type">
        /// The <see cref="NumberType"/> that will receive the enumeration info.
        /// </param>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW Number.
        /// </param>
        protected internal void ParseEnumeration(NumberType type, TypeParser typeParser)
        {
            // The count is unsigned 16-bit, so up to 65535 strings can be read. A count of zero
            // yields an empty array.
            UInt16 enumStringCount = typeParser.Reader.ReadUInt16();
            // The padding context created here aligns the stream to 2 bytes around the string
            // list, because Pascal strings can end on odd offsets.
            IStreamPaddingContext paddingContext = Host.GetSharedExportedValue<StreamPaddingContextFactory>()
                .CreateInstance(typeParser.Reader.BaseStream, 2);

            // Begin and End must enclose exactly the string reads, so the bytes after the list
            // start on the expected boundary.
            paddingContext.Begin();
            var enumStrings = new String[enumStringCount];
            for (int i = 0; i < enumStringCount; i++)
            {
                enumStrings[i] = typeParser.Reader.ReadPascalString();
            }

            paddingContext.End();

            // The enumeration flag and strings are set only after every string has been read. If a
            // read throws, the type stays unchanged.
            type.IsEnumeration = true;
            type.EnumerationStrings = enumStrings;
        }
    }
}
