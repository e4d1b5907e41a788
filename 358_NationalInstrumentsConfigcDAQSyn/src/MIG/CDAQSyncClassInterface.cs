using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;
using System.Security;
using NationalInstruments.Config.cDAQSync;
using NationalInstruments.Config.cDAQSync.MIG;
using System.Linq.Expressions;
using System.Runtime.InteropServices.ComTypes;


using NationalInstruments;
namespace NationalInstruments.Config.cDAQSync.MIG
{
    /// <summary>Represents a base of a COM class interface for TestHelpUtils.</summary>
    [
        ComImport,
        Guid("E6B18325-B767-44E9-A2A4-9F73AB4D316E"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITestHelpUtilsClassInterfaceItem
    {
	/// <summary>
        /// GetLocalizedHelpFile Method Binding
        /// </summary>
        /// <param name="helpFilePath">Specifies the name of the rooted name of the help file.</param>
        [
            MethodImpl(MethodImplOptions.InternalCall),
        ]
        void GetLocalizedHelpFile(
            [MarshalAs(UnmanagedType.BStr)]string helpFilePath,
            [MarshalAs(UnmanagedType.BStr)] out string localizedHelpFilePath,
            ref DAQmxStatus status);

        /// <summary>
        /// LaunchHelpFile Method Binding
        /// </summary>
        /// <param name="helpFilePath">Specifies the name of the rooted name of the help file.</param>
        [
            MethodImpl(MethodImplOptions.InternalCall),
        ]
        void LaunchHelpFile(
            [MarshalAs(UnmanagedType.BStr)]string helpFilePath,
            ref DAQmxStatus status);
    }   
}
namespace NationalInstruments.Config.cDAQSync.MIG
{
    /// <summary> Represents a COM default interface for TestSDCAttribClass.  </summary>
    [
        ComImport,
        Guid("30DD373B-245A-4377-A0D7-91AA26BA79E7"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface
        ITestSDCAttribClassInterfaceItem
    {
    
        /// <summary> GetSDCAttributeBool Method Binding. </summary>
        /// <param name="classID"></param>
        /// <param name="attributeID"></param>
        /// <param name="returnVal"></param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSDCAttributeBool(
            Guid classID,
            [MarshalAs(UnmanagedType.U4)]UInt32 attributeID,
            [MarshalAs(UnmanagedType.Bool)]out bool returnVal,
            ref DAQmxStatus status);
    }
}

namespace NationalInstruments.Config.cDAQSync.MIG
{
    /// <summary>Represents a COM class interface for CDAQSync.</summary>
    [
        ComImport,
        Guid("00094548-3C94-40A2-8DBD-B2C85AA41323"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface ITestCDAQSyncClassInterfaceItem
    {
        /// <summary> GetCDAQSyncConnections Method Binding </summary>
        [
            MethodImpl(MethodImplOptions.InternalCall)]
        void GetCDAQSyncConnections(
                [MarshalAs(UnmanagedType.BStr)] out string connections,
                ref DAQmxStatus status);


        /// <summary> AddCDAQSyncConnection Method Binding </summary>
        [
            MethodImpl(MethodImplOptions.InternalCall)]
        void AddCDAQSyncConnection(
            [MarshalAs(UnmanagedType.BStr)]string connection,
            ref DAQmxStatus status);

        /// <summary> RemoveCDAQSyncConnection Method Binding. </summary>
        /// <param name="connection">The connection XML string to remove.</param>
        [
            MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCDAQSyncConnection(
                [MarshalAs(UnmanagedType.BStr)] string connection,
                ref DAQmxStatus status);

        /// <summary> AutoConfigure Method Binding. </summary>
        [
            MethodImpl(MethodImplOptions.InternalCall)]
        void BeginCDAQSyncAsyncJobAutoConfigure(
                out Guid jobKey,
                ref DAQmxStatus status);

        /// <summary> VerifyConnections Method Binding. </summary>
        [
            MethodImpl(MethodImplOptions.InternalCall)]
        void BeginCDAQSyncAsyncJobVerifyConnections(
                out Guid jobKey,
                ref DAQmxStatus status);

        /// <summary> CancelCDAQSyncAsyncJob Method Binding.</summary>
        /// <param name="jobKey">The jobKey returned from BeginCDAQSyncAsyncJobAuto/VerifyConfiguration.</param>
        [
            MethodImpl(MethodImplOptions.InternalCall)]
        void CancelCDAQSyncAsyncJob(
                Guid jobKey,
                ref DAQmxStatus status);
    }
}
