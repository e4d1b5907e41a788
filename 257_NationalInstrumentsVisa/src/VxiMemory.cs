/*
 * Wraps a VXI memory session on top of RegisterBasedSession. The constructors default to
 * AccessModes.None, an open timeout of 0 and resource-type checking. LogicalAddress reads a 16-bit
 * native attribute, and Move performs a native block move.
 */
using Ivi.Visa;

namespace NationalInstruments.Visa
{
    public sealed class VxiMemory : RegisterBasedSession, Ivi.Visa.IVxiMemorySession, Ivi.Visa.IRegisterBasedSession, Ivi.Visa.IVisaSession, System.IDisposable
    {
      #region Public
      #region Constructors
      public VxiMemory(string resourceName) : this(resourceName, Ivi.Visa.AccessModes.None, 0, true) { }
      public VxiMemory(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout) : this(resourceName, accessModes, openTimeout, true) { }
      public VxiMemory(string resourceName, Ivi.Visa.AccessModes accessModes, int openTimeout, bool checkResourceType) :
         base(resourceName, accessModes, openTimeout, checkResourceType) { }
      #endregion
      
      #region Public Properties
      public short LogicalAddress
      {
         get { return this.NativeSession.GetAttributeInt16((Ivi.Visa.NativeVisaAttribute) 1073676501); }
      }
      #endregion
      
      #region Public Methods
      /// <summary>
      /// After the disposal check, both address spaces and both data widths are translated through
      /// their maps. The offsets and sourceCount pass to viMoveEx unchanged as 64-bit values, and
      /// the returned status goes to CheckStatusAndThrow.
      /// </summary>
      public void Move(Ivi.Visa.AddressSpace sourceSpace, long sourceOffset, Ivi.Visa.DataWidth sourceWidth,
         Ivi.Visa.AddressSpace destinationSpace, long destinationOffset, Ivi.Visa.DataWidth destinationWidth, long sourceCount)
      {
         CheckDisposedAndThrow();
         var status = NationalInstruments.Visa.Internal.NativeMethods.viMoveEx(VisaHandle, NationalInstruments.Visa.Internal.AddressSpaceMap.ToNative(sourceSpace), 
            sourceOffset, NationalInstruments.Visa.Internal.DataWidthMap.ToNative(sourceWidth), NationalInstruments.Visa.Internal.AddressSpaceMap.ToNative(destinationSpace), 
            destinationOffset, NationalInstruments.Visa.Internal.DataWidthMap.ToNative(destinationWidth), sourceCount);
         CheckStatusAndThrow(status);
      }
      #endregion
      #endregion
    }
}
