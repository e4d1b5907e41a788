/*
 * Parses a program image held in memory. The constructor copies the whole stream into _imageData,
 * then ReadFileHeaderFields reads the sections in a fixed order: header fields, dataspace table of
 * contents, default data bytes, clump records with their downstream lists, and finally the code.
 * It records each section's start position as it goes. ClumpRecord and DataSpaceTocRecord read
 * their own entries from the shared BinaryReader, so the reader's position after one step is the
 * start of the next. The view uses Clumps, CodeOffset and GetBinaryBuffer to list clumps and
 * decode their instructions. CheckDataSpaceDefaults derives the static/dynamic split of the
 * default data and the dope vector table from the table of contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.Rxe
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Rxe", Justification = "TODO")]
    public class RxeCodeStreamReader
    {
        /// <summary>
        /// Full copy of the input stream; every section offset recorded below is a position in this
        /// array.
        /// </summary>
        byte[] _imageData;

        /// <summary>
        /// Default data bytes, _defaultDataSize long, read straight after the table of contents.
        /// </summary>
        byte[] _dataSpace;

        byte[] _dynamicData;

        string _headerString;

        /// <summary>
        /// Header values in file order, each a little-endian 16-bit field as BinaryReader reads it.
        /// </summary>
        ushort _dsTocCount;
        ushort _iniitalSize;
        ushort _staticSize;
        ushort _defaultDataSize;
        ushort _dynamicDefaultOffset;
        ushort _dynamicDefaultSize;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        ushort _memoryMangerHead;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        ushort _memoryManagerTail;
        ushort _dopeVectorOffset;

        ushort _clumpCount;
        ushort _codeWordCount;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        ushort _dataspaceTocOffest;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        ushort _dataspaceOffset;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        ushort _clumpsOffset;
        /// <summary>
        /// Byte position in _imageData where the code words begin, taken right after the clump
        /// section is read.
        /// </summary>
        ushort _codeOffset;

        const int NotAClump = 0xFF;

        List<string> _dataSpaceDescriptions;
        List<DataSpaceTocRecord> _dataspaceToc;
        List<DopeVector> _dopestOfVectors;
        List<ClumpRecord> _clumps;

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public string GetFileHeaderInfo()
        {
            // Lists the header sizes and offsets one per line, in the order they were read. The
            // header text and the clump and code-word counts are left out.
            var rs = string.Empty;

            rs += "Count " + _dsTocCount + "\n";
            rs += "initial Size " + _iniitalSize + "\n";
            rs += "static Size " + _staticSize+ "\n";
            rs += "default DataSize " + _defaultDataSize+ "\n";
            rs += "dynamic DefaultOffset " + _dynamicDefaultOffset+ "\n";
            rs += "dynamic DefaultSize " + _dynamicDefaultSize+ "\n";
            rs += "dopeVectorOffset " + _dopeVectorOffset + "\n";

            return rs;
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so callers share the same bytes.
        /// </summary>
        public byte[] GetBinaryBuffer()
        {
            return _imageData;
        }

        public int CodeOffset { get {return _codeOffset;} }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public List<string> DataSpaceDescriptions
        {
            get
            {
                return _dataSpaceDescriptions;
            }
            set
            {
                _dataSpaceDescriptions = value;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dataspace", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<DataSpaceTocRecord> DataspaceToc
        {
            get
            {
                return _dataspaceToc;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<DopeVector> DopeVectors
        {
            get
            {
                return _dopestOfVectors;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<ClumpRecord> Clumps
        {
            get
            {
                return _clumps;
            }
        }

        /// <summary>
        /// Adds one to odd values: 5 gives 6, while 4 stays 4.
        /// </summary>
        static int RoundUpToMod2(int value)
        {
            return value + (value % 2);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Disposeobjectsbeforelosingscope", Justification = "TODO")]
        public RxeCodeStreamReader(System.IO.Stream stream)
        {
            // The stream must report Length, because the array is sized from it. The array is then
            // filled by repeated Read calls, since one call may return fewer bytes than asked. A
            // Read that returns zero ends the loop early and leaves the rest of the array zero.
            var length = stream.Length;

            _imageData = new byte[length];

            int total = 0, n;
            while (total < length && (n = stream.Read(_imageData, total, (int)length - total)) > 0)
            {
                total += n;
            }

            // Parsing works on the in-memory copy, so the caller's stream position plays no
            // further part.
            var memStream = new MemoryStream(_imageData);
            var br = new BinaryReader(memStream);
            
            ReadFileHeaderFields(br);

            System.Console.WriteLine("Heaader: {0}", _headerString);
        }

        void ReadFileHeaderFields(BinaryReader b)
        {
            // The header takes 16 characters, but only the first 13 are kept as text.
            var chars = b.ReadChars(16);

            _headerString = new string(chars, 0, 13);
            // Eleven 16-bit fields follow in exactly this order; reordering these reads would
            // shift every later field and section.
            _dsTocCount = b.ReadUInt16();
            _iniitalSize = b.ReadUInt16();
            _staticSize = b.ReadUInt16();
            _defaultDataSize = b.ReadUInt16();
            _dynamicDefaultOffset = b.ReadUInt16();
            _dynamicDefaultSize = b.ReadUInt16();
            _memoryMangerHead = b.ReadUInt16();
            _memoryManagerTail = b.ReadUInt16();
            _dopeVectorOffset = b.ReadUInt16();
            _clumpCount = b.ReadUInt16();
            _codeWordCount = b.ReadUInt16();

            // Each section start is captured from the reader's position just before that section
            // is read.
            _dataspaceTocOffest = (ushort)b.BaseStream.Position;

            ReadDataSpaceTOC(b);

            _dataspaceOffset = (ushort)b.BaseStream.Position;

            // The default data block's length comes from the header, so a _defaultDataSize of 0
            // reads an empty block.
            _dataSpace = new byte[_defaultDataSize];

            b.Read(_dataSpace, 0, _defaultDataSize);

            b.SkipToMod2();

            _clumpsOffset = (ushort)b.BaseStream.Position;

            ReadClumps(b);

            _codeOffset = (ushort)b.BaseStream.Position;
            // Checks that the code fills the rest of the image as _codeWordCount two-byte words.
            // For example, code at offset 100 with 50 words needs a 200-byte image. A match only
            // writes to the console, and a mismatch writes nothing.
            if (_codeOffset + (_codeWordCount*2) == _imageData.Length)
            {
                Console.WriteLine("All OK");
            }
        }

        /// <summary>
        /// Reads in two passes because all the four-byte clump records come first and the
        /// downstream lists follow them as one block, in clump order. Reading a list right after
        /// its own record would misalign every later record.
        /// </summary>
        void ReadClumps(BinaryReader b)
        {
            _clumps = new List<ClumpRecord>(_clumpCount);

            for (int i = 0; i < _clumpCount; i++)
            {
                _clumps.Add(new ClumpRecord(b));
            }

            foreach (var clump in _clumps)
            {
                clump.ReadDependentList(b);
            }

            b.SkipToMod2();
        }

        void ReadDataSpaceTOC(BinaryReader b)
        {
            _dataspaceToc = new List<DataSpaceTocRecord>();

            ushort sizeStatic = _staticSize;
            // sizeDynamic feeds only the console line below.
            ushort sizeDynamic = (ushort)(_defaultDataSize - sizeStatic);

            System.Console.WriteLine(" s {0}, d{1}", sizeStatic, sizeDynamic);

            // Each entry takes four bytes; the loop index becomes the record's Index.
            for (int i = 0; i < _dsTocCount; i++)
            {
                _dataspaceToc.Add(new DataSpaceTocRecord(b, i));
            }
        }
        
        /// <summary>
        /// Recomputes from the table of contents how the default data splits into static and
        /// dynamic parts, checks that split against the header, then copies the dynamic part and
        /// reads dope vectors from its end. Only entries with Flags 0 count: bytes add 1; Void,
        /// 16-bit and Array add 2; 32-bit and Mutex add 4; Struct and Float32 add nothing. Example:
        /// UByte, Int16, Array, a skipped entry, then Int32 gives 1+2+2+4 = 9 static bytes and two
        /// complex fields.
        /// </summary>
        void CheckDataSpaceDefaults()
        {
            int computedStaticFields = 0;
            // Starts at one, so the dope vector table is read with one more entry than there are
            // counted arrays.
            int computedComplexFields = 1;

            bool skips = false;
            foreach (var record in DataspaceToc)
            {
                if (skips)
                {
                    skips = false;
                    continue;
                }

                if (record.Flags == 0)
                {
                    switch (record.NxtType)
                    {
                        case NxtDataTypes.UByte:
                        case NxtDataTypes.SByte:
                            computedStaticFields += 1;
                            break;

                        case NxtDataTypes.Void:
                        case NxtDataTypes.UInt16:
                        case NxtDataTypes.Int16:
                        case NxtDataTypes.Array:
                            {
                                if (record.NxtType == NxtDataTypes.Array)
                                {
                                    computedComplexFields++;
                                    // The entry right after an array is skipped and adds no size
                                    // of its own.
                                    skips = true;
                                }
                                computedStaticFields += 2;
                            }
                            break;
                        case NxtDataTypes.UInt32:
                        case NxtDataTypes.Int32:
                        case NxtDataTypes.Mutex:
                            computedStaticFields += 4;
                            break;
                    }
                }
            }

            // The computed static size must equal the header's dynamic default offset, and the
            // rest of the default data must equal the dynamic default size.
            LogicException.Assert(computedStaticFields == _dynamicDefaultOffset, "Static Size Mismatch");
            LogicException.Assert(_defaultDataSize - computedStaticFields == _dynamicDefaultSize, "Dynamic Size Mismatch");

            _dynamicData = new byte[_dynamicDefaultSize];

            for (int i = computedStaticFields; i < _defaultDataSize; i++)
            {
                _dynamicData[i - computedStaticFields] = _dataSpace[i];
            }

            // Dope vectors take ten bytes each (five 16-bit values) and sit at the end of the
            // dynamic data. With two complex fields and a 40-byte dynamic block, they start at
            // byte 20.
            int dopeOffset = _dynamicDefaultSize - (computedComplexFields * 10);

            var shorts = new ushort[computedComplexFields * 5];
            int bite = 0;
            for (int i = 0; i < computedComplexFields * 5; i++)
            {
                shorts[i] = BitConverter.ToUInt16(_dynamicData, dopeOffset + bite);
                bite += 2;
            }

            var dopests = new List<DopeVector>();
            int j = 0;

            while (j < (computedComplexFields*5))
            {
                var dopest = new DopeVector();

                dopest.Offset = shorts[j++];
                dopest.ElementSize = shorts[j++];
                dopest.ElementCount = shorts[j++];
                dopest.Unused = shorts[j++];
                dopest.LinkIndex = shorts[j++];

                dopests.Add(dopest);
            }

            _dopestOfVectors = dopests;
        }



        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        void BuildDataDescriptions()
        {
        }
    }

    /// <summary>
    /// One clump entry: a fixed four-byte record read by the constructor, plus a downstream list
    /// read later by ReadDependentList.
    /// </summary>
    public class ClumpRecord
    {
        int _fireCount;
        int _instructionAddress;
        List<byte> _downStreamClumps;
        int _dependentCount;

        public int FireCount { get { return _fireCount; } }
        public int InstructionAddress { get { return _instructionAddress; } }
        public int DependentCount { get { return _dependentCount; } }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "DownStream", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<byte> DownStreamClumps { get { return _downStreamClumps; } }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public ClumpRecord(BinaryReader b)
        {
            // Field order in the record: fire count byte, dependent count byte, then a 16-bit
            // instruction address.
            _fireCount = b.ReadByte();
            _dependentCount = b.ReadByte();
            _instructionAddress = b.ReadUInt16();
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public void ReadDependentList(BinaryReader b)
        {
            // Reads as many bytes as the dependent count, one downstream clump number per byte.
            // This must run only after every clump's fixed record has been read.
            _downStreamClumps = new List<byte>(b.ReadBytes(_dependentCount));
            
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Nxt", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    public enum NxtDataTypes
    {
        Void,
        UByte,
        SByte,
        UInt16,
        Int16,
        UInt32,
        Int32,
        Array,
        Struct,
        Mutex,
        Float32 
    }

    /// <summary>
    /// One four-byte table entry (type byte, flags byte, 16-bit descriptor offset) plus its
    /// position in the table.
    /// </summary>
    public class DataSpaceTocRecord
    {
        int _index;

        NxtDataTypes _nxtDataType;
        byte _flags;
        ushort _descriptor;

        public DataSpaceTocRecord() { }
        public int Index { get{return _index;} }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Nxt", Justification = "TODO")]
        public NxtDataTypes NxtType { get { return _nxtDataType; } }

        public ushort DescriptorOffset {get{return _descriptor;}}

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "TODO")]
        public byte Flags { get { return _flags; } }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public Object Value { get { return 3.14159; } }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public DataSpaceTocRecord(BinaryReader b, int index)
        {
            // A type byte beyond the enum's members is still cast without error and yields an
            // unnamed NxtDataTypes value.
            _nxtDataType = (NxtDataTypes)b.ReadByte();
            _flags = b.ReadByte();
            _descriptor = b.ReadUInt16();

            _index = index;
        }

        public void ToStringLong()
        {
            Console.WriteLine("  dstoc:{0},{1},{2}", _nxtDataType, _flags, _descriptor );
        }
    }

    /// <summary>
    /// Five 16-bit values, filled in this order from ten consecutive bytes by
    /// CheckDataSpaceDefaults.
    /// </summary>
    public class DopeVector
    {
        public ushort Offset { get; set; }
        public ushort ElementSize { get; set; }
        public ushort ElementCount { get; set; }
        public ushort Unused { get; set; }
        public ushort LinkIndex { get; set; }
    }

}
