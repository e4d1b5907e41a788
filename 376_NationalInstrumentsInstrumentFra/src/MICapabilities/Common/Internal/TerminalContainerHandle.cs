namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wraps the TerminalContainer obtained from nimxl session for automatic destruction
    /// via SafeHandle IDisposable.
    /// </summary>
    internal class TerminalContainerHandle : SafeHandle
    {
        /// <summary>
        /// Constructor for this handle, forces the user to specify a value.
        /// 
        /// This function calls another overload of this constructor to set the
        /// handle to null.
        /// </summary>
        internal TerminalContainerHandle(IntPtr handle)
            : base(handle, true)
        {
        }

        /// <summary>
        /// The parameterless constructor exists so the marshaller can create the handle for native
        /// return values.
        /// </summary>
        private TerminalContainerHandle()
            : this(IntPtr.Zero)
        {
        }

        /// <summary>
        /// Gets a reference as to whether or not the handle value is invalid.
        /// </summary>
        public override bool IsInvalid
        {
            get { return this.handle == System.IntPtr.Zero; }
        }

        /// <inheritdoc />
        protected override bool ReleaseHandle()
        {
            // Disposed at the end of each device's using block, before the device iterator
            // advances.
            NIMXLCMethods.TerminalContainer_destroy(this.handle);
            this.handle = IntPtr.Zero;
            return true;
        }
    }
}
