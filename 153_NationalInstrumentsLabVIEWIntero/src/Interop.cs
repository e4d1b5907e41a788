/*
 * Wraps native memory and a native client pointer in SafeHandle subclasses so they are released
 * when disposed or finalized. MyInitRecHandle builds an init record in HGlobal memory: a pointer
 * array holding ANSI copies of the entry point names, then one extra slot holding the assembly
 * path, with the record pointing at that array. Its ReleaseHandle reads the record back and frees
 * the strings, the array and the record. MyLVCLientHandle adopts an existing client pointer and
 * releases it through LVRuntime.UninitLVClientFunc.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.LabVIEW.Interop
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class Index : Attribute
    {
        public int Position { get; set; }

        public Index(int pos)
        {
            Position = pos;
        }
    }
    
    sealed class MyInitRecHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        // Called by P/Invoke when returning SafeHandles
        MyInitRecHandle() :
            base(ownsHandle: true)
        { }

        internal MyInitRecHandle(string[] EPointNames, string LvClientAssemblyPath, bool ownsHandle) :
            base(ownsHandle)
        {
        
            DllClientInitRec initRecord;
            // The count includes the path slot, so 3 names give 4, and ReleaseHandle uses this
            // count to free the path string too.
            initRecord.EpointNumNames = (UInt32)(EPointNames.Length + 1);
            initRecord.EstopPumpOSMsgs = 0;
            // Pointer size comes from Marshal.SizeOf, so slot offsets follow the process bitness,
            // e.g. 8 bytes per slot in a 64-bit process.
            initRecord.EpointNames = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)) * (EPointNames.Length + 1));

            IntPtr EpointNameString;
            for (int i = 0; i < EPointNames.Length; ++i)
            {
                EpointNameString = Marshal.StringToHGlobalAnsi(EPointNames[i]);
                 Marshal.WriteIntPtr(initRecord.EpointNames, Marshal.SizeOf(typeof(IntPtr)) * i, EpointNameString);
            }

            IntPtr LvClientAssemblyString = Marshal.StringToHGlobalAnsi(LvClientAssemblyPath);
            // The path goes in the last slot, at offset EPointNames.Length times the pointer size.
            Marshal.WriteIntPtr(initRecord.EpointNames, Marshal.SizeOf(typeof(IntPtr)) * EPointNames.Length, LvClientAssemblyString);

            handle = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DllClientInitRec)));
            // fDeleteOld is false because the block was just allocated and holds no earlier
            // structure to free.
            Marshal.StructureToPtr(initRecord, handle, false);
        }

        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        protected override bool ReleaseHandle()
        {
            DllClientInitRec initRec = (DllClientInitRec)Marshal.PtrToStructure(handle, typeof(DllClientInitRec));
            var epointNames = initRec.EpointNames;
            for (int i = 0; i < initRec.EpointNumNames; i++)
            {
                var epName = Marshal.ReadIntPtr(epointNames, Marshal.SizeOf(typeof(IntPtr)) * i);
                Marshal.FreeHGlobal(epName);
            }
            // The array is freed only after the strings it points to, and the record last, since
            // each is reached through the one before.
            Marshal.FreeHGlobal(epointNames);
            Marshal.FreeHGlobal(handle);
            return true;
        }

        internal struct DllClientInitRec
        {
            internal UInt32 EpointNumNames;
            internal IntPtr EpointNames;
            internal UInt32 EstopPumpOSMsgs;
        }
    }
    
    sealed class MyLVCLientHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        // Called by P/Invoke when returning SafeHandles
        private MyLVCLientHandle() : 
            base(ownsHandle: true)
        {}

        internal MyLVCLientHandle(IntPtr preexistingHandle, bool ownsHandle) : 
            base(ownsHandle)
        {
            // With ownsHandle true, disposing this handle uninitializes the adopted client.
            this.SetHandle(preexistingHandle);
        }

        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        protected override bool ReleaseHandle()
        {
            int retVal = 0;
            try
            {
                retVal = LVRuntime.UninitLVClientFunc(handle);
            }
            catch (AccessViolationException)
            {
               //Sent from LabVIEW, client has shutdown already, just ignore
            }
            // A nonzero result from the uninit call makes ReleaseHandle report failure.
            if (retVal != 0)
            {
                return false;
            }
            return true;
        }
    }
}
