/*
 * Reflashes a brick's firmware from an image file over a CasperDevice, on a dedicated thread.
 * Recover first erases the flash and then begins a download at address 0. It then streams the
 * image in chunks while computing a local CRC-32, asks the device for its CRC over the same range,
 * and starts the application only when the two values match. Each step reports its state and
 * progress through the optional RecoveryModeUpdate callback. StopRecovery aborts the worker
 * thread, and Recover catches that abort to report Aborted and disconnect.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using NationalInstruments.Casper;
using VIPack = NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public sealed class PBrickRecoveryMode
    {
        /// <summary>
        /// The shorter wait is used while polling, so progress updates fire more often between
        /// attempts.
        /// </summary>
        const int PollingCommandTimeout = 2000;
        const int NormalCommandTimeout = 5000;

        private CasperDevice _device;
        private RecoveryModeUpdate _update;
        private Thread _thread;

        public PBrickRecoveryMode(CasperDevice device, RecoveryModeUpdate update)
        {
            _device = device;
            // Puts the device into firmware update mode as soon as the object is built, before any
            // recovery starts.
            _device.FirmwareUpdateMode = true;
            _update = update;
        }

        /// <summary>
        /// Recovers the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Recover(String fileName)
        {
            try
            {
                // FileShare.None keeps other writers off the image while it is downloaded and
                // checked.
                using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // When the erase fails, EraseFlash has already disconnected the device.
                    if (EraseFlash() == false)
                    {
                        Update(PBrickRecoveryState.Aborted, 1, 1);
                        return;
                    }
                    BeginDownload(0, (int)file.Length);
                    // The local CRC covers the bytes DownloadProgram read. A chunk whose send
                    // timed out ends the download early, so its range can be shorter than the
                    // file.Length range that GetChecksum covers.
                    uint crc = DownloadProgram(file);
                    uint realCrc = GetChecksum(0, (int)file.Length);

                    if (crc == realCrc)
                        StartApplication();
                    else
                        Update(PBrickRecoveryState.ImageVerificationFailed, 0, 0);
                }
            }
            catch (IOException)
            {
                // Any IOException thrown inside the try, not only one from opening the file, is
                // reported as FileNotFound.
                Update(PBrickRecoveryState.FileNotFound, 0, 0);
            }
            catch (ThreadAbortException)
            {
                // StopRecovery's Thread.Abort lands here; the runtime rethrows the exception when
                // this block ends, so the thread still terminates.
                Update(PBrickRecoveryState.Aborted, 1, 1);
                _device.Disconnect();
            }
        }

        /// <summary>
        /// Starts the recovery.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void StartRecovery(String fileName)
        {
            // StartRecovery returns at once; the whole sequence runs on a new foreground thread.
            _thread = new Thread(() => Recover(fileName));
            _thread.Name = "RecoveryMode: " + fileName;
            _thread.Start();
        }

        /// <summary>
        /// Stops the recovery.
        /// </summary>
        public void StopRecovery()
        {
            if (_thread == null)
                return;

            _thread.Abort();
        }

        public Boolean EraseFlash()
        {
            Update(PBrickRecoveryState.ErasingChip, 0, 1);
            using (VIPack.PBrickGenericCommandObject commandObject = new VIPack.PBrickGenericCommandObject())
            {
                // Every command starts with this placeholder byte followed by the command id.
                commandObject.Write((Byte)1);//unused
                commandObject.Write((Byte)CasperCommandId.FirmwareEraseChip);
                byte[] command = commandObject.ToArray();
                DateTime start = DateTime.Now;
                byte[] response;
                PendingResponse pr = _device.SendMessage(command, true);
                //Wait for a response
                int timeoutCounter = 0;
                const int timeoutLimit = 300;
                bool received;
                // Short-circuiting puts each wait's result in received before the counter is
                // checked. Failed waits run the body at most 300 times, so there are up to 301
                // waits of PollingCommandTimeout each. Each failed wait repeats the ErasingChip
                // report.
                while (!(received = pr.TryReceiveMessage(out response, PollingCommandTimeout)) && timeoutCounter++ < timeoutLimit)
                {
                    Update(PBrickRecoveryState.ErasingChip, 1, 1);
                }
                if (!received)
                {
                    // A timed-out erase disconnects the device, and Recover then reports Aborted.
                    _device.Disconnect();
                    return false;
                }
                return true;
            }
        }

        public void BeginDownload(Int32 address, Int32 imageSize)
        {
            using (VIPack.PBrickGenericCommandObject commandObject = new VIPack.PBrickGenericCommandObject())
            {
                commandObject.Write((Byte)1);//unused
                commandObject.Write((Byte)CasperCommandId.StartDownload);
                commandObject.Write(address); //Address.
                commandObject.Write(imageSize); //Image size.

                byte[] response = null;
                // The reply is waited for but not checked, so the download goes ahead even if this
                // command gets no answer.
                PendingResponse pr = _device.SendMessage(commandObject.ToArray(), true);
                //Wait for a response
                pr.TryReceiveMessage(out response, NormalCommandTimeout);
            }
        }

        public void GetVersion(out int firmwareId, out int hardwareId)
        {
            using (VIPack.PBrickGenericCommandObject commandObject = new VIPack.PBrickGenericCommandObject())
            {
                commandObject.Write((Byte)1);//unused
                commandObject.Write((Byte)CasperCommandId.FirmwareGetVersion);

                byte[] command = commandObject.ToArray();
                byte[] response = null;
                PendingResponse pr = _device.SendMessage(command, true);
                //Wait for a response
                bool result = pr.TryReceiveMessage(out response, NormalCommandTimeout);

                // A reply needs at least 11 bytes to hold both Int32 fields at offsets 3 and 7.
                if (result && response.Length >= 11)
                {
                    hardwareId = BitConverter.ToInt32(response, 3);
                    firmwareId = BitConverter.ToInt32(response, 7);
                }
                else
                {
                    hardwareId = 0;
                    firmwareId = 0;
                }
            }
        }

        public uint DownloadProgram(Stream image)
        {

            DateTime start = DateTime.Now;
            // Up to this many image bytes go into each message after the two header bytes.
            const int messageSize = 1018;
            var messageBuffer = new Byte[messageSize];

            const double overflowFactor = 3.0 / 100;
            // The reported total is padded by 3%, so a 100000-byte image shows a total of about
            // 103000, and the final progress stays below it.
            int maxTotalBytesSent = (int)(image.Length * (1 + overflowFactor));
            Update(PBrickRecoveryState.DownloadingImage, 0, maxTotalBytesSent);


            CrcCalculator crcCalculator = new CrcCalculator();
            uint u_crc = 0;

            using (VIPack.PBrickGenericCommandObject commandObject = new VIPack.PBrickGenericCommandObject())
            {
                commandObject.Write((Byte)1);//unused
                commandObject.Write((Byte)CasperCommandId.DownloadProgram);

                int imageSize = 0;
                // the amount of bytes already written to the pbrick.
                int totalBytesSent = 0;
                while ((imageSize = image.Read(messageBuffer, 0, messageSize)) != 0)
                {
                    // Rewinding to just after the header and truncating leaves only the current
                    // chunk in the message. Without SetLength, a shorter final chunk would carry
                    // leftover bytes from the chunk before it.
                    commandObject.Seek(2, SeekOrigin.Begin);
                    commandObject.BaseStream.SetLength(2);
                    commandObject.Write(messageBuffer, 0, imageSize);

                    // Chaining u_crc through each call gives the same value as one CRC over the
                    // whole image. It is updated before the send, so it includes the chunk that
                    // fails.
                    u_crc = crcCalculator.CalculateCrc(messageBuffer, imageSize, u_crc);

                    //Wait for a response
                    byte[] response;
                    PendingResponse pr = _device.SendMessage(commandObject.ToArray(), true);
                    // Progress counts only chunks the device answered; a timeout ends the loop and
                    // keeps the CRC computed so far.
                    if (pr.TryReceiveMessage(out response, NormalCommandTimeout))
                    {
                        totalBytesSent += imageSize;
                        Update(PBrickRecoveryState.DownloadingImage, totalBytesSent, maxTotalBytesSent);
                    }
                    else
                    {
                        Update(PBrickRecoveryState.DownloadingImageFailed, totalBytesSent, maxTotalBytesSent);
                        break;
                    }
                }
            }

            TimeSpan write_timespan = DateTime.Now - start;
            return u_crc;
        }

        public void StartApplication()
        {
            Update(PBrickRecoveryState.StartingApplication, 0, 1);
            using (VIPack.PBrickGenericCommandObject commandObject = new VIPack.PBrickGenericCommandObject())
            {
                commandObject.Write((Byte)1);//unused
                commandObject.Write((Byte)CasperCommandId.FirmwareStartApplication);

                byte[] response;
                PendingResponse pr = _device.SendMessage(commandObject.ToArray(), true);
                //Wait for a response
                if (pr.TryReceiveMessage(out response, NormalCommandTimeout))
                {
                    Update(PBrickRecoveryState.StartingApplication, 1, 1);
                }
            }
            // Disconnects whether or not the start command got a reply.
            _device.Disconnect();
        }

        public uint GetChecksum(Int32 address, Int32 imageSize)
        {
            using (VIPack.PBrickGenericCommandObject commandObject = new VIPack.PBrickGenericCommandObject())
            {
                commandObject.Write((Byte)1);//unused
                commandObject.Write((Byte)CasperCommandId.FirmwareComputeCRC);
                commandObject.Write(address); //Address.
                commandObject.Write(imageSize); //Image size.

                byte[] response;
                PendingResponse pr = _device.SendMessage(commandObject.ToArray(), true);
                //Wait for a response
                int timeoutCounter = 0;
                const int timeoutLimit = 300;
                // Waiting stops on a reply, when the transport goes null, or after the attempt
                // limit, so there are up to 301 waits of NormalCommandTimeout.
                while (!pr.TryReceiveMessage(out response, NormalCommandTimeout) && _device.ConnectedTransport != null && timeoutCounter++ < timeoutLimit)
                {
                    Update(PBrickRecoveryState.VerifyingImage, 1, 1);
                }
                // Only a reply of at least 7 bytes with the expected first byte yields a CRC, read
                // from offset 3; any other outcome returns 0, which Recover compares like any
                // other CRC.
                if (response != null && response.Length >= 7 && response[0] == 0x03)
                {
                    return BitConverter.ToUInt32(response, 3);
                }
            }
            return 0;
        }

        void Update(PBrickRecoveryState state, int progress, int total)
        {
            // The callback is optional, so every report is skipped when it is null.
            if (_update != null)
                _update(state, progress, total);
        }
    }
}
