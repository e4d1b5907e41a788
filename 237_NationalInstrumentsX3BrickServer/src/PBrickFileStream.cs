using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NationalInstruments.Casper;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public sealed class PBrickFileStream : Stream
    {
        byte _handle;
        PBrickStreamState _state;
        CasperDevice _device;
        long _position;
        long _length;

        /// <summary>
        /// Gets the state.
        /// </summary>
        public PBrickStreamState State
        {
            get { return _state; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PBrickFileStream"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="path">The path.</param>
        /// <param name="access">The access.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.NotImplementedException">File write is not yet implemented.</exception>
        /// <exception cref="System.NotSupportedException">Unknown access type mode requested.</exception>
        public PBrickFileStream(CasperDevice device, String path, FileAccess access)
        {
            if (device == null)
                throw new ArgumentNullException("device");

            _device = device;

            // Only read access works; write throws before any command reaches the brick.
            switch (access)
            {
                case FileAccess.Read:
                    OpenRead(path);
                    break;
                case FileAccess.Write:
                    throw new NotImplementedException();
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Closes the handle.
        /// </summary>
        public void CloseHandle()
        {
            // The close command is sent only while a handle may be open on the brick; in None or
            // EndOfFile no message goes out.
            switch (_state)
            {
                case PBrickStreamState.Download:
                case PBrickStreamState.Upload:
                case PBrickStreamState.UploadComplete:
                case PBrickStreamState.FileList:
                    // Every exchange with the device holds a lock on it, so the send and its
                    // matching reply are never interleaved with another thread's.
                    lock (_device)
                    {
                        byte[] command = SystemCommandBuilder.FileDownloadCloseHandle(_handle);
                        PendingResponse pr = _device.SendMessage(command, true);
                        byte[] data;
                        // The reply is only drained; its content and success are ignored.
                        pr.TryReceiveMessage(out data);
                    }
                    break;
                default:
                    break;
            }
        }

        void OpenRead(String path)
        {
            byte[] begin = SystemCommandBuilder.BeginGetFile(path, 0);
            byte[] response;
            bool result;
            lock (_device)
            {
                PendingResponse pr = _device.SendMessage(begin, true);
                // Opening waits at most 3000 ms for the brick to answer.
                result = pr.TryReceiveMessage(out response, 3000);
                // On a timeout the constructor still returns, leaving the stream in state None so
                // CanRead is false and Read throws NotSupportedException.
                if (result == false)
                {
                    _state = PBrickStreamState.None;
                    return;
                }
            }
            // Byte 2 of every reply is the file-handling status; a reply shorter than three bytes
            // would throw here. Any status but success or end of file refuses the open.
            FileHandlingStatus status = (FileHandlingStatus)response[2];
            switch (status)
            {
                case FileHandlingStatus.Success:
                case FileHandlingStatus.EndOfFile:
                    _state = PBrickStreamState.Upload;
                    break;
                case FileHandlingStatus.NoPermission:
                    throw new FileNotFoundException();
                case FileHandlingStatus.NoHandlesAvailable:
                case FileHandlingStatus.HandleNotReady:
                case FileHandlingStatus.UnknownHandle:
                    throw new IOException("No PBrick handles available.");
                default:
                    throw new IOException("Unknown Error. Status: " + status.ToString());
            }
            _state = PBrickStreamState.Upload;
            // Bytes 3-6 hold the file length as a little-endian Int32 and byte 7 holds the handle
            // that later ContinueGetFile and close commands must use.
            _length = BitConverter.ToInt32(response, 3);
            _handle = response[7];
        }

        /// <summary>
        /// When overridden in a derived class, gets 
        /// a value indicating whether the current stream supports reading.
        /// </summary>
        public override Boolean CanRead
        {
            get { return _state == PBrickStreamState.Upload || _state == PBrickStreamState.UploadComplete; }
        }

        /// <summary>
        /// When overridden in a derived class, gets 
        /// a value indicating whether the current stream supports seeking.
        /// </summary>
        public override Boolean CanSeek
        {
            get { return false; }
        }

        /// <summary>
        /// When overridden in a derived class, gets
        /// a value indicating whether the current stream supports writing.
        /// </summary>
        public override Boolean CanWrite
        {
            get { return false; }
        }

        /// <summary>
        /// When overridden in a derived class. 
        /// Gets a value that determines whether the current stream can time out.
        /// </summary>
        public override Boolean CanTimeout
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// When overridden in a derived class, clears all 
        /// buffers for this stream and causes any buffered data 
        /// to be written to the underlying device.
        /// </summary>
        public override void Flush()
        {
        }

        /// <summary>
        /// When overridden in a derived class, gets the 
        /// length in bytes of the stream.
        /// </summary>
        public override Int64 Length
        {
            get { return _length; }
        }

        /// <summary>
        /// When overridden in a derived class, gets or sets 
        /// the position within the current stream.
        /// </summary>
        /// <exception cref="System.NotSupportedException"></exception>
        public override Int64 Position
        {
            get { return _position; }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets or sets a value, in miliseconds, 
        /// that determines how long the stream
        /// will attempt to read before timing out.
        /// </summary>
        public override Int32 ReadTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// When overridden in a derived class, reads a sequence of bytes from the 
        /// current stream and advances the position within the stream by 
        /// the number of bytes read.
        /// </summary>
        /// <see cref="System.IO.Stream.Read"/>
        public override Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
        {
            // Note: Smaller arrays gave us faster throughput.
            DateTime start = DateTime.Now;
            // This check must run before the EndOfFile check so that the call after the last chunk
            // returns 0.
            if (_state == PBrickStreamState.UploadComplete)
                _state = PBrickStreamState.EndOfFile;

            if (_state == PBrickStreamState.EndOfFile)
                return 0;

            if (_state != PBrickStreamState.Upload)
                throw new NotSupportedException();
            
            // Each request asks for at most 1010 bytes, whatever count or buffer size is passed
            // in. For example, count 4096 still yields at most 1010 bytes per call.
            int bytesToRead = Math.Min(Math.Min(count, buffer.Length), 1010);

            int totalBytesRead = 0;
            byte[] response = null;

            int i = 0;
            // This loop will break out for either an error condition or after we have received some data
            while (totalBytesRead == 0 && _state == PBrickStreamState.Upload)
            {
                byte[] command = SystemCommandBuilder.ContinueGetFile(_handle, bytesToRead);
                bool result;
                lock (_device)
                {
                    PendingResponse pr = _device.SendMessage(command, true);
                    result = pr.TryReceiveMessage(out response);
                }
                // A lost reply returns 0, which a caller will read as end of stream even though
                // the state stays Upload.
                if (result == false)
                    return 0;

                FileHandlingStatus status = (FileHandlingStatus)response[2];

                switch (status)
                {
                    case FileHandlingStatus.UnknownError:
                    case FileHandlingStatus.UnknownHandle:
                    case FileHandlingStatus.IllegalPath:
                        _state = PBrickStreamState.EndOfFile;
                        return 0;
                    // The final chunk still carries data, so it is copied like a normal success;
                    // the next Read turns UploadComplete into EndOfFile and returns 0.
                    case FileHandlingStatus.EndOfFile:
                        _state = PBrickStreamState.UploadComplete;
                        goto case FileHandlingStatus.Success;
                    case FileHandlingStatus.Success:
                        // Payload starts after an 8-byte header, so a 20-byte reply carries 12
                        // data bytes.
                        totalBytesRead = response.Length - 8;
                        if (totalBytesRead == 0)
                        {
                            // A negative ReadTimeout disables the timeout, so an empty reply
                            // retries forever. ReadTimeout defaults to 0, so the first empty reply
                            // throws TimeoutException once any time has passed.
                            if (ReadTimeout >= 0)
                            {
                                if ((DateTime.Now - start).TotalMilliseconds > ReadTimeout)
                                    throw new TimeoutException();
                            }
                            System.Threading.Thread.Sleep(50);
                        }
                        i++;
                        break;
                    default:
                        throw new NotImplementedException("Unknown Error. Status: " + status.ToString());
                }
            }

            // The length is refreshed from every reply, so Length can change while the file is
            // read.
            _length = BitConverter.ToInt32(response, 3);
                
            _position += totalBytesRead;

            // The caller's buffer must have room for totalBytesRead bytes starting at offset, up
            // to 1010.
            Array.Copy(response, 8, buffer, offset, totalBytesRead);

            return totalBytesRead;
        }

        /// <summary>
        /// When overridden in a derived class, writes a sequence of bytes to 
        /// the current stream and advances the current position within this 
        /// stream by the number of bytes written.
        /// </summary>
        /// <see cref="System.IO.Stream.Write"/>
        /// <exception cref="System.NotImplementedException"></exception>
        public override void Write(Byte[] buffer, Int32 offset, Int32 count)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// When overridden in a derived class, sets the position within the current stream.
        /// </summary>
        /// <see cref="System.IO.Stream.Seek"/>
        /// <exception cref="System.NotSupportedException"></exception>
        public override Int64 Seek(Int64 offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// When overridden in a derived class, sets the length of the current stream.
        /// </summary>
        /// <see cref="System.IO.Stream.SetLength"/>
        /// <exception cref="System.NotSupportedException"></exception>
        public override void SetLength(Int64 value)
        {
            throw new NotSupportedException();
        }
    }
}
