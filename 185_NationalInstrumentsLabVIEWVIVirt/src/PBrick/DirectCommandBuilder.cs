/*
 * Builds byte arrays for direct commands. BuildCommand wraps a three-byte header and a closing
 * byte around argument arrays that are already encoded, and each other method returns one
 * instruction, or a short instruction sequence, for its arguments. Most builders write an opcode
 * with WriteOpCode into a fresh MemoryStream through a BinaryWriter. They then write operands
 * either as raw bytes or through WriteIntArgument and WriteStringArgument, tagged as immediate
 * integers, global offsets or local offsets. The methods share no state, so calls can come in any
 * order. Order matters only inside the sequences of CleanDirectory, ResolveLogFileName and
 * SetDatalogSyncTimeAndTick, whose jumps and scratch slots depend on the exact instruction layout.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.IO;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    public static class DirectCommandBuilder
    {
        /// <summary>
        /// Writes a three-byte header, then the argument arrays in the order given, then a closing
        /// 0x0A byte. Globals keep only 10 bits and locals only 6. For globals = 300 and locals =
        /// 5, the bytes after the type are 0x2C (300 &amp; 0xFF) and 0x15 ((5 &lt;&lt; 2) | ((300
        /// &gt;&gt; 8) &amp; 3) = 20 | 1). Globals of 1024 or locals of 64 would wrap silently. A
        /// null element in args makes BinaryWriter.Write throw ArgumentNullException.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "globals", Justification = "TODO")]
        public static byte[] BuildCommand(CommandType commandType, int globals, int locals, params byte[][] args)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                //first byte is the command type
                commandStream.Write((byte)commandType);

                //second byte is the low byte of the global variable count.
                commandStream.Write((byte)(globals & 0xFF));

                //third byte is combination of the 2 high bits of global variable count and the 6 bits of local variable count.
                commandStream.Write((byte)(((locals & 0x3F) << 2) | ((globals >> 8) & 0x3)));


                //this is super inefficient writing byte by byte, but it works fine for now.
                foreach (var arg in args)
                {
                    // Each array is copied verbatim, with nothing added between arrays, so every
                    // element must already be a complete encoded instruction.
                    commandStream.Write(arg);
                }

                // Written even when args is empty, so the shortest result is four bytes.
                commandStream.Write((byte)0x0A);
                // ToArray returns every byte written so far, whatever the stream position, before
                // the using block disposes the stream.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Layer and port go out as raw single bytes right after the opcode, with no argument
        /// encoding, while power goes through WriteIntArgument as an immediate integer. The cast
        /// keeps only the low byte of the port enum.
        /// </summary>
        public static byte[] OutputPower(byte layer, PortId port, byte power)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opOUTPUTPOWER);
                commandStream.Write(layer);
                commandStream.Write((byte)port);
                commandStream.WriteIntArgument(power, ArgType.Integer);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes an output speed command.  This will write a direct command to set the motor output to a given speed.
        /// </summary>
        public static byte[] OutputSpeed(byte layer, PortId port, byte speed)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opOUTPUTSPEED);
                commandStream.Write(layer);
                commandStream.Write((byte)port);
                // Same operand layout as OutputPower; only the opcode differs.
                commandStream.WriteIntArgument(speed, ArgType.Integer);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Slot and objId are written as raw bytes, so objId keeps only its low 8 bits (300 becomes
        /// 44). Offset and size are immediates, and globalIndex is the only operand tagged as a
        /// global offset.
        /// </summary>
        public static byte[] MemoryRead(ProgramSlot slot, int objId, int offset, int size, int globalIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opMemoryRead);
                commandStream.Write((byte)slot);
                commandStream.Write((byte)objId);
                commandStream.WriteIntArgument(offset, ArgType.Integer);
                commandStream.WriteIntArgument(size, ArgType.Integer);
                commandStream.WriteIntArgument(globalIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Same layout as MemoryRead except that the last operand, arrayHandle, is tagged as a
        /// local offset instead of a global one; objId is likewise cut to its low byte.
        /// </summary>
        public static byte[] MemoryWrite(ProgramSlot slot, int objId, int offset, int size, int arrayHandle)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opMemoryWrite);
                commandStream.Write((byte)slot);
                commandStream.Write((byte)objId);
                commandStream.WriteIntArgument(offset, ArgType.Integer);
                commandStream.WriteIntArgument(size, ArgType.Integer);
                commandStream.WriteIntArgument(arrayHandle, ArgType.LocalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Only slot is a raw byte. The array handle and dataOut are both global offsets, and index
        /// and bytes are immediates. Unlike ReadArraySize, the handle here is written without the
        /// extra true argument.
        /// </summary>
        public static byte[] ReadArrayContent(ProgramSlot slot, int arrayHandle, int index, int bytes, int dataOut)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opArrayReadContent);
                commandStream.Write((byte)slot);
                commandStream.WriteIntArgument(arrayHandle, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(index, ArgType.Integer);
                commandStream.WriteIntArgument(bytes, ArgType.Integer);
                commandStream.WriteIntArgument(dataOut, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        public static byte[] ReadArraySize(ProgramSlot slot, int arrayHandle, int dataOut)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opArrayReadSize);
                commandStream.Write((byte)slot);
                // This handle passes true as the third argument of WriteIntArgument, as do the
                // string-handle operands in CleanDirectory and ResolveLogFileName.
                commandStream.WriteIntArgument(arrayHandle, ArgType.GlobalOffset, true);
                commandStream.WriteIntArgument(dataOut, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Built as literal bytes instead of through WriteOpCode, as are OutputStop and
        /// OutputStart, so a change in how WriteOpCode encodes opcodes does not reach these three.
        /// portBitField passes through unchanged, unlike the PortId the neighbouring methods take.
        /// </summary>
        public static byte[] OutputClearCount(byte layer, byte portBitField)
        {
            return new byte[] { 
                0xB1 + 1,   //main operator with argument format mode set
                layer,
                portBitField
                };
        }

        /// <summary>
        /// forceStop becomes the fourth byte, 1 for true and 0 for false; port is cut to its low
        /// byte.
        /// </summary>
        public static byte[] OutputStop(byte layer, PortId port, bool forceStop)
        {
            return new byte[] { 
                0xA2 + 1,   //main operator with argument format mode set
                layer,
                (byte)port,
                (byte)(forceStop ? 1 : 0)
                };
        }

        /// <summary>
        /// Three bytes only: operator, layer and port, with no further operand.
        /// </summary>
        public static byte[] OutputStart(byte layer, PortId port)
        {
            return new byte[] { 
                0xA5 + 1,   //main operator with argument format mode set
                layer,
                (byte)port,
                };
        }

        /// <summary>
        /// readSI only chooses between two opcodes, and every operand after the opcode is the same
        /// in both cases. Layer and port are raw bytes, and sensorType and mode are immediates.
        /// Because mode is an sbyte, a mode of -1 reaches WriteIntArgument as the int -1, not 255.
        /// </summary>
        public static byte[] SensorRead(byte layer, byte port, byte sensorType, sbyte mode, bool readSI, int globalIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                if (readSI)
                {
                    commandStream.WriteOpCode(PBrickOpCode.opINPUTREADSI);
                }
                else
                {
                    commandStream.WriteOpCode(PBrickOpCode.opINPUTREAD);
                }

                commandStream.Write(layer);
                commandStream.Write(port);
                commandStream.WriteIntArgument(sensorType, ArgType.Integer);
                commandStream.WriteIntArgument(mode, ArgType.Integer);
                commandStream.WriteIntArgument(globalIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes the device operands, then a raw count byte, then that many global offsets spaced
        /// four bytes apart starting at globalIndex. For example, globalIndex 8 with three values
        /// gives 8, 12 and 16. A count of zero writes the count byte and no destinations. The count
        /// goes out through Write, not WriteIntArgument, so it is a bare byte in the stream.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "globalIndex+4", Justification = "hahahaha")]
        public static byte[] SensorReadyRead(byte layer, byte port, byte sensor, sbyte mode, byte numberOfReturnValues, bool readSI, int globalIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                if (readSI)
                {
                    commandStream.WriteOpCode(PBrickOpCode.opInputDeviceReadySI);
                }
                else
                {
                    commandStream.WriteOpCode(PBrickOpCode.opInputDeviceReadyPct);
                }

                commandStream.Write(layer);
                commandStream.Write(port);
                commandStream.WriteIntArgument(sensor, ArgType.Integer);
                commandStream.WriteIntArgument(mode, ArgType.Integer);
                commandStream.Write(numberOfReturnValues);

                for (int i = 0; i < numberOfReturnValues; i++)
                {
                    commandStream.WriteIntArgument(globalIndex, ArgType.GlobalOffset);
                    // The step of four keeps each destination slot four bytes wide. globalIndex is
                    // a by-value parameter, so the caller's variable is unchanged.
                    globalIndex += 4;
                }

                return stream.ToArray();
            }
        }


        /// <summary>
        /// Emits a whole instruction sequence rather than a single instruction. It sets up string
        /// buffers and lists the subfolders of path. For each subfolder it removes the file named
        /// root plus subfolder plus .rbf, .rsf or .rgf, where that file exists. Global slots are
        /// fixed: 0 holds the zero the loop compares against, 1 the remaining-subfolder count, 2
        /// the exists flag, 4, 6 and 8 array handles, and 10 the candidate file name.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "false positive")]
        public static byte[] CleanDirectory(string path)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                // Stores 0 at global 0, the value the closing comparison tests the countdown in
                // global 1 against.
                commandStream.WriteOpCode(PBrickOpCode.opMOVE88);
                commandStream.WriteIntArgument(0, ArgType.Integer);
                commandStream.WriteIntArgument(0, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opArrayCreate8); //init buffer 0
                commandStream.WriteIntArgument(100, ArgType.Integer);
                commandStream.WriteIntArgument(4, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opArrayCreate8); //init buffer 1
                commandStream.WriteIntArgument(32, ArgType.Integer);
                commandStream.WriteIntArgument(6, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opArrayCreate8); //file name string
                // 132 is the 100-byte path buffer plus the 32-byte name buffer, since buffer 8
                // receives their concatenation.
                commandStream.WriteIntArgument(132, ArgType.Integer);
                commandStream.WriteIntArgument(8, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opStringDuplicate);
                commandStream.WriteStringArgument(path);
                // Copies path into the array whose handle sits at global 4, the buffer created
                // with 100 bytes.
                commandStream.WriteIntArgument(4, ArgType.GlobalOffset, true);

                commandStream.WriteOpCode(PBrickOpCode.opFileGetFolders);
                commandStream.WriteIntArgument(4, ArgType.GlobalOffset, true);
                // Writes the subfolder count into global 1, which then serves both as the loop
                // counter and as the index passed to the name lookup below.
                commandStream.WriteIntArgument(1, ArgType.GlobalOffset);

                // Records the byte position of the first loop instruction, so the backward jump at
                // the end can be computed instead of hard-coded.
                long startOffset = stream.Position;

                commandStream.WriteOpCode(PBrickOpCode.opFileGetSubFolderName);
                commandStream.WriteIntArgument(4, ArgType.GlobalOffset, true);
                commandStream.WriteIntArgument(1, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(32, ArgType.Integer);
                // The 32 matches the size of the name buffer at global 6, which this instruction
                // writes into.
                commandStream.WriteIntArgument(6, ArgType.GlobalOffset, true);

                commandStream.WriteOpCode(PBrickOpCode.opStringConcat);    //append this subfolder name to the root path
                commandStream.WriteIntArgument(4, ArgType.GlobalOffset, true);
                commandStream.WriteIntArgument(6, ArgType.GlobalOffset, true);
                commandStream.WriteIntArgument(8, ArgType.GlobalOffset, true);

                commandStream.WriteOpCode(PBrickOpCode.opStringConcat);     //append an extension to the subfolder
                // Each extension test concatenates from buffer 8, which still holds root plus
                // subfolder, so the three tests do not build on one another. The result lands in
                // global 10, which the exists check and the removal both read.
                commandStream.WriteIntArgument(8, ArgType.GlobalOffset, true);
                commandStream.WriteStringArgument(".rbf");
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opFileNameExist);            // does this file exist in the subfolder
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(2, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opJRFALSE);      //if not... skip the delete
                commandStream.WriteIntArgument(2, ArgType.GlobalOffset);
                // This 3 is the skip distance the comment above describes, so it depends on the
                // encoded length of the removal instruction that follows. Changing that
                // instruction's operands means changing the number in all three places.
                commandStream.WriteIntArgument(3, ArgType.Integer);

                commandStream.WriteOpCode(PBrickOpCode.opFileRemove);               //otherwise, delete the file
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);


                commandStream.WriteOpCode(PBrickOpCode.opStringConcat);     //try the next extension, copy the folder name back over.
                commandStream.WriteIntArgument(8, ArgType.GlobalOffset, true);
                commandStream.WriteStringArgument(".rsf");
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);       

                commandStream.WriteOpCode(PBrickOpCode.opFileNameExist);            // does this file exist in the subfolder
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(2, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opJRFALSE);      //if not... skip the delete
                commandStream.WriteIntArgument(2, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(3, ArgType.Integer);

                commandStream.WriteOpCode(PBrickOpCode.opFileRemove);               //otherwise, delete the file
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);


                commandStream.WriteOpCode(PBrickOpCode.opStringConcat);     //try the next extension, copy the folder name back over.
                commandStream.WriteIntArgument(8, ArgType.GlobalOffset, true);
                commandStream.WriteStringArgument(".rgf");
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opFileNameExist);            // does this file exist in the subfolder
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(2, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opJRFALSE);      //if not... skip the delete
                commandStream.WriteIntArgument(2, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(3, ArgType.Integer);

                commandStream.WriteOpCode(PBrickOpCode.opFileRemove);               //otherwise, delete the file
                commandStream.WriteIntArgument(10, ArgType.GlobalOffset);

                // Counts global 1 down only after all three extensions have been tried for the
                // current subfolder index.
                commandStream.WriteOpCode(PBrickOpCode.opSUB8);     //decrement count of remaining subfolders
                commandStream.WriteIntArgument(1, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(1, ArgType.Integer);
                commandStream.WriteIntArgument(1, ArgType.GlobalOffset);

                // Jumps back while global 1 differs from global 0, which holds zero. With three
                // subfolders the body runs with index 3, 2 and 1, then falls through once the
                // count reaches 0.
                commandStream.WriteOpCode(PBrickOpCode.opJRNEQ8);
                commandStream.WriteIntArgument(0, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(1, ArgType.GlobalOffset);

                // The distance runs from two bytes past the point where the offset argument
                // starts, back to startOffset, so it is negative. With startOffset 40 and Position
                // 120 here, the value written is 40 - 122 = -82. Instructions added inside the
                // loop are counted automatically because both positions are read from the stream,
                // but the fixed skip distances of 3 are not.
                int offsetToJump = (int)(startOffset - (stream.Position + 2));
                commandStream.WriteIntArgument(offsetToJump, ArgType.Integer);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Resolves a non-clashing log file name.
        /// This code loops through an algorithm where it derives a numeric tag
        /// that given the path resolves to a non-existant file name.
        /// The resulting file name will be in the form of "filename_tag.rdf".
        /// </summary>
        public static byte[] ResolveLogFileName(string path)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                // Handles at 0, 2 and 4 are two bytes apart. The counter at 6 has two bytes before
                // the next slot, 8 to 11 hold the converted counter, 12 is the one-byte exists
                // flag, and 13 receives the candidate name. filenameAddress (0) and
                // fileNameAddress (13) differ only in letter case.
                int filenameAddress = 0;
                int stringAddress = 2;
                int extensionAddress = 4;
                int indexAddress = 6;
                int numberSuffixStringAddress = 8;
                int fileExistsAddress = 12;
                int fileNameAddress = 13;

                // The counter starts at 1, and the plain name with no number is tried before any
                // numbered candidate.
                commandStream.WriteOpCode(PBrickOpCode.opMOVE1616); //init counter start at 1
                commandStream.WriteIntArgument(1, ArgType.Integer);
                commandStream.WriteIntArgument(indexAddress, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opArrayCreate8); //init path buffer0
                commandStream.WriteIntArgument(100, ArgType.Integer);
                commandStream.WriteIntArgument(filenameAddress, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opStringDuplicate);  //duplicate file path
                commandStream.WriteStringArgument(path);
                commandStream.WriteIntArgument(filenameAddress, ArgType.GlobalOffset, true);

                // Buffer 2 holds the bare extension on the first pass, and on later passes the
                // suffix of underscore, counter text and extension.
                commandStream.WriteOpCode(PBrickOpCode.opArrayCreate8); //init ext buffer of 10
                commandStream.WriteIntArgument(10, ArgType.Integer);
                commandStream.WriteIntArgument(stringAddress, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opStringDuplicate);  //duplicate extension
                commandStream.WriteStringArgument(".rdf");
                commandStream.WriteIntArgument(stringAddress, ArgType.GlobalOffset, true);

                commandStream.WriteOpCode(PBrickOpCode.opArrayCreate8); //init StringBuffer of 32
                commandStream.WriteIntArgument(32, ArgType.Integer);
                commandStream.WriteIntArgument(extensionAddress, ArgType.GlobalOffset);

                // Every pass, the first included, joins the unchanged path at 0 with whatever
                // buffer 2 holds and writes the candidate to 13. The path itself is never
                // modified, so numbers do not pile up across passes.
                commandStream.WriteOpCode(PBrickOpCode.opStringConcat); //concat two
                commandStream.WriteIntArgument(filenameAddress, ArgType.GlobalOffset, true);
                commandStream.WriteIntArgument(stringAddress, ArgType.GlobalOffset, true);
                commandStream.WriteIntArgument(fileNameAddress, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opFileNameExist);    //check if file exists with trailing rdf
                commandStream.WriteIntArgument(fileNameAddress, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(fileExistsAddress, ArgType.GlobalOffset);

                // The 38 here and the -53 of the closing jump are fixed byte distances, not
                // computed as in CleanDirectory. They depend on the exact encoded size of every
                // instruction they span, so adding, removing or re-encoding any operand in that
                // range means recounting both. When this jump is taken, global 13 holds a
                // candidate the existence check reported as absent.
                commandStream.WriteOpCode(PBrickOpCode.opJRFALSE);  //if it doesn't, we are done
                commandStream.WriteIntArgument(fileExistsAddress, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(38, ArgType.Integer);

                commandStream.WriteOpCode(PBrickOpCode.opMOVE16F); //convert the counter to a float
                commandStream.WriteIntArgument(indexAddress, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(numberSuffixStringAddress, ArgType.GlobalOffset);

                // The counter text is written into buffer 2, overwriting the extension stored
                // there on the first pass.
                commandStream.WriteOpCode(PBrickOpCode.opStringValueToString); //print number to a string
                commandStream.WriteIntArgument(numberSuffixStringAddress, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(-6, ArgType.Integer);
                commandStream.WriteIntArgument(0, ArgType.Integer);
                commandStream.WriteIntArgument(stringAddress, ArgType.GlobalOffset, true);

                // The underscore goes first and the result goes to buffer 4; the extension is then
                // appended back into buffer 2. For a path ending in log and counter text N, buffer
                // 2 becomes _N.rdf and the next candidate is log_N.rdf.
                commandStream.WriteOpCode(PBrickOpCode.opStringConcat);     //put an underscore before that number
                commandStream.WriteStringArgument("_");
                commandStream.WriteIntArgument(stringAddress, ArgType.GlobalOffset, true);
                commandStream.WriteIntArgument(extensionAddress, ArgType.GlobalOffset, true);

                commandStream.WriteOpCode(PBrickOpCode.opStringConcat);     //and append the extension
                commandStream.WriteIntArgument(extensionAddress, ArgType.GlobalOffset, true);
                commandStream.WriteStringArgument(".rdf");
                commandStream.WriteIntArgument(stringAddress, ArgType.GlobalOffset, true);

                // Incremented after the suffix is built, so at the next existence check global 6
                // is one ahead of the number in the candidate.
                commandStream.WriteOpCode(PBrickOpCode.opADD16);   //increment count
                commandStream.WriteIntArgument(indexAddress, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(1, ArgType.Integer);
                commandStream.WriteIntArgument(indexAddress, ArgType.GlobalOffset);

                // There is no iteration limit in the sequence; it leaves the loop only through the
                // existence check above.
                commandStream.WriteOpCode(PBrickOpCode.opJR);    //loop
                commandStream.WriteIntArgument(-53, ArgType.Integer);
                
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Layer and port are raw bytes. Type and mode go to two separate global offsets, each
        /// passed as a byte, so only offsets up to 255 can be named.
        /// </summary>
        public static byte[] SensorGetType(byte layer, byte port, byte globalIndexType, byte globalIndexMode)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opInputDeviceGetTypeMode);
                commandStream.Write(layer);
                commandStream.Write(port);
                commandStream.WriteIntArgument(globalIndexType, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(globalIndexMode, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Only the opcode and two raw bytes; no result offset is written.
        /// </summary>
        public static byte[] InputClear(byte layer, byte port)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opInputDeviceClrChanges);

                commandStream.Write(layer);
                commandStream.Write(port);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// The layer is an sbyte, written as one raw byte, so -1 goes out as 0xFF; the other
        /// builders take a byte layer.
        /// </summary>
        public static byte[] InputClearAll(sbyte layer)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opInputDeviceClrAll);

                commandStream.Write(layer);

                return stream.ToArray();

            }
        }

        /// <summary>
        /// Unlike the other input builders, layer and port go through WriteIntArgument instead of
        /// as raw bytes. The data length is written first, then each byte as its own immediate. An
        /// empty array writes a length of 0 and nothing else, and a null array throws
        /// NullReferenceException when Length is read.
        /// </summary>
        public static byte[] InputWrite(byte layer, byte port, byte[] data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opINPUTWRITE);
                commandStream.WriteIntArgument(layer, ArgType.Integer);
                commandStream.WriteIntArgument(port, ArgType.Integer);
                commandStream.WriteIntArgument(data.Length, ArgType.Integer);

                foreach (var n in data)
                {
                    commandStream.WriteIntArgument(n, ArgType.Integer);
                }

                return stream.ToArray();
            }
        }

        /// <summary>
        /// A raw FileCommand sub-command byte follows the opFILE opcode, the same pattern
        /// LoadImage, DeleteFile and CopyFile use, and then the name is written through
        /// WriteStringArgument.
        /// </summary>
        public static byte[] PutInMruList( string fileName)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opFILE);
                commandStream.Write((byte)FileCommand.PutCacheFile);
                commandStream.WriteStringArgument(fileName);

                return stream.ToArray();
            }

        }

        /// <summary>
        /// slot is cast to byte before encoding, so values above 255 keep only their low 8 bits.
        /// size and address are local offsets, the same operand kinds ProgramStart uses.
        /// </summary>
        public static byte[] LoadImage(string imageName, int slot, int size, int address)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opFILE);
                commandStream.Write((byte)FileCommand.LoadImage);
                commandStream.WriteIntArgument((byte)slot, ArgType.Integer);
                commandStream.WriteStringArgument(imageName);
                commandStream.WriteIntArgument(size, ArgType.LocalOffset);
                commandStream.WriteIntArgument(address, ArgType.LocalOffset);

                return stream.ToArray();
            }

        }

        /// <summary>
        /// slot goes through WriteIntArgument after being cut to a byte, while mode is appended
        /// last as a raw byte.
        /// </summary>
        public static byte[] ProgramStart(ProgramSlot slot, int size, int address, ProgramStartMode mode)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opPROGRAMSTART);
                commandStream.WriteIntArgument((byte)slot, ArgType.Integer);
                commandStream.WriteIntArgument(size, ArgType.LocalOffset);
                commandStream.WriteIntArgument(address, ArgType.LocalOffset);
                commandStream.Write((byte)mode);

                return stream.ToArray();
            }

        }

        public static byte[] RenameBrick(string name)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opComSetBrickName);
                commandStream.WriteStringArgument(name);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// maxLength is an immediate and globalOffset the destination.
        /// </summary>
        public static byte[] GetBrickName(int maxLength, int globalOffset)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.OpComGetBrickName);
                commandStream.WriteIntArgument(maxLength, ArgType.Integer);
                commandStream.WriteIntArgument(globalOffset, ArgType.GlobalOffset);

                return stream.ToArray();
            }

        }

        /// <summary>
        /// Packs two instructions into one array. The timer is read into globalScratch first, then
        /// the second instruction takes the host clock in seconds and that same slot, so the order
        /// of the two must be kept.
        /// </summary>
        public static byte[] SetDatalogSyncTimeAndTick(int globalScratch)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opTimerReadMicroseconds);
                commandStream.WriteIntArgument(globalScratch, ArgType.GlobalOffset);

                commandStream.WriteOpCode(PBrickOpCode.opFileSetLogSyncTime);

                // Whole seconds between DateTime.Now and the fixed DateTime built here, truncated
                // toward zero by the cast.
                int timestamp = (int)((DateTime.Now) - new DateTime(1970, 1, 1)).TotalSeconds;
                commandStream.WriteIntArgument((int)timestamp, ArgType.Integer);

                commandStream.WriteIntArgument(globalScratch, ArgType.GlobalOffset);

                return stream.ToArray();
            }

        }

        /// <summary>
        /// Only the slot, cut to one byte and sent as an immediate.
        /// </summary>
        public static byte[] ProgramStop(ProgramSlot slot)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opPROGRAMSTOP);
                commandStream.WriteIntArgument((byte)slot, ArgType.Integer);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes a single value into global 0; the leading 2 is the same fixed immediate
        /// GetFavorItem sends first.
        /// </summary>
        public static byte[] GetFavorItemsCount()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.OpComFavorItems);
                commandStream.WriteIntArgument(2, ArgType.Integer);
                commandStream.WriteIntArgument(0, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// DirectMemorySegment.Name is sent both as an immediate and as the first of three global
        /// destinations, after a fixed global offset of 0. Where the name, type and size land
        /// therefore follows that enum's values.
        /// </summary>
        public static byte[] GetFavorItem(byte index)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                
                commandStream.WriteOpCode(PBrickOpCode.OpComFavorItem);
                commandStream.WriteIntArgument(2, ArgType.Integer);
                commandStream.WriteIntArgument(index, ArgType.Integer);
                commandStream.WriteIntArgument((int)DirectMemorySegment.Name, ArgType.Integer);
                commandStream.WriteIntArgument(0, ArgType.GlobalOffset);
                commandStream.WriteIntArgument((int)DirectMemorySegment.Name, ArgType.GlobalOffset);
                commandStream.WriteIntArgument((int)DirectMemorySegment.Type, ArgType.GlobalOffset);
                commandStream.WriteIntArgument((int)DirectMemorySegment.Size, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Uses opPROGRAMINFO with the GetStatus sub-command byte, the opcode ProgramObjectStart
        /// also uses with ObjectStart. The status goes to statusGlobalIndex.
        /// </summary>
        public static byte[] GetProgramStatus(ProgramSlot slot, byte statusGlobalIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                commandStream.WriteOpCode(PBrickOpCode.opPROGRAMINFO);
                commandStream.Write((byte)InfoCommand.GetStatus);
                commandStream.WriteIntArgument((byte)slot, ArgType.Integer);
                commandStream.WriteIntArgument(statusGlobalIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// The opcode comes from MakeOpCode on a UIReadCommand value instead of from PBrickOpCode,
        /// as in the SD-card and firmware builders.
        /// </summary>
        public static byte[] GetBrickPowerStatus(byte blockIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                commandStream.WriteOpCode(UIReadCommand.GetVBattery.MakeOpCode());
                commandStream.WriteIntArgument(blockIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Three destination offsets, in the order present, total and free; each is a byte, so only
        /// the first 256 global offsets can be named.
        /// </summary>
        public static byte[] GetBrickSDCardStatus(byte presentIndex, byte totalKBIndex, byte freeKBIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                commandStream.WriteOpCode(UIReadCommand.GetSDCardPresent.MakeOpCode());
                commandStream.WriteIntArgument(presentIndex, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(totalKBIndex, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(freeKBIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// A plain opcode followed by two global offsets for total and free.
        /// </summary>
        public static byte[] GetOnBrickStorageStatus(byte totalKBIndex, byte freeKBIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                commandStream.WriteOpCode(PBrickOpCode.opMemoryUsage);
                commandStream.WriteIntArgument(totalKBIndex, ArgType.GlobalOffset);
                commandStream.WriteIntArgument(freeKBIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// stringLength is an immediate and stringIndex the global destination offset.
        /// </summary>
        public static byte[] GetBrickFirmwareVersion(byte stringLength, byte stringIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                commandStream.WriteOpCode(UIReadCommand.GetFWVersion.MakeOpCode());
                commandStream.WriteIntArgument(stringLength, ArgType.Integer);
                commandStream.WriteIntArgument(stringIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Shares opPROGRAMINFO with GetProgramStatus, but with the ObjectStart sub-command and an
        /// immediate object id in place of a destination.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static byte[] ProgramObjectStart(ProgramSlot slot, int objectID)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                commandStream.WriteOpCode(PBrickOpCode.opPROGRAMINFO);
                commandStream.Write((byte)InfoCommand.ObjectStart);
                commandStream.WriteIntArgument((byte)slot, ArgType.Integer);
                commandStream.WriteIntArgument(objectID, ArgType.Integer);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// The value is sent as an immediate, so its encoded width is decided by WriteIntArgument;
        /// globalIndex is the destination.
        /// </summary>
        public static byte[] MoveValueToGlobal(int value, int globalIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opMOVE3232);
                commandStream.WriteIntArgument(value, ArgType.Integer);
                commandStream.WriteIntArgument(globalIndex, ArgType.GlobalOffset);

                return stream.ToArray();
            }
        }

        /// <summary>
        /// destinationIndex is a local offset, followed by the count and then each byte as a
        /// separate immediate. An empty array writes only the count 0, and a null array throws when
        /// Length is read.
        /// </summary>
        public static byte[] InitBytes(int destinationIndex, byte[] values)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opINITBYTES);
                commandStream.WriteIntArgument(destinationIndex, ArgType.LocalOffset);
                commandStream.WriteIntArgument(values.Length, ArgType.Integer);

                foreach (var n in values)
                {
                    commandStream.WriteIntArgument(n, ArgType.Integer);
                }

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Uses opFileName with an Exist sub-command byte, unlike the opFileNameExist instruction
        /// that CleanDirectory and ResolveLogFileName emit. The result goes to statusGlobalIndex.
        /// </summary>
        public static byte[] DoesFileExist(string fileName, byte statusGlobalIndex)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);
                commandStream.WriteOpCode(PBrickOpCode.opFileName);
                commandStream.Write((byte)FileNameCommand.Exist);
                commandStream.WriteStringArgument(fileName);
                commandStream.WriteIntArgument(statusGlobalIndex, ArgType.GlobalOffset);

                return stream.ToArray();

            }
        }

        /// <summary>
        /// No result slot: only the opcode, the Remove sub-command and the path.
        /// </summary>
        public static byte[] DeleteFile(string path)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opFILE);
                commandStream.Write((byte)FileCommand.Remove);
                commandStream.WriteStringArgument(path);

                return stream.ToArray();
            }

        }

        /// <summary>
        /// Two string operands after the Copy sub-command byte, source first and destination
        /// second.
        /// </summary>
        public static byte[] CopyFile(string sourcePath, string destinationPath)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opFILE);
                commandStream.Write((byte)FileCommand.Copy);
                commandStream.WriteStringArgument(sourcePath);
                commandStream.WriteStringArgument(destinationPath);

                return stream.ToArray();
            }

        }

        /// <summary>
        /// The opcode alone, with no operands.
        /// </summary>
        public static byte[] DownloadCompleteSound()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter commandStream = new BinaryWriter(stream);

                commandStream.WriteOpCode(PBrickOpCode.opUIWriteDownloadEnd);

                return stream.ToArray();
            }
        }
    }
}
