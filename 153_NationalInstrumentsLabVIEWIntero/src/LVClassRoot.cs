using System;

namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// The base of the .NET classes generated for LabVIEW classes. An object read from a VI holds
    /// the block where the runtime stored its instance index in the client's cookie jar; a new
    /// object holds none and so stands for the class's default value, which the runtime supplies
    /// from the terminal when the object is passed to a VI.
    /// </summary>
    public abstract class LVClassRoot
    {
        private readonly IntPtr _instanceIndex;

        public LVClassRoot(string lvClassPath, string lvClassQualifiedName, IntPtr lvClient)
        {
        }

        public LVClassRoot(IntPtr instanceIndex, IntPtr lvClient)
        {
            _instanceIndex = instanceIndex;
        }

        internal IntPtr InstanceIndex
        {
            get { return _instanceIndex; }
        }

        public bool IsValid()
        {
            return _instanceIndex != IntPtr.Zero;
        }
    }
}
