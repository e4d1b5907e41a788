/*
 * Wraps a native analysis pointer in an UnmanagedHandle subclass so the base class controls its
 * lifetime. When the base calls CloseHandle, the pointer is passed to the native release routine
 * AALFunc238 unless it is zero.
 */
using System;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Internal;
namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Manages an unmanaged analysis handle.
    /// </summary>
   internal class NativeAnalysisHandle : NationalInstruments.Restricted.UnmanagedHandle
   {
       /// <include file='NationalInstruments.Restricted.xdoc' path='//member[@name="M:NationalInstruments.UnmanagedHandle.#ctor(System.IntPtr)"]/*' />
       public NativeAnalysisHandle(IntPtr handle)
           : base(handle)
       {
       }
       
       /// <include file='NationalInstruments.Restricted.xdoc' path='//member[@name="M:NationalInstruments.UnmanagedHandle.ReleaseHandle"]/*' />
       protected override void CloseHandle()
       {
           IntPtr ptr = base.ToHandle();
           // A zero pointer holds no native object, so the release call is skipped.
           if (ptr != IntPtr.Zero)
           {
               NianlysNative.AALFunc238(ptr);
           }

           return;
       }
   }
}
