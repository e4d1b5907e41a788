using System;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;
namespace NationalInstruments.NativeTarget
{
    /// <summary>Wraps a native memory pointer to a NativeDataLibrary.</summary>
    public sealed partial class NativeDataPointer : IDisposable
    {
        private readonly NativeDataLibrary _nativeDataLibrary;
        private readonly object _disposeLock = new object();
        /// <summary>Constructor</summary>
        /// <param name="dataPointer">Pointer to native data</param>
        /// <param name="nativeDataLibrary">Native data library to manage the native data</param>
        public NativeDataPointer(IntPtr dataPointer, NativeDataLibrary nativeDataLibrary)
        {
            DataPointer = dataPointer;
            _nativeDataLibrary = nativeDataLibrary;
        }
        /// <summary>Pointer to native data</summary>
        public IntPtr DataPointer { get; private set; }
        /// <inheritdoc />
        public void Dispose()
        {
            // The lock keeps concurrent Dispose calls from releasing the same native data twice at
            // the same time.
            lock (_disposeLock)
            {
                Dispose(true);
            }
            // After explicit disposal the finalizer must not run and release the pointer a second
            // time.
            GC.SuppressFinalize(this);
        }
        /// <summary>Finalizer</summary>
        ~NativeDataPointer()
        {
            // Exceptions are swallowed here because an exception escaping a finalizer would end
            // the process.
            try
            {
                Dispose(false);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
            }
        }
    }
}
