/*
 * Gives typed get and set access to VISA attributes on one SafeVisaHandle. Integer and boolean
 * getters all read through the UInt64 native call and narrow the result with a cast, and integer
 * setters widen to UInt64; strings and byte arrays have their own native calls. Every native
 * status is passed to ErrorChecker.CheckStatusAndThrow together with the handle.
 */
using System;
using System.Text;
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
   /// <summary>
   /// As a MarshalByRefObject, calls made from another application domain go through a proxy to
   /// this instance.
   /// </summary>
   [Serializable]
   internal class VisaObjectWrapper : MarshalByRefObject
   {
      /// <summary>
      /// Capacity of the StringBuilder handed to the native string getter.
      /// </summary>
      private const int MaxAttributeStringLength = 256;

      private SafeVisaHandle _visaObject;

      internal VisaObjectWrapper(SafeVisaHandle visaObject)
      {
         _visaObject = visaObject;
      }

      #region public methods

      public UInt64 GetAttributeUInt64(NativeVisaAttribute attribute)
      {
         UInt64 value;
         CheckStatusAndThrow(NativeMethods.GetAttributeUInt64(_visaObject, attribute, out value));

         return value;
      }

      public Byte GetAttributeByte(NativeVisaAttribute attribute)
      {
         // In the default unchecked context the cast keeps the low bits, so 0x1FF becomes 0xFF;
         // the Int16 and Int32 getters truncate the same way.
         return (Byte)GetAttributeUInt64(attribute);
      }

      public Int16 GetAttributeInt16(NativeVisaAttribute attribute)
      {
         return (Int16)GetAttributeUInt64(attribute);
      }

      public Int32 GetAttributeInt32(NativeVisaAttribute attribute)
      {
         // For example, 0xFFFFFFFF read as UInt64 comes back as -1.
         return (Int32)GetAttributeUInt64(attribute);
      }

      public Int64 GetAttributeInt64(NativeVisaAttribute attribute)
      {
         return (Int64)GetAttributeUInt64(attribute);
      }

      public String GetAttributeString(NativeVisaAttribute attribute)
      {
         StringBuilder value = new StringBuilder(MaxAttributeStringLength);
         CheckStatusAndThrow(NativeMethods.GetAttributeString(_visaObject, attribute, value));

         return value.ToString();
      }

      public Boolean GetAttributeBoolean(NativeVisaAttribute attribute)
      {
         // Any nonzero value, not just 1, reads as true.
         return GetAttributeUInt64(attribute) != 0;
      }

      public Byte[] GetAttributeByteArray(NativeVisaAttribute attribute, int bufferSizeToCreate)
      {
         Byte[] value = null;
         // The native helper creates the array, and bufferSizeToCreate is forwarded to it.
         CheckStatusAndThrow(NativeMethods.GetAttributeByteArray(_visaObject, attribute, out value, bufferSizeToCreate));
         return value;
      }

      public void SetAttributeUInt64(NativeVisaAttribute attribute, UInt64 value)
      {
         CheckStatusAndThrow(NativeMethods.SetAttributeUInt64(_visaObject, attribute, value));
      }

      public void SetAttributeByte(NativeVisaAttribute attribute, Byte value)
      {
         CheckStatusAndThrow(NativeMethods.SetAttributeUInt64(_visaObject, attribute, value));
      }

      public void SetAttributeInt16(NativeVisaAttribute attribute, Int16 value)
      {
         // The unchecked conversion sign-extends, so -1 is written as 0xFFFFFFFFFFFFFFFF.
         CheckStatusAndThrow(NativeMethods.SetAttributeUInt64(_visaObject, attribute, unchecked((UInt64)value)));
      }

      public void SetAttributeInt32(NativeVisaAttribute attribute, Int32 value)
      {
         CheckStatusAndThrow(NativeMethods.SetAttributeUInt64(_visaObject, attribute, unchecked((UInt64)value)));
      }

      public void SetAttributeInt64(NativeVisaAttribute attribute, Int64 value)
      {
         // In a 32-bit process, values above UInt32.MaxValue are rejected before the native call;
         // negative values pass and are sign-extended.
         if (!Environment.Is64BitProcess && value > UInt32.MaxValue)
         {
            throw new ArgumentOutOfRangeException("value");
         }
         CheckStatusAndThrow(NativeMethods.SetAttributeUInt64(_visaObject, attribute, unchecked((UInt64)value)));
      }

      public void SetAttributeString(NativeVisaAttribute attribute, String value)
      {
         CheckStatusAndThrow(NativeMethods.SetAttributeString(_visaObject, attribute, value));
      }

      public void SetAttributeBoolean(NativeVisaAttribute attribute, Boolean value)
      {
         // True is written as 1 and false as 0.
         CheckStatusAndThrow(NativeMethods.SetAttributeUInt64(_visaObject, attribute, value ? 1UL : 0UL));
      }

      /// <summary>
      /// Passes the handle along with the status to the shared checker.
      /// </summary>
      private void CheckStatusAndThrow(int status)
      {
         ErrorChecker.CheckStatusAndThrow(status, _visaObject);
      }

      #endregion public methods
   }
}
