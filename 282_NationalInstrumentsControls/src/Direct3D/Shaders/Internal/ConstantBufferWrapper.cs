/*
 * Creates a dynamic, CPU-writable Direct3D 11 constant buffer of a given byte size, registers it
 * with SharpDXObjectTracker under the given name and a per-instance log category, and later
 * releases it through the same tracker.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal sealed class ConstantBufferWrapper : IDisposable
    {
        private readonly string _name;
        private readonly string _logCategory;

        private Buffer _buffer;

        public Buffer Buffer => _buffer;

        public int SizeInBytes { get; }

        public ConstantBufferWrapper(string name, Device device, int sizeInBytes)
        {
            SizeInBytes = sizeInBytes;
            _name = name;
            _logCategory = NationalInstruments.Controls.Internal.Log.GetInstanceLogCategory(this, "IRasterRenderTarget Constant Buffer");
            // Dynamic usage with CPU write access lets the CPU map and overwrite the buffer.
            // Direct3D 11 requires a constant buffer's size to be a multiple of 16, and
            // sizeInBytes is passed on unchanged, so callers must round it themselves.
            var constantBufferDesc = new BufferDescription
            {
                BindFlags = BindFlags.ConstantBuffer,
                Usage = ResourceUsage.Dynamic,
                CpuAccessFlags = CpuAccessFlags.Write,
                SizeInBytes = SizeInBytes
            };
            _buffer = new Buffer(device, constantBufferDesc);
            Direct3D.Internal.SharpDXObjectTracker.Track(_buffer, device, _logCategory, name);
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_buffer", Justification = "Disposed by SafeDispose")]
        public void Dispose()
        {
            // _buffer is passed by ref so the tracker works on the field itself; the suppression
            // above relies on this call for disposal.
            Direct3D.Internal.SharpDXObjectTracker.SafeDispose(ref _buffer, _logCategory, _name);
        }

        public override string ToString()
        {
            // Reports the display name of the type and the byte size, for example
            // "ConstantBufferWrapper: 64 bytes".
            return "{0}: {1} bytes".FormatWithCurrentCulture(GetType().GetDisplayName(), SizeInBytes);
        }
    }
}
