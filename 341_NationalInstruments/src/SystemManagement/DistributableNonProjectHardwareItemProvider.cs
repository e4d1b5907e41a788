using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using Process = System.Diagnostics.Process;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides a mechanism for getting the distributable non-project hardware.
    /// </summary>
    [Export(typeof(IDistributableNonProjectHardwareItemProvider))]
    internal class DistributableNonProjectHardwareItemProvider : Disposable, IDistributableNonProjectHardwareItemProvider
    {
        /// <summary>
        /// UTF-8 is used for both requests and responses. The helper process must decode with the
        /// same encoding.
        /// </summary>
        private readonly UTF8Encoding _stringEncoder = new UTF8Encoding();

        private NamedPipeServerStream _pipe;
        private Process _process32;

        /// <summary>
        /// Initializes the 32-bit provider if needed.
        /// </summary>
        private void InitializeIfNeeded()
        {
            // Already initialized
            if (_pipe != null && _process32 != null)
                return;

            try
            {
                string exePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Win32\nipcexport.exe");

                // A new GUID name for each launch, so several instances do not collide on one
                // pipe.
                string pipe = Guid.NewGuid().ToString("B", CultureInfo.CurrentCulture.NumberFormat);
                _pipe = new NamedPipeServerStream(pipe);

                var startInfo = new ProcessStartInfo(exePath, pipe)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false
                };
                // The pipe name is the process's only argument. The exe path is resolved against
                // the install folder.
                _process32 = Process.Start(startInfo);

                // Blocks the calling thread until the helper connects. If the helper never
                // connects, this call does not return.
                _pipe.WaitForConnection();
            }
            catch (IOException ex)
            {
                // IO and launch failures release the partly created pipe and process, then
                // propagate to the caller.
                Debug.Fail(ex.Message);
                Cleanup();
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Debug.Fail(ex.Message);
                Cleanup();
                throw;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Debug.Fail(ex.Message);
                Cleanup();
                throw;
            }
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            Cleanup();
        }

        private void Cleanup()
        {
            _pipe?.Dispose();
            _process32?.Dispose();

            _process32 = null;
            _pipe = null;
        }

        /// <summary>
        /// <see cref="IDistributableNonProjectHardwareItemProvider.ExportFileExtension"/>
        /// </summary>
        public string ExportFileExtension => ".nce";

        /// <summary>
        /// <see cref="IDistributableNonProjectHardwareItemProvider.IsNiMaxInstalled"/>
        /// </summary>
        public bool IsNiMaxInstalled => NiMaxLauncherUtilities.IsInstalled;

        /// <summary>
        /// <see cref="IDistributableNonProjectHardwareItemProvider.ExportItemsToFileAsync"/>
        /// </summary>
        public async Task<string> ExportItemsToFileAsync(IEnumerable<NonProjectHardwareItemInfo> items)
        {
            InitializeIfNeeded();

            // One type-ID line and one name line per item. For example, two items produce four
            // lines, each ending in '\n'.
            string exportItems = string.Join(String.Empty, items.Select(x => $"{FormatTypeId(x.ItemType)}\n{x.Name}\n"));
            // Command 4 asks the helper to export. The response text is the resulting file path,
            // or the error text when the result code is negative.
            await WriteApplicationCommandAsync(_pipe, 4, exportItems);
            var exportResult = await ReadApplicationResponseAsync(_pipe);
            if (exportResult.Item2 < 0)
            {
                throw new UserVisibleException(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributableNonProjectHardwareItemProvider_ExportError, exportResult.Item1));
            }

            return exportResult.Item1;
        }

        private static string FormatTypeId(Guid typeId)
        {
            // The braced "B" format matches the GUID lines the helper returns from discovery.
            return typeId.ToString("B", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// <see cref="IDistributableNonProjectHardwareItemProvider.FindDistributableItemsAsync"/>
        /// </summary>
        public async Task<IEnumerable<NonProjectHardwareItemInfo>> FindDistributableItemsAsync()
        {
            InitializeIfNeeded();

            // Command 2 asks for discovery and sends no payload, only a zero length.
            await WriteApplicationCommandAsync(_pipe, 2);
            var discoveryResult = await ReadApplicationResponseAsync(_pipe);
            if (discoveryResult.Item2 < 0)
            {
                throw new UserVisibleException(String.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributableNonProjectHardwareItemProvider_FindItemsError, discoveryResult.Item1));
            }

            return GetItems(discoveryResult.Item1);
        }

        private IEnumerable<NonProjectHardwareItemInfo> GetItems(string response)
        {
            // Reads alternating type-ID and name lines. Empty entries are removed, so an empty
            // name would shift the pairs, and an odd count goes out of range.
            var infos = response.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int index = 0; index < infos.Length; index += 2)
            {
                var itemType = Guid.Parse(infos[index]);
                var itemName = infos[index + 1];
                yield return new NonProjectHardwareItemInfo(itemType, itemName);
            }
        }

        /// <summary>
        /// <see cref="IDistributableNonProjectHardwareItemProvider.Detach"/>
        /// </summary>
        public void Detach()
        {
            // Does nothing if the helper was never started.
            if (_pipe == null || _process32 == null)
                return;

            // Runs without being awaited, so Detach returns before the helper has exited and
            // before cleanup happens.
            ExitAndCleanupAsync().IgnoreAwait();
        }

        private async Task ExitAndCleanupAsync()
        {
            // This won't work if the pipe died already. Fortunatly, we can guard against that,
            // and also allow the pipe to not exist at all.
            try
            {
                await WriteApplicationCommandAsync(_pipe, 0);

                // We still have the wait in place since I don't want to risk terminating a running process
                // since the app crashed or something weird happened. It might be good to have the interlocked
                // namepiped communication to have some sort of ability to "cancel", this might be a way to get
                // control back sooner, but the interface gets more complicated. 
                _process32.WaitForExit();
            }
            finally
            {
                Cleanup();
            }
        }

        /// <summary>
        /// Sends a command message to the child application.
        /// </summary>
        private async Task WriteApplicationCommandAsync(PipeStream pipe, int command, string buffer = null)
        {
            // Write the command
            byte[] encodedBytes = BitConverter.GetBytes(command);
            await pipe.WriteAsync(encodedBytes, 0, sizeof(int));

            // Write the data from the buffer
            var dataBytes = buffer != null ? _stringEncoder.GetBytes(buffer) : null;
            encodedBytes = BitConverter.GetBytes(dataBytes?.Length ?? 0);
            await pipe.WriteAsync(encodedBytes, 0, sizeof(int));
            if (dataBytes != null)
            {
                await pipe.WriteAsync(dataBytes, 0, dataBytes.Length);
            }
        }

        /// <summary>
        /// Reads a response message from the process.
        /// </summary>
        private async Task<Tuple<string, int>> ReadApplicationResponseAsync(PipeStream pipe)
        {
            // Reply layout: a 4-byte result code, a 4-byte string length, then the UTF-8 bytes. A
            // negative result code means failure.
            byte[] encodedBytes = new byte[sizeof(int)];

            // Read the result
            await ReadExactAsync(pipe, encodedBytes, sizeof(int));
            var result = BitConverter.ToInt32(encodedBytes, 0);

            // Read the string length
            await ReadExactAsync(pipe, encodedBytes, sizeof(int));
            var stringLength = BitConverter.ToInt32(encodedBytes, 0);

            if (stringLength == 0)
            {
                return Tuple.Create(String.Empty, result);
            }

            // Read the actual string
            byte[] dataBytes = new byte[stringLength];
            // Reads repeatedly until the whole buffer is filled.
            await ReadExactAsync(pipe, dataBytes, stringLength);
            
            return Tuple.Create(_stringEncoder.GetString(dataBytes), result);
        }

        private static async Task ReadExactAsync(PipeStream pipe, byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                int read = await pipe.ReadAsync(buffer, offset, count - offset);
                if (read == 0)
                {
                    throw new EndOfStreamException();
                }
                offset += read;
            }
        }
    }
}
