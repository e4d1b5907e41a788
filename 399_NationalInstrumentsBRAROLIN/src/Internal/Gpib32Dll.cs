using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace NationalInstruments.BRAROLIN.Internal
{
    /// <summary>
    /// Provides static access methods to GPIB-32.DLL.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal sealed class GpibDll
    {
        /// <summary>
        /// Every import below resolves this one file name through the normal Windows DLL search. If
        /// the file cannot be loaded, the first call to any entry point throws
        /// DllNotFoundException. The class is marked SuppressUnmanagedCodeSecurity, so these calls
        /// skip the code access security stack walk on each call.
        /// </summary>
        private const string GpibDriverFileName = @"Gpib-32.Dll";
        /// <summary>
        /// These four fields are public, static and mutable. RegisterToGetGlobals passes them to
        /// the driver as out arguments, and the Get getters read them back.
        /// </summary>
        public static int _globalLongCount;
        public static int _globalStatus;
        public static int _globalCount;
        public static int _globalError;

        // Keep this constructor to prevent compilers from synthesizing a public one.
        private GpibDll()
        {
        }

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibfind"/>
        /// </summary>
        /// <param name="boardDescriptor"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibfind")]
        private static extern IntPtr _ibfind(string boardDescriptor);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibask"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibask")]
        private static extern GpibStatusFlags _ibask(IntPtr ud, int option, out int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibcac"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibcac")]
        private static extern GpibStatusFlags _ibcac(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibclr"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibclr")]
        private static extern GpibStatusFlags _ibclr(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibcmd(IntPtr,string,int)"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibcmd")]
        private static extern GpibStatusFlags _ibcmd(IntPtr ud, string buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibcmd(IntPtr,byte[],int)"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibcmd")]
        private static extern GpibStatusFlags _ibcmd(IntPtr ud, byte[] buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibcmda"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibcmda")]
        private static extern GpibStatusFlags _ibcmda(IntPtr ud, IntPtr buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibconfig"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibconfig")]
        private static extern GpibStatusFlags _ibconfig(IntPtr ud, int option, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibdev"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="pad"></param>
        /// <param name="sad"></param>
        /// <param name="tmo"></param>
        /// <param name="eot"></param>
        /// <param name="eos"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibdev")]
        private static extern IntPtr _ibdev(int boardIndex, int pad, int sad, int tmo, int eot, int eos);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibdiag"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibdiag")]
        private static extern GpibStatusFlags _ibdiag(
            IntPtr ud,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer,
            int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibdma"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibdma")]
        private static extern GpibStatusFlags _ibdma(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibexpert"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibexpert")]
        private static extern GpibStatusFlags _ibexpert(
            IntPtr ud,
            int option,
            string input,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder output);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibeos"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibeos")]
        private static extern GpibStatusFlags _ibeos(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibeot"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibeot")]
        private static extern GpibStatusFlags _ibeot(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibgts"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibgts")]
        private static extern GpibStatusFlags _ibgts(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibist"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibist")]
        private static extern GpibStatusFlags _ibist(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.iblck"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <param name="LockWaitTime"></param>
        /// <param name="Reserved"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "iblck")]
        private static extern GpibStatusFlags _iblck(IntPtr ud, int v, int LockWaitTime, int Reserved);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.iblockx"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="LockWaitTime"></param>
        /// <param name="LockShareName"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "iblockx")]
        private static extern GpibStatusFlags _iblockx(IntPtr ud, int LockWaitTime, int LockShareName);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibunlockx"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibunlockx")]
        private static extern GpibStatusFlags _ibunlockx(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.iblines"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "iblines")]
        private static extern GpibStatusFlags _iblines(IntPtr ud, out short result);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibln"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="pad"></param>
        /// <param name="sad"></param>
        /// <param name="listen"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibln")]
        private static extern GpibStatusFlags _ibln(IntPtr ud, int pad, int sad, out short listen);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibloc"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibloc")]
        private static extern GpibStatusFlags _ibloc(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibnotify"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="mask"></param>
        /// <param name="callback"></param>
        /// <param name="refdata"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibnotify")]
        private static extern GpibStatusFlags _ibnotify(IntPtr ud, int mask, InternalNotifyCallback callback, IntPtr refdata);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibonl"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibonl")]
        private static extern GpibStatusFlags _ibonl(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibpad"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibpad")]
        private static extern GpibStatusFlags _ibpad(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibpct"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibpct")]
        private static extern GpibStatusFlags _ibpct(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibpoke"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibpoke")]
        private static extern GpibStatusFlags _ibpoke(IntPtr ud, int option, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibppc"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibppc")]
        private static extern GpibStatusFlags _ibppc(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrd(IntPtr,byte[],int)"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrd")]
        private static extern GpibStatusFlags _ibrd(IntPtr ud, byte[] buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrd(IntPtr,StringBuilder,int)"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrd")]
        private static extern GpibStatusFlags _ibrd(
            IntPtr ud,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer,
            int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrda"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrda")]
        private static extern GpibStatusFlags _ibrda(IntPtr ud, IntPtr buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrdf"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrdf")]
        private static extern GpibStatusFlags _ibrdf(IntPtr ud, string filename);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrpp"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="ppr"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrpp")]
        private static extern GpibStatusFlags _ibrpp(IntPtr ud, out byte ppr);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrsc"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrsc")]
        private static extern GpibStatusFlags _ibrsc(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrsp"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="spr"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrsp")]
        private static extern GpibStatusFlags _ibrsp(IntPtr ud, out byte spr);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibrsv"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibrsv")]
        private static extern GpibStatusFlags _ibrsv(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibsad"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibsad")]
        private static extern GpibStatusFlags _ibsad(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibsic"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibsic")]
        private static extern GpibStatusFlags _ibsic(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibsre"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibsre")]
        private static extern GpibStatusFlags _ibsre(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibstop"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibstop")]
        private static extern GpibStatusFlags _ibstop(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibtmo"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibtmo")]
        private static extern GpibStatusFlags _ibtmo(IntPtr ud, int v);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibtrg"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibtrg")]
        private static extern GpibStatusFlags _ibtrg(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibwait"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibwait")]
        private static extern GpibStatusFlags _ibwait(IntPtr ud, GpibStatusFlags mask);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibwrt(IntPtr,byte[],int)"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibwrt")]
        private static extern GpibStatusFlags _ibwrt(IntPtr ud, byte[] buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibwrt(IntPtr,string,int)"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibwrt")]
        private static extern GpibStatusFlags _ibwrt(IntPtr ud, string buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibwrta"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibwrta")]
        private static extern GpibStatusFlags _ibwrta(IntPtr ud, IntPtr buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibwrtf"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibwrtf")]
        private static extern GpibStatusFlags _ibwrtf(IntPtr ud, string filename);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.iblock"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "iblock")]
        private static extern GpibStatusFlags _iblock(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ibunlock"/>
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ibunlock")]
        private static extern GpibStatusFlags _ibunlock(IntPtr ud);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ThreadIbsta"/>
        /// </summary>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ThreadIbsta")]
        private static extern GpibStatusFlags _ThreadIbsta();

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ThreadIberr"/>
        /// </summary>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ThreadIberr")]
        private static extern GpibError _ThreadIberr();

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ThreadIbcnt"/>
        /// </summary>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ThreadIbcnt")]
        private static extern int _ThreadIbcnt();

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ThreadIbcntl"/>
        /// </summary>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "ThreadIbcntl")]
        private static extern int _ThreadIbcntl();

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.AllSpoll"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="results"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "AllSpoll")]
        private static extern void _AllSpoll(int boardIndex, short[] addrlist, short[] results);

        /// <summary>
        /// UnderlyingDLL for <see cref="Gpib32Dll.DevClear"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "DevClear")]
        private static extern void _DevClear(int boardIndex, short address);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.DevClearList"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "DevClearList")]
        private static extern void _DevClearList(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.EnableLocal"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "EnableLocal")]
        private static extern void _EnableLocal(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.EnableRemote"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "EnableRemote")]
        private static extern void _EnableRemote(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underilying DLL for <see cref="Gpib32Dll.FindLstn"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="results"></param>
        /// <param name="limit"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "FindLstn")]
        private static extern void _FindLstn(int boardIndex, short[] addrlist, short[] results, int limit);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.FindRQS"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="dev_stat"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "FindRQS")]
        private static extern void _FindRQS(int boardIndex, short[] addrlist, out short dev_stat);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.PPoll"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="result"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "PPoll")]
        private static extern void _PPoll(int boardIndex, out short result);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.PPollConfig"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="dataLine"></param>
        /// <param name="lineSense"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "PPollConfig")]
        private static extern void _PPollConfig(int boardIndex, short address, int dataLine, int lineSense);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.PPollUnConfig"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "PPollUnconfig")]
        private static extern void _PPollUnConfig(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.PassControl"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "PassControl")]
        private static extern void _PassControl(int boardIndex, short address);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.RcvRespMsg(int,byte[],int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "RcvRespMsg")]
        private static extern void _RcvRespMsg(int boardIndex, byte[] buffer, int count, int termination);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.RcvRespMsg(int,StringBuilder,int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "RcvRespMsg")]
        private static extern void _RcvRespMsg(
            int boardIndex,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer,
            int count,
            int termination);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ReadStatusByte"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="result"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "ReadStatusByte")]
        private static extern void _ReadStatusByte(int boardIndex, short address, out short result);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.Receive(int,short,byte[],int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "Receive")]
        private static extern void _Receive(int boardIndex, short address, byte[] buffer, int count, int termination);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.Receive(int,short,StringBuilder,int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "Receive")]
        private static extern void _Receive(
            int boardIndex,
            short address,
            [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer,
            int count,
            int termination);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ReceiveSetup"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "ReceiveSetup")]
        private static extern void _ReceiveSetup(int boardIndex, short address);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.ResetSys"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "ResetSys")]
        private static extern void _ResetSys(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.Send(int,short,string,int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "Send")]
        private static extern void _Send(int boardIndex, short address, string buffer, int count, int eotMode);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.Send(int,short,byte[],int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "Send")]
        private static extern void _Send(int boardIndex, short address, byte[] buffer, int count, int eotMode);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendCmds"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendCmds")]
        private static extern void _SendCmds(int boardIndex, byte[] buffer, int count);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendDataBytes(int,byte[],int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendDataBytes")]
        private static extern void _SendDataBytes(int boardIndex, byte[] buffer, int count, int eotMode);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendDataBytes(int,string,int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendDataBytes")]
        private static extern void _SendDataBytes(int boardIndex, string buffer, int count, int eotMode);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendIFC"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendIFC")]
        private static extern void _SendIFC(int boardIndex);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendLLO"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendLLO")]
        private static extern void _SendLLO(int boardIndex);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendList(int,short[],byte[],int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendList")]
        private static extern void _SendList(int boardIndex, short[] addrlist, byte[] buffer, int count, int eotMode);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendList(int,short[],string,int,int)"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendList")]
        private static extern void _SendList(int boardIndex, short[] addrlist, string buffer, int count, int eotMode);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SendSetup"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SendSetup")]
        private static extern void _SendSetup(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.SetRWLS"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "SetRWLS")]
        private static extern void _SetRWLS(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.TestSRQ"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="result"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "TestSRQ")]
        private static extern void _TestSRQ(int boardIndex, out short result);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.TestSys"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="results"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "TestSys")]
        private static extern void _TestSys(int boardIndex, short[] addrlist, short[] results);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.Trigger"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "Trigger")]
        private static extern void _Trigger(int boardIndex, short address);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.TriggerList"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "TriggerList")]
        private static extern void _TriggerList(int boardIndex, short[] addrlist);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.WaitSRQ"/>
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="result"></param>
        [DllImport(GpibDriverFileName, EntryPoint = "WaitSRQ")]
        private static extern void _WaitSRQ(int boardIndex, out short result);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.RegisterToGetGlobals"/>
        /// </summary>
        /// <param name="status"></param>
        /// <param name="Error"></param>
        /// <param name="count"></param>
        /// <param name="countl"></param>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "RegisterGpibGlobalsForThread")]
        private static extern int _RegisterGpibGlobalsForThread(out int status, out int Error, out int count, out int countl);

        /// <summary>
        /// Underlying DLL for <see cref="Gpib32Dll.UnRegisterToGetGlobals"/>
        /// </summary>
        /// <returns></returns>
        [DllImport(GpibDriverFileName, EntryPoint = "UnregisterGpibGlobalsForThread")]
        private static extern int _UnRegisterGpibGlobalsForThread();

        /// <summary>
        /// Thin GPIB find managed wrapper.
        /// </summary>
        /// <param name="udname"></param>
        /// <returns></returns>
        public static GpibHandle ibfind(string udname)
        {
            // Each wrapper follows the same pattern. It makes the native call inside try and turns
            // the two loader failures into driver-specific exceptions. All other exceptions, and
            // all driver-reported errors in the returned status, pass through unchanged.
            try
            {
                // The raw descriptor is wrapped as returned, with no check for a failure value.
                // The caller must check the handle or the thread status before using it.
                GpibHandle igpibHandle = new GpibHandle(_ibfind(udname));
                return igpibHandle;
            }
            catch (DllNotFoundException e)
            {
                // Thrown when the driver DLL itself cannot be loaded. The exception is rethrown
                // through ExceptionBuilder so callers see a GPIB-specific error, with the loader
                // exception kept as the inner cause.
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                // Thrown when the DLL loads but lacks this export, for example an older driver
                // without the entry point.
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ask managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibask(IntPtr ud, int option, out int v)
        {
            try
            {
                // v is assigned by the driver. If a loader exception is thrown, the method exits
                // by throwing, so v is never used.
                return _ibask(ud, option, out v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB cac managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibcac(IntPtr ud, int v)
        {
            try
            {
                return _ibcac(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB clr managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibclr(IntPtr ud)
        {
            try
            {
                return _ibclr(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB command managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibcmd(IntPtr ud, string buffer, int count)
        {
            try
            {
                // The string is marshaled as an ANSI copy because DllImport defaults to
                // CharSet.Ansi, so count is a byte count of the converted text. For plain ASCII
                // text this equals the string's Length. Passing a larger count makes the driver
                // read past the marshaled copy.
                return _ibcmd(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB command managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibcmd(IntPtr ud, byte[] buffer, int count)
        {
            try
            {
                // The byte array is passed as a pointer to its elements. count must not exceed
                // buffer.Length, because the driver trusts count, not the array bounds.
                return _ibcmd(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB command Pointer managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibcmda(IntPtr ud, IntPtr buffer, int count)
        {
            try
            {
                // The buffer is a raw pointer that the driver reads from directly. The memory
                // behind it must stay allocated and unmoved until the driver has finished with it,
                // not just until this call returns.
                return _ibcmda(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB config managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibconfig(IntPtr ud, int option, int v)
        {
            try
            {
                // The option code and value go to the driver unchanged. Out-of-range values are
                // reported in the returned status, not rejected here.
                return _ibconfig(ud, option, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB dev managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="pad"></param>
        /// <param name="sad"></param>
        /// <param name="tmo"></param>
        /// <param name="eot"></param>
        /// <param name="eos"></param>
        /// <returns></returns>
        public static GpibHandle ibdev(int boardIndex, int pad, int sad, int tmo, int eot, int eos)
        {
            try
            {
                // The descriptor from ibdev is wrapped without validation, as in ibfind. A failed
                // open is only visible through the handle value or the thread status.
                GpibHandle igpibHandle = new GpibHandle(_ibdev(boardIndex, pad, sad, tmo, eot, eos));
                return igpibHandle;
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB diag managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibdiag(IntPtr ud, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, int count)
        {
            try
            {
                // The StringBuilder is marshaled as an LPStr buffer sized from its Capacity. count
                // must not exceed that capacity, or the driver writes past the native buffer. The
                // text is converted back to the builder only after the call returns.
                return _ibdiag(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB dma managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibdma(IntPtr ud, int v)
        {
            try
            {
                return _ibdma(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB expert managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="Input"></param>
        /// <param name="Output"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibexpert(IntPtr ud, int option, string Input, [MarshalAs(UnmanagedType.LPStr)] StringBuilder Output)
        {
            try
            {
                // Input is sent as an ANSI copy. Output is marshaled as an LPStr buffer sized from
                // its Capacity, so the caller must size it for whatever the chosen option writes
                // back.
                return _ibexpert(ud, option, Input, Output);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB eos managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibeos(IntPtr ud, int v)
        {
            try
            {
                return _ibeos(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB eot managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibeot(IntPtr ud, int v)
        {
            try
            {
                return _ibeot(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB gts managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibgts(IntPtr ud, int v)
        {
            try
            {
                return _ibgts(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ist managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibist(IntPtr ud, int v)
        {
            try
            {
                return _ibist(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB iblck managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <param name="LockWaitTime"></param>
        /// <param name="Reserved"></param>
        /// <returns></returns>
        public static GpibStatusFlags iblck(IntPtr ud, int v, int LockWaitTime, int Reserved)
        {
            try
            {
                // The four integers go to the driver unchanged. This wrapper does not check the
                // lock mode or the wait time.
                return _iblck(ud, v, LockWaitTime, Reserved);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB iblockx managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="LockWaitTime"></param>
        /// <param name="LockShareName"></param>
        /// <returns></returns>
        public static GpibStatusFlags iblockx(IntPtr ud, int LockWaitTime, int LockShareName)
        {
            try
            {
                // LockShareName is passed as an int, not a string, and goes to the driver
                // unchanged.
                return _iblockx(ud, LockWaitTime, LockShareName);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ibunlockx managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibunlockx(IntPtr ud)
        {
            try
            {
                // This releases a lock taken through iblockx on the same descriptor.
                return _ibunlockx(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB acquires bus lines managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static GpibStatusFlags iblines(IntPtr ud, out short result)
        {
            try
            {
                // result is assigned only if the native call returns. If an exception is thrown,
                // the caller never sees a value, because the throw leaves the method.
                return _iblines(ud, out result);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ln managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="pad"></param>
        /// <param name="sad"></param>
        /// <param name="listen"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibln(IntPtr ud, int pad, int sad, out short listen)
        {
            try
            {
                // listen is written by the driver. It is only meaningful when the returned status
                // shows the call succeeded.
                return _ibln(ud, pad, sad, out listen);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB loc managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibloc(IntPtr ud)
        {
            try
            {
                return _ibloc(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB notify managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="mask"></param>
        /// <param name="callback"></param>
        /// <param name="refdata"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibnotify(IntPtr ud, int mask, InternalNotifyCallback callback, IntPtr refdata)
        {
            try
            {
                // The delegate is marshaled to a native function pointer only for the duration of
                // this call. The caller must keep the InternalNotifyCallback instance referenced
                // for as long as the driver may invoke it. Otherwise the garbage collector can
                // reclaim it, and a later callback would hit freed code.
                return _ibnotify(ud, mask, callback, refdata);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB onl managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibonl(IntPtr ud, int v)
        {
            try
            {
                // The value goes to the driver unchanged. This wrapper keeps no record of whether
                // the handle is still usable afterward.
                return _ibonl(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB pad managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibpad(IntPtr ud, int v)
        {
            try
            {
                return _ibpad(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB pct managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibpct(IntPtr ud)
        {
            try
            {
                return _ibpct(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB poke managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="option"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibpoke(IntPtr ud, int option, int v)
        {
            try
            {
                // The option and value go straight to the driver with no check.
                return _ibpoke(ud, option, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ppc managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibppc(IntPtr ud, int v)
        {
            try
            {
                return _ibppc(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB read managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrd(IntPtr ud, byte[] buffer, int count)
        {
            try
            {
                // The driver writes up to count bytes into the array. count must not exceed
                // buffer.Length. The number actually read is reported by the driver's count, not
                // by this return value.
                return _ibrd(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB read managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrd(IntPtr ud, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, int count)
        {
            try
            {
                // The builder's Capacity sets the native buffer size, so count must be no larger
                // than Capacity. The returned text ends at the first zero byte, so binary data
                // read this way is cut short. Use the byte[] overload for binary data.
                return _ibrd(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB rda managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrda(IntPtr ud, IntPtr buffer, int count)
        {
            try
            {
                // The driver writes into this raw pointer. The memory must hold at least count
                // bytes and stay valid and pinned until the transfer completes.
                return _ibrda(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB rdf managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrdf(IntPtr ud, string filename)
        {
            try
            {
                // The file name is passed as an ANSI string, so a path containing characters
                // outside the system code page may not reach the driver intact.
                return _ibrdf(ud, filename);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB rpp managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="ppr"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrpp(IntPtr ud, out byte ppr)
        {
            try
            {
                // The byte is filled in by the driver. Check the returned status before trusting
                // it.
                return _ibrpp(ud, out ppr);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB rsc managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrsc(IntPtr ud, int v)
        {
            try
            {
                return _ibrsc(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB rsp managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="spr"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrsp(IntPtr ud, out byte spr)
        {
            try
            {
                // The serial poll response is returned through spr. Check the returned status for
                // an error before using the byte.
                return _ibrsp(ud, out spr);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB rsv managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibrsv(IntPtr ud, int v)
        {
            try
            {
                return _ibrsv(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB sad managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibsad(IntPtr ud, int v)
        {
            try
            {
                return _ibsad(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB sic managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibsic(IntPtr ud)
        {
            try
            {
                return _ibsic(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB sre managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibsre(IntPtr ud, int v)
        {
            try
            {
                return _ibsre(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB stop managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibstop(IntPtr ud)
        {
            try
            {
                return _ibstop(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB tmo managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibtmo(IntPtr ud, int v)
        {
            try
            {
                // The timeout code goes to the driver as a raw int with no range check here.
                return _ibtmo(ud, v);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB trg managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibtrg(IntPtr ud)
        {
            try
            {
                return _ibtrg(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB wait managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibwait(IntPtr ud, GpibStatusFlags mask)
        {
            try
            {
                // The mask is passed through as the flag bits to wait on. The call blocks in the
                // driver until one of those conditions holds or the driver's timeout ends the
                // wait.
                return _ibwait(ud, mask);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB write managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibwrt(IntPtr ud, byte[] buffer, int count)
        {
            try
            {
                // count must not exceed buffer.Length, because the driver reads count bytes from
                // the array's first element.
                return _ibwrt(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB write managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibwrt(IntPtr ud, string buffer, int count)
        {
            try
            {
                // The string is converted to ANSI before sending. count counts bytes of that
                // converted text, not UTF-16 characters.
                return _ibwrt(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB wrta managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibwrta(IntPtr ud, IntPtr buffer, int count)
        {
            try
            {
                // As with the other pointer variants, the memory must hold count bytes and must
                // not be freed or moved until the driver has finished sending from it.
                return _ibwrta(ud, buffer, count);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB wrtf managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibwrtf(IntPtr ud, string filename)
        {
            try
            {
                // The file name is marshaled as ANSI, as in ibrdf.
                return _ibwrtf(ud, filename);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB lock managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags iblock(IntPtr ud)
        {
            try
            {
                // This takes no wait time or mode. Use iblck or iblockx to control how long the
                // lock request waits.
                return _iblock(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB unlock managed wrapper.
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        public static GpibStatusFlags ibunlock(IntPtr ud)
        {
            try
            {
                // This releases a lock taken through iblock. Matching lock and unlock calls is
                // left to the caller.
                return _ibunlock(ud);
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ThreadIbsta managed wrapper.
        /// </summary>
        /// <returns></returns>
        public static GpibStatusFlags ThreadIbsta()
        {
            try
            {
                // The driver keeps this status per calling thread, so the value reflects only the
                // most recent driver call on this same thread.
                return _ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ThreadIberr managed wrapper.
        /// </summary>
        /// <returns></returns>
        public static GpibError ThreadIberr()
        {
            try
            {
                // The error code is per thread and is only meaningful when the status from the
                // same thread's last call shows an error.
                return _ThreadIberr();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ibcnt managed wrapper.
        /// </summary>
        /// <returns></returns>
        public static int ThreadIbcnt()
        {
            try
            {
                // This count describes the last transfer made on this thread only.
                return _ThreadIbcnt();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ThreadIbcntl managed wrapper.
        /// </summary>
        /// <returns></returns>
        public static int ThreadIbcntl()
        {
            try
            {
                // This is the 32-bit form of the per-thread count, for transfers too large for the
                // shorter form.
                return _ThreadIbcntl();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB AllSpoll managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public static GpibStatusFlags AllSpoll(int boardIndex, short[] addrlist, short[] results)
        {
            try
            {
                // The void native routines return no status, so the wrapper reads the thread's
                // status right after the call. Nothing may run between the two calls, or a later
                // driver call on the same thread could overwrite the status being reported.
                _AllSpoll(boardIndex, addrlist, results);
                // ThreadIbsta catches loader failures itself and throws its own exception type.
                // That exception is not one of the two types caught below, so it propagates
                // unchanged.
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB DevClear managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static GpibStatusFlags DevClear(int boardIndex, short address)
        {
            try
            {
                _DevClear(boardIndex, address);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB DevClearList managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags DevClearList(int boardIndex, short[] addrlist)
        {
            try
            {
                _DevClearList(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB EnableLocal managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags EnableLocal(int boardIndex, short[] addrlist)
        {
            try
            {
                _EnableLocal(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB EnableRemote managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags EnableRemote(int boardIndex, short[] addrlist)
        {
            try
            {
                _EnableRemote(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB FindLstn managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="results"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static GpibStatusFlags FindLstn(int boardIndex, short[] addrlist, short[] results, int limit)
        {
            try
            {
                // The driver fills results with up to limit addresses. limit must not exceed
                // results.Length, or the driver writes past the array.
                _FindLstn(boardIndex, addrlist, results, limit);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB FindRQS managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="dev_stat"></param>
        /// <returns></returns>
        public static GpibStatusFlags FindRQS(int boardIndex, short[] addrlist, out short dev_stat)
        {
            try
            {
                // dev_stat is written by the driver. The returned thread status tells whether a
                // requesting device was found.
                _FindRQS(boardIndex, addrlist, out dev_stat);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB PPoll managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static GpibStatusFlags PPoll(int boardIndex, out short result)
        {
            try
            {
                // The driver writes the parallel poll byte into result. Read the returned status
                // before relying on it.
                _PPoll(boardIndex, out result);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB PPollConfig managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="dataLine"></param>
        /// <param name="lineSense"></param>
        /// <returns></returns>
        public static GpibStatusFlags PPollConfig(int boardIndex, short address, int dataLine, int lineSense)
        {
            try
            {
                // The address is a short, so callers must pass an address in range rather than a
                // wider int.
                _PPollConfig(boardIndex, address, dataLine, lineSense);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB PPollUnconfig managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags PPollUnConfig(int boardIndex, short[] addrlist)
        {
            try
            {
                _PPollUnConfig(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB PassControl managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static GpibStatusFlags PassControl(int boardIndex, short address)
        {
            try
            {
                _PassControl(boardIndex, address);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB RcvRespMsg managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        /// <returns></returns>
        public static GpibStatusFlags RcvRespMsg(int boardIndex, byte[] buffer, int count, int termination)
        {
            try
            {
                // The driver writes up to count bytes into buffer, so count must not exceed
                // buffer.Length.
                _RcvRespMsg(boardIndex, buffer, count, termination);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB RcvRespMsg managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        /// <returns></returns>
        public static GpibStatusFlags RcvRespMsg(int boardIndex, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, int count, int termination)
        {
            try
            {
                // count must not exceed the builder's Capacity, because the LPStr marshaler
                // allocates exactly that much native space.
                _RcvRespMsg(boardIndex, buffer, count, termination);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ReadStatusByte managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static GpibStatusFlags ReadStatusByte(int boardIndex, short address, out short result)
        {
            try
            {
                // result holds the status byte only when the returned status shows no error.
                _ReadStatusByte(boardIndex, address, out result);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB Receive managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        /// <returns></returns>
        public static GpibStatusFlags Receive(int boardIndex, short address, byte[] buffer, int count, int termination)
        {
            try
            {
                // The driver writes up to count bytes into the array and stops early on the
                // termination condition. count must not exceed buffer.Length.
                _Receive(boardIndex, address, buffer, count, termination);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB Receive managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="termination"></param>
        /// <returns></returns>
        public static GpibStatusFlags Receive(int boardIndex, short address, [MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer, int count, int termination)
        {
            try
            {
                // The builder's Capacity bounds the native buffer, so keep count at or below it.
                // Text after an embedded zero byte is lost in the conversion back.
                _Receive(boardIndex, address, buffer, count, termination);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ReceiveSetup managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static GpibStatusFlags ReceiveSetup(int boardIndex, short address)
        {
            try
            {
                _ReceiveSetup(boardIndex, address);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB ResetSys managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags ResetSys(int boardIndex, short[] addrlist)
        {
            try
            {
                // addrlist must carry the driver's end-of-list terminator. The driver walks the
                // list until it finds one.
                _ResetSys(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB Send managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        /// <returns></returns>
        public static GpibStatusFlags Send(int boardIndex, short address, string buffer, int count, int eotMode)
        {
            try
            {
                // The string is converted to ANSI first, so count is measured in converted bytes.
                _Send(boardIndex, address, buffer, count, eotMode);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB Send managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        /// <returns></returns>
        public static GpibStatusFlags Send(int boardIndex, short address, byte[] buffer, int count, int eotMode)
        {
            try
            {
                // count must not exceed buffer.Length, because the driver reads count bytes from
                // the array.
                _Send(boardIndex, address, buffer, count, eotMode);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendCmds managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendCmds(int boardIndex, byte[] buffer, int count)
        {
            try
            {
                // The bytes are bus command bytes, not device data, and count must not exceed
                // buffer.Length.
                _SendCmds(boardIndex, buffer, count);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendDataBytes managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendDataBytes(int boardIndex, byte[] buffer, int count, int eotMode)
        {
            try
            {
                // count must be within buffer.Length. eotMode goes to the driver unchanged.
                _SendDataBytes(boardIndex, buffer, count, eotMode);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendDataBytes managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendDataBytes(int boardIndex, string buffer, int count, int eotMode)
        {
            try
            {
                // The string goes over as ANSI bytes, and count counts those bytes.
                _SendDataBytes(boardIndex, buffer, count, eotMode);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendIFC managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendIFC(int boardIndex)
        {
            try
            {
                // The call takes only the board index. Its outcome is visible only through the
                // status read right after it.
                _SendIFC(boardIndex);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendLLO managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendLLO(int boardIndex)
        {
            try
            {
                _SendLLO(boardIndex);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendList managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendList(int boardIndex, short[] addrlist, byte[] buffer, int count, int eotMode)
        {
            try
            {
                // addrlist must end with the driver's list terminator, and count must be within
                // buffer.Length.
                _SendList(boardIndex, addrlist, buffer, count, eotMode);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendList managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <param name="eotMode"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendList(int boardIndex, short[] addrlist, string buffer, int count, int eotMode)
        {
            try
            {
                // The text is converted to ANSI, count counts converted bytes, and addrlist must
                // be terminated.
                _SendList(boardIndex, addrlist, buffer, count, eotMode);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SendSetup managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags SendSetup(int boardIndex, short[] addrlist)
        {
            try
            {
                _SendSetup(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB SetRWLS managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags SetRWLS(int boardIndex, short[] addrlist)
        {
            try
            {
                _SetRWLS(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB TestSRQ managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static GpibStatusFlags TestSRQ(int boardIndex, out short result)
        {
            try
            {
                // result is written by the driver. Check the returned status before using it.
                _TestSRQ(boardIndex, out result);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB TestSys managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public static GpibStatusFlags TestSys(int boardIndex, short[] addrlist, short[] results)
        {
            try
            {
                // results needs a slot for each address in addrlist, which must be terminated as
                // the driver expects.
                _TestSys(boardIndex, addrlist, results);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB Trigger managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public static GpibStatusFlags Trigger(int boardIndex, short address)
        {
            try
            {
                _Trigger(boardIndex, address);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB TriggerList managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="addrlist"></param>
        /// <returns></returns>
        public static GpibStatusFlags TriggerList(int boardIndex, short[] addrlist)
        {
            try
            {
                _TriggerList(boardIndex, addrlist);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB WaitSRQ managed wrapper.
        /// </summary>
        /// <param name="boardIndex"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static GpibStatusFlags WaitSRQ(int boardIndex, out short result)
        {
            try
            {
                // This blocks in the driver until a service request is seen or the board's timeout
                // expires. result then tells which of the two happened.
                _WaitSRQ(boardIndex, out result);
                return ThreadIbsta();
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB RegisterToGetGlobals managed wrapper.
        /// </summary>
        /// <returns></returns>
        public static int RegisterToGetGlobals()
        {
            try
            {
                // The out arguments are the class's static fields, so the driver writes into
                // fields shared by every thread in the process, although the entry point is
                // registered per thread. The Get getters read only these fields. Their values are
                // whatever was last written here, and stay zero until this call succeeds.
                int result =  _RegisterGpibGlobalsForThread(out _globalStatus, out _globalError, out _globalCount, out _globalLongCount);
                return result;
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }
        }

        /// <summary>
        /// Thin GPIB UnRegisterToGetGlobals managed wrapper.
        /// </summary>
        /// <returns></returns>
        public static int UnRegisterToGetGlobals()
        {

            try
            {
                // This returns the driver's int result unchanged. After unregistering, the static
                // fields keep their last values, and the getters still return them.
                int result = _UnRegisterGpibGlobalsForThread();
                return result;
            }
            catch (DllNotFoundException e)
            {
                throw ExceptionBuilder.GpibNotFound(e);
            }
            catch (EntryPointNotFoundException e)
            {
                throw ExceptionBuilder.GpibOperationNotFound(e);
            }

        }
        /// <summary>
        /// Thin GPIB Internals Global Long Count getter
        /// </summary>
        /// <returns></returns>
        public static int GetGlobalCount()
        {
            // This returns the long count, not _globalCount, so callers get the 32-bit count
            // written through the fourth out argument.
            return _globalLongCount;
        }

        /// <summary>
        /// Thin GPIB Internals Global Error Getter
        /// </summary>
        /// <returns></returns>
        public static GpibError GetGlobalError()
        {
            // The raw error int is cast straight to the enum with no range check. A value the enum
            // does not name still comes back as a GpibError.
            return (GpibError)_globalError;
        }

        /// <summary>
        /// Thin GPIB Internals Global Status Getter
        /// </summary>
        /// <returns></returns>
        public static GpibStatusFlags GetGlobalStatus()
        {
            // The status is cut to its low 16 bits before it becomes flags. For example,
            // 0x00012100 becomes 0x2100. If bit 15 is set, the short value is negative, so an enum
            // wider than short gets the high bits sign-extended.
            return (GpibStatusFlags)(short)_globalStatus;
        }
    }
}
