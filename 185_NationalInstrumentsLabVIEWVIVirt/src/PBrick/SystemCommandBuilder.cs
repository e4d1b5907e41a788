/*
 * Builds the raw byte packets for system commands outside the VM instruction stream: file
 * download, file upload or directory listing, file get, and entering firmware update. Every packet
 * opens with a command-type byte and a command byte, followed by little-endian fields. The methods
 * share no state: each returns a new array, and the methods that continue or close a transfer take
 * the handle as a parameter instead of tracking it.
 */
using System;
using System.IO;
using System.Text;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// System Commands for the PBrick.  
    /// 
    /// 
    /// These commands are built manually because they cannot be included in a VI.
    /// </summary>
    public static class SystemCommandBuilder
    {
        #region FileDownload

        /// <summary>
        /// Only the length of fileContents is sent here, as a four-byte little-endian int, followed
        /// by the UTF-8 name and a zero byte. The data itself goes out in FileDownloadSection
        /// packets.
        /// </summary>
        public static byte[] FileDownloadHeader(string fileName, byte[] fileContents)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                var writer = new BinaryWriter(ms);

                var byteName = Encoding.UTF8.GetBytes(fileName);

                writer.Write((byte)0x01);
                writer.Write((byte)0x92);
                writer.Write(fileContents.Length);

                // file name with null termination
                writer.Write(byteName);
                writer.Write((byte)0x00);

                return ms.ToArray();
            }
        }

        public static byte[] FileDownloadSection(byte[] fileContents, int chunkSize, int position, byte handle)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                var writer = new BinaryWriter(ms);

                // maximum packet size for usb
                if (chunkSize > 65532)
                {
                    throw new ArgumentOutOfRangeException("chunkSize", "ChunkSize exceeds capacity");
                }

                writer.Write((byte)0x01);
                writer.Write((byte)0x93);
                writer.Write(handle);

                // Copies chunkSize bytes starting at position, and the write throws if that range
                // runs past the array. So for a 10000-byte file sent in 4000-byte chunks, the
                // third call must pass position 8000 and chunkSize 2000.
                writer.Write(fileContents, position, chunkSize);

                return ms.ToArray();
            }
        }

        public static byte[] FileDownloadCloseHandle(byte handle)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                var writer = new BinaryWriter(ms);

                writer.Write((byte)0x01);
                writer.Write((byte)0x98);
                writer.Write(handle);
                // After the handle come sixteen zero bytes, written as two longs.
                writer.Write((long)0);
                writer.Write((long)0);
                
                return ms.ToArray();
            }
        }

        #endregion

        #region FileUpload
        public static byte[] FileUploadHeader(string path, int maxBytesToRead, bool directoryList)
        {
            using (var packet = new PBrickGenericCommandObject())
            {
                packet.Write((byte)0x01);

                // directoryList switches the command byte, and FileUploadSection switches it the
                // same way.
                var operation = directoryList ? (byte)0x99 : (byte)0x94;
                packet.Write(operation);
                // The cast keeps only the low 16 bits, so a maxBytesToRead above 65535 wraps
                // around; the same holds for the other ushort sizes in this class.
                packet.Write((ushort)maxBytesToRead);

                packet.Write(Encoding.UTF8.GetBytes(path));
                packet.Write((byte)0x00);
                return packet.ToArray();
            }
        }

        public static byte[] FileUploadSection(byte handle, int maximumPacketSize, bool directoryList)
        {
            using (var packet = new PBrickGenericCommandObject())
            {
                packet.Write((byte)0x01);

                var operation = directoryList ? (byte)0x9A : (byte)0x95;
                packet.Write(operation);

                packet.Write(handle);

                packet.Write((ushort)maximumPacketSize);

                return packet.ToArray();
            }
        }
        #endregion

        #region Get File
        public static byte[] BeginGetFile(string path, int maxBytesToRead)
        {
            using (var packet = new PBrickGenericCommandObject())
            {
                packet.Write((byte)0x01);
                packet.Write((byte)0x96);

                packet.Write((ushort)maxBytesToRead);

                packet.Write(Encoding.UTF8.GetBytes(path));
                packet.Write((byte)0x00);

                return packet.ToArray();
            }
        }

        /// <summary>
        /// This packet has the same layout as FileUploadSection: a command byte, the handle, then a
        /// 16-bit maximum packet size.
        /// </summary>
        public static byte[] ContinueGetFile(byte handle, int maximumPacketSize)
        {
            using (var packet = new PBrickGenericCommandObject())
            {
                packet.Write((byte)0x01);
                packet.Write((byte)0x97);

                packet.Write(handle);

                packet.Write((ushort)maximumPacketSize);

                return packet.ToArray();
            }
        } 
        #endregion

        public static byte[] EnterFirmwareUpdate()
        {
            using (var packet = new PBrickGenericCommandObject())
            {
                // Unlike the other packets, this one opens with 0x81 and carries no fields after
                // the command byte.
                packet.Write((byte)0x81);
                packet.Write((byte)0xA0);
                return packet.ToArray();
            }
        }
    }
}
