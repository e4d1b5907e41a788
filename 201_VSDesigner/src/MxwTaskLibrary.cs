/*
 * Loads mxwTask.dll from the MAX install directory and exposes its exported functions to the
 * designer. EnsureInstance creates one private instance. Its constructor loads the module and
 * calls the library's initialize entry point, and its finalizer calls cleanup before freeing the
 * module. Callers should run EnsureInstance before using any of the extern methods. Many calls
 * return native handles or buffers through out parameters, and these are handed back to a matching
 * cleanup or release function.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.VCProjectEngine;
using NationalInstruments.VSDesigner.DLLs;

#region MxwTaskLibrary

internal class MxwTaskLibrary {

	#region mxwTask Externals

	/// <summary>
	/// Declare all the dll interfaces we control.
	/// </summary>

	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCleanup@0")]
	private static extern int MxwCleanup();
	/// <summary>
	/// Entry points are bound by their stdcall-decorated export names, where the number after @ is
	/// the byte count of the arguments. Changing a signature without changing that suffix makes the
	/// export lookup fail when the method is first called.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCleanupMsgInfo@4")]
	public static extern int MxwCleanupMsgInfo(IntPtr pMsgInfo);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwInitialize@0")]
	private static extern int MxwInitialize();
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCloseAsyncTaskEditor@4")]
	public static extern int MxwCloseAsyncTaskEditor(int a);
	/// <summary>
	/// Names and paths are passed as raw byte arrays, not strings. Callers must supply bytes
	/// already encoded the way the native side reads them.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCreateCopyOfMXSTask@16")]
	public static extern int MxwCreateCopyOfMXSTask(IntPtr taskIDIn, byte[] wszNameIn, out IntPtr taskIDOut, IntPtr context);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCreateMsgInfo@4")]
	public static extern int MxwCreateMsgInfo(out IntPtr pMsgInfo);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCreateNewTask@20")]
	public static extern int MxwCreateNewTask(byte[] wszNameIn, IntPtr defClientID, uint styleID, out IntPtr taskID, IntPtr context);
	/// <summary>
	/// Both strings are marshaled as BSTRs rather than as plain character pointers.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwDisplayErrorDlg@16")]
	public static extern int MxwDisplayErrorDlg([MarshalAs(UnmanagedType.BStr)] string message, [MarshalAs(UnmanagedType.BStr)] string title, IntPtr parentWindow, int dwFlags);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwEditTask@24")]
	public static extern int MxwEditTask(out IntPtr taskID, IntPtr parentWindow, 
		bool modal, bool allowCloseEvenIfTaskIsUnsaved, bool editorIsTop, out IntPtr editorTaskID);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwDoDlgOK@4")]
	public static extern int MxwDoDlgOk(IntPtr context);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwDoDlgCancel@4")]
	public static extern int MxwDoDlgCancel(IntPtr context);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwLoadTask@16")]
	public static extern int MxwLoadTask(IntPtr defClientID, byte[] wszPathName, out IntPtr taskID, IntPtr context);
	/// <summary>
	/// The size is passed separately from the managed array, so it must not exceed the array
	/// length.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwLoadTaskFromBlob@16")]
	public static extern int MxwLoadTaskFromBlob(byte[] pBlob, int blobSize, out IntPtr taskID, IntPtr context);
	/// <summary>
	/// The returned buffer is native memory of blobSize bytes. It must be copied out before it is
	/// handed to MxwCleanupTaskBlob.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwGetTaskBlob@12")]
	public static extern int MxwGetTaskBlob(IntPtr taskID, out IntPtr pBlob, out int blobSize);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCleanupTaskBlob@4")]
	public static extern int MxwCleanupTaskBlob(IntPtr pBlob);
	/// <summary>
	/// The recipe handle obtained here is freed with MxwCleanupCodeGenerationRecipe.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_GetCodeGenerationRecipe@12")]
	public static extern int MxwTaskGetCodeGenerationRecipe(IntPtr _pTaskID, byte[] _langID, out IntPtr recipe);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwCleanupCodeGenerationRecipe@4")]
	public static extern int MxwCleanupCodeGenerationRecipe(IntPtr recipe);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_CanModifyTask@4")]
	public static extern int MxwTaskCanModifyTask(IntPtr _pTaskID);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_CancelTaskExecution@8")]
	public static extern int MxwTaskCancelTaskExecution(IntPtr _pTaskID, bool _cancel);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_Commit@8")]
	public static extern int MxwTaskCommit(IntPtr _pTaskID, bool _saveAs);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_GetCurrentErrorState@20")]
	public static extern int MxwTaskGetCurrentErrorState(IntPtr _pTaskID, out int _rt, out byte[] uuid, out int _nComponents, 
		out IntPtr mxCompID);
	/// <summary>
	/// The marshaler builds the managed string from the BSTR the native call returns.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_GetName@8")]
	public static extern int MxwTaskGetName(IntPtr _pTaskID, [MarshalAs(UnmanagedType.BStr)] out string _ppwName);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_SetName@8")]
	public static extern int MxwTaskSetName(IntPtr _pTaskID, [MarshalAs(UnmanagedType.BStr)] string _pwName);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_IsClean@4")]
	public static extern int MxwTaskIsClean(IntPtr _pTaskID);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_IsEmpty@4")]
	public static extern int MxwTaskIsEmpty(IntPtr _pTaskID);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_IsExecuting@4")]
	public static extern int MxwTaskIsExecuting(IntPtr _pTaskID);
	/// <summary>
	/// Handles returned by MxwCreateNewTask, MxwLoadTask, MxwLoadTaskFromBlob and
	/// MxwCreateCopyOfMXSTask are given back through this call.
	/// </summary>
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_Release@4")]
	public static extern int MxwTaskRelease(IntPtr _pTaskID);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_WaitForExecutionComplete@8")]
	public static extern int MxwTaskWaitForExecutionComplete(IntPtr _pTaskID, short _timeout);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_GetActiveStyleID@8")]
	public static extern int MxwTaskGetActiveStyleId(IntPtr _pTaskID, ref Guid styleID);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_SetActiveStyle@8")]
	public static extern int MxwTaskSetActiveStyle(IntPtr _pTaskID, ref Guid styleID);
	[DllImport(MXWTASK_LIB, EntryPoint="_mxwTask_ValidateState@4")]
	public static extern int MxwTaskValidateState(IntPtr _pTaskID);

	#endregion

	#region TaskInfoRecord

	/// <summary>
	/// A C# struct keeps its fields in declared order, so reordering these changes the layout any
	/// native caller sees.
	/// </summary>
	public struct TaskInfoRecord {
		public uint Flags;
		public int Count;
		public IntPtr Handle;
		public uint Options;
	}

	#endregion

	#region mxwTask state variables and DLL loading.

	/// <summary>
	/// The file name has no directory. The constructor adds one when it loads the module, and the
	/// DllImport attributes above use the bare name.
	/// </summary>
	private const string MXWTASK_LIB = "mxwTask.dll";

	/// <summary> The single instance, created on first use </summary>
	static MxwTaskLibrary _mxwTaskWrapper;

	/// <summary> Module handle for mxwTask.dll </summary>
	static IntPtr _hModMxwTask = IntPtr.Zero;

	/// <summary> Loads and initializes mxwTask.dll once </summary>
	public static void EnsureInstance() {
		// Only the first call creates the instance, and later calls do nothing. If the constructor
		// throws, the field stays null, so the next call tries again.
		if (_mxwTaskWrapper == null ) {
			_mxwTaskWrapper = new MxwTaskLibrary();
		}
	}
	#endregion

	#region mxwTask's Constructor and destructor.

	/// <summary> Uninstantiable from outside; loads and initializes the dll </summary>
	MxwTaskLibrary() {
		//Load the mxwTask.dll from the MaxProgramPath.
		string maxPath = NationalInstruments.VSDesigner.Config.MaxInstallDir;
		// Loading the module here from the MAX directory lets the path-less DllImport calls find
		// the copy already in the process.
		_hModMxwTask = Win32Dll.LoadLibrary(maxPath+MXWTASK_LIB);
		// A zero handle means LoadLibrary failed. The last Win32 error is turned into an
		// exception, and MxwInitialize is not called.
		if(_hModMxwTask.ToInt32()==0) {
			//Failure to load the dll.
			Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
		}
		//We want to call mxwTask's Initialize funciton.
		MxwInitialize();
	}

	/// <summary> Clean up and free the dll </summary>
	~MxwTaskLibrary() {
		// Cleanup has to run while the module is still loaded, because FreeLibrary can unmap its
		// code. The static field keeps the instance reachable, so this finalizer does not run
		// during normal use.
		MxwCleanup();
		Win32Dll.FreeLibrary(_hModMxwTask);
	}
	#endregion
}

#endregion
