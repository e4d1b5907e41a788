using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.ComponentModel.Composition;
using System.IO;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// An <see cref="IParseType"/> that supports parsing of LabVIEW function data types.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportParseType(TypeCode.Function)]
    public class ParseFunction : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Stored pattern numbers are offsets from this base. Adding the base gives the
        /// ConnectorPanePattern value.
        /// </summary>
        [ClassicSource("//labview/branches/2014/dev/source/include/LabVIEW/resIDs.h#11", FirstLine = 1117, LastLine = 1117)]
        private const int ConnectorPanePatternBase = 4800;

        /// <summary>
        /// This is the highest accepted pattern value, so the stored offset can be at most 35.
        /// </summary>
        private const int MaximumConnectorPanePattern = 4835;

        /// <summary>
        /// Parses LabVIEW function information and returns a <see cref="FunctionType"/>.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <returns>
        /// A new <see cref="FunctionType"/> containing the parsed information.
        /// </returns>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDFunction.cpp#10", Symbol = "TDFunctionImp::ConstructTD")]
        public BaseType Parse(TypeParser typeParser)
        {
            // Sections must be read in this order: parameters, flags and pattern, per-parameter
            // flags, thrall map, then timestamp. Each later step uses Elements.Count or Flags from
            // an earlier one.
            FunctionType functionType = new FunctionType();
            // The parameter count fixes how many flag words and thrall entries follow.
            ParseMultiContainerType(functionType, typeParser);

            ParseFlagsAndPattern(typeParser.Reader, functionType);
            // This must run before ParseThrallMap, which ORs bits into ParameterFlags by index and
            // needs each entry to exist.
            ParseParameterFlags(typeParser, functionType);
            ParseThrallMap(typeParser, functionType);
            ParseTimestampIfSubsystem(typeParser.Reader, functionType);
            ParseRecursiveType(functionType);

            return functionType;
        }

        /// <summary>
        /// Parses the flags and connector pane pattern.
        /// </summary>
        /// <param name="reader">
        /// The <see cref="EndianBinaryReader"/> currently parsing the LabVIEW type.
        /// </param>
        /// <param name="type">
        /// The <see cref="FunctionType"/> that will receive the information.
        /// </param>
        protected virtual void ParseFlagsAndPattern(EndianBinaryReader reader, FunctionType type)
        {
            // The function flags are stored here and later control whether a timestamp is read and
            // whether the type counts as recursive.
            type.Flags = (FunctionTypeFlag)reader.ReadInt16();

            Int16 flagsPattern = reader.ReadInt16();
            // The top bits hold the pattern offset and the low 3 bits hold the permutation. For
            // example, 0x001A gives pattern 4800 + 3 = 4803 and permutation 2.
            Int16 patternNumber = (Int16)((flagsPattern >> 3) + ConnectorPanePatternBase);

            // Only the upper bound is checked. An arithmetic shift of a negative value can produce
            // a number below the base.
            if (patternNumber > MaximumConnectorPanePattern)
            {
                throw new InvalidDataException("Connector pane pattern is invalid");
            }

            ConnectorPanePattern pattern = (ConnectorPanePattern)patternNumber;
            ConnectorPanePatternPermutation permutation = (ConnectorPanePatternPermutation)(flagsPattern & 0x7);

            type.Pattern = pattern;
            type.Permutation = permutation;
        }

        /// <summary>
        /// Parses the output thrall map.
        /// </summary>
        /// <param name="typeParser">
        /// The typeParser.
        /// </param>
        /// <param name="type">
        /// The <see cref="FunctionType"/> that will receive the information.
        /// </param>
        protected virtual void ParseThrallMap(TypeParser typeParser, FunctionType type)
        {
            // A positive 16-bit marker means one zero-terminated byte run follows for each
            // parameter. Otherwise no bytes are read.
            if (typeParser.Reader.ReadInt16() > 0)
            {
                for (int i = 0; i < type.Elements.Count; i++)
                {
                    byte thrallDatum;
                    // Any nonzero byte in a parameter's run marks it as a thralled output. The
                    // terminating zero ends that parameter's run.
                    while ((thrallDatum = typeParser.Reader.ReadByte()) != 0)
                    {
                        if (thrallDatum != 0)
                        {
                            type.ParameterFlags[i] |= ParameterFlags.IsThralledOutput;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the timestamp if this is a subsystem.
        /// </summary>
        /// <param name="reader">
        /// The <see cref="EndianBinaryReader"/> currently parsing the LabVIEW type.
        /// </param>
        /// <param name="type">
        /// The <see cref="FunctionType"/> that will receive the information.
        /// </param>
        protected virtual void ParseTimestampIfSubsystem(EndianBinaryReader reader, FunctionType type)
        {
            // The timestamp is present only when the Subsystem flag is set, so this must run after
            // ParseFlagsAndPattern.
            if ((type.Flags & FunctionTypeFlag.Subsystem) == FunctionTypeFlag.Subsystem)
            {
                // This is seconds since DateTime's zero value, then milliseconds, both unsigned
                // 32-bit. For example, 3600 and 500 give 01:00:00.5 on day one of year 1.
                type.TimeStamp = new DateTime().AddSeconds(reader.ReadUInt32())
                    .AddMilliseconds(reader.ReadUInt32());
            }
        }

        /// <summary>
        /// Parses the parameter flags of LabVIEW function parameters.
        /// </summary>
        /// <param name="typeParser">
        /// The <see cref="TypeParser"/> currently parsing the LabVIEW type.
        /// </param>
        /// <param name="type">
        /// The <see cref="FunctionType"/> that will receive the information.
        /// </param>
        protected virtual void ParseParameterFlags(TypeParser typeParser, FunctionType type)
        {
            // One 32-bit flag word is read per parameter, added in element order, so index i
            // matches Elements[i].
            for (int i = 0; i < type.Elements.Count; i++)
            {
                UInt32 flags = typeParser.Reader.ReadUInt32();
                type.ParameterFlags.Add((ParameterFlags)flags);
            }
        }

        /// <summary>
        /// Parses the recursive type if the <see cref="FunctionType"/> is recursive.
        /// </summary>
        /// <param name="type">
        /// The <see cref="FunctionType"/> that will receive the information.
        /// </param>
        protected virtual void ParseRecursiveType(FunctionType type)
        {
            // The check comes after all other reads, so a recursive function fails only once its
            // whole description has been consumed.
            if ((type.Flags & FunctionTypeFlag.Recursive) == FunctionTypeFlag.Recursive)
            {
                throw new NotImplementedException("Recursive types are not yet implemented.");
            }
        }
    }
}
