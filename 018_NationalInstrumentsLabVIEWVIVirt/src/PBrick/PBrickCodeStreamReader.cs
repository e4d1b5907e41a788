/*
 * Reads a compiled PBrick image from a stream and turns it into one assembly-style text line per
 * instruction. All parsing happens in the constructor and follows the byte layout in a fixed
 * order: a 16-byte image header, one 12-byte header for each object, then instructions to the end
 * of the buffer. While the object headers are read, the instruction offsets of objects with owner
 * 0 and trigger count 1 are recorded. When instruction reading reaches one of those offsets, it
 * first skips a length-prefixed block. The properties and GetImgHead only expose what the
 * constructor has already parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick
{
    /// <summary>
    /// The output of PBrickCodeStreamReader is a List<string> representing the program as a string-based assembly code for use in the VM visualization
    /// </summary>
    public class PBrickCodeStreamReader
    {
        #region Fields

        /// <summary>
        /// Holds the whole stream content; every later parse step reads from this buffer, not from
        /// the stream.
        /// </summary>
        private byte[] _imageData;
        private string _versionInfoStr;
        private short _versionInfoNum;
        private short _numberOfObjects;

        private int _globalBytes;

        private List<PBrickObject> _objectHeaders;

        private List<string> _instructionsAsStrings;

        /// <summary>
        /// Filled by ReadObjectHeaders and checked by ReadStuff at each instruction boundary.
        /// </summary>
        private List<int> _subCallOffsets;

        #endregion

        #region Properties
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Str", Justification = "TODO")]
        public string VersionInfoStr
        {
            get { return _versionInfoStr; }
        }

        public short NumberOfObjects
        {
            get { return _numberOfObjects; }
        }

        public int GlobalBytes
        {
            get { return _globalBytes; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<PBrickObject> ObjectHeaders
        {
            get { return _objectHeaders; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<string> InstructionsAsStrings
        {
            get { return _instructionsAsStrings; }
        }


        #endregion

        /// <summary>
        /// Builds three newline-terminated lines. The version number is appended straight after the
        /// four-character tag with no separator, so number 5 prints as the tag followed by "5".
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Img", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public string GetImgHead()
        {
            string imgHead = string.Empty;

            imgHead = imgHead + "Version " + _versionInfoStr + _versionInfoNum + "\n";
            imgHead = imgHead + "# Objects " + _numberOfObjects + "\n";
            imgHead = imgHead + "Global bytes " + _globalBytes + "\n";

            return imgHead;
        }

        /// <summary>
        /// The buffer is sized from stream.Length, but reading starts at the stream's current
        /// position. If the stream ends early, the bytes it did not fill stay zero and are still
        /// parsed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "TODO")]
        public PBrickCodeStreamReader(Stream stream)
        {
            long length = stream.Length;
            _imageData = new byte[length];

            _objectHeaders = new List<PBrickObject>();
            _instructionsAsStrings = new List<string>();
            _subCallOffsets = new List<int>();

            // Read repeatedly until the buffer is filled or the stream ends.
            int total = 0;
            int read;
            // A single Read call may return fewer bytes than asked for, so the loop goes on until
            // the buffer is full or Read returns 0.
            while (total < length && (read = stream.Read(_imageData, total, (int)length - total)) > 0)
            {
                total += read;
            }

            MemoryStream memStream = new MemoryStream(_imageData);
            BinaryReader reader = new BinaryReader(memStream);

            // This order is required because each step goes on from the reader position where the
            // previous step stopped.
            ReadImgHeader(reader);
            ReadObjectHeaders(reader);
            ReadStuff(reader);
        }

        /// <summary>
        /// Layout: 4 characters (4 bytes when they are single-byte characters), 4 bytes that are
        /// skipped, a 16-bit version, a 16-bit object count and a 32-bit global byte count.
        /// </summary>
        private void ReadImgHeader(BinaryReader reader)
        {
            _versionInfoStr = new string(reader.ReadChars(4), 0, 4);
            reader.ReadInt32();
            _versionInfoNum = reader.ReadInt16();
            _numberOfObjects = reader.ReadInt16();
            _globalBytes = reader.ReadInt32();
        }

        private void ReadObjectHeaders(BinaryReader reader)
        {
            // Each header takes 12 bytes: a 32-bit offset, a 16-bit owner, two single bytes and
            // 32-bit local bytes. A count of zero or less reads no headers.
            for (int objectIndex = 0; objectIndex < _numberOfObjects; objectIndex++)
            {
                PBrickObject objHeader = new PBrickObject();
                objHeader.OffsetToInstructions = reader.ReadInt32();
                objHeader.OwnerObjectID = reader.ReadInt16();
                objHeader.TriggerCount = reader.ReadByte();
                objHeader.NumParameters = reader.ReadByte();
                objHeader.LocalBytes = reader.ReadInt32();

                _objectHeaders.Add(objHeader);

                if (objHeader.OwnerObjectID == 0 && objHeader.TriggerCount == 1)
                {
                    //root vi
                    _subCallOffsets.Add(objHeader.OffsetToInstructions);
                }

            }
        }

        /// <summary>
        /// Uses its own layout, separate from InstructionFormatter: address 7 with opcode Move
        /// starts as "7   :Move" padded to 12 columns. Parameters follow, separated by ", ".
        /// </summary>
        private void FormatInstructions(Instruction instruction)
        {
            StringBuilder instructionString = new StringBuilder(100);

            instructionString.AppendFormat("{0,-4}:{1,-12}  ", instruction.Address, instruction.OpCode.ToString());

            bool firstParam = true;
            foreach (PolyArgument argument in instruction.Parameters)
            {
                if (firstParam)
                {
                    firstParam = false;
                }
                else
                {
                    instructionString.Append(", ");
                }

                instructionString.AppendFormat(argument.ToString());
            }

            _instructionsAsStrings.Add(instructionString.ToString());
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes", Justification = "TODO")]
        private void ReadStuff(BinaryReader reader)
        {
            if (reader.BaseStream.Position != _objectHeaders[0].OffsetToInstructions)
            {
                throw new IOException("PBrick byte code not doing what we expected to do exception");
            }

            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                if (_subCallOffsets.Contains((int)reader.BaseStream.Position))
                {
                    // The skipped block is one length byte followed by that many bytes, so a
                    // length of 3 moves 4 bytes forward.
                    byte paramLength = reader.ReadByte();
                    reader.ReadBytes(paramLength);
                }

                // Each pass decodes one instruction at the current position and formats it, until
                // the buffer's end is reached.
                Instruction newInstruction = reader.ReadPBrickInstruction();
                FormatInstructions(newInstruction);
            }
        }
    }
}
