// Interop declarations of the native DataSocket components (ActiveX), which are not part of this tree. The tree gives
// neither their class ids nor their interface ids: the null class id stands in, which names no registered class, so
// creating a component reports DataSocket as not installed, as on a machine without it. Under Mono, which has no COM,
// creating one throws DllNotFoundException (ole32). The OLE functions and IClassFactory2 are Windows' own.
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Net.Internal
{
	/// <summary>
	/// COM functions, structures and the interfaces of the native DataSocket components.
	/// </summary>
	internal sealed class Win32
	{
		private const string UnknownClassId = "00000000-0000-0000-0000-000000000000";

		/// <summary>The IID of IUnknown.</summary>
		public static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");

		private Win32()
		{
		}

		[DllImport("ole32.dll", ExactSpelling = true, PreserveSig = false)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public static extern IClassFactory2 CoGetClassObject([In] ref Guid rclsid, uint dwClsContext, IntPtr pServerInfo, [In] ref Guid riid);

		[DllImport("ole32.dll", ExactSpelling = true, PreserveSig = false)]
		public static extern void CoCreateInstanceEx([In] ref Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object punkOuter,
			int dwClsCtx, [In] ref COSERVERINFO pServerInfo, int cmq, [In, Out] MULTI_QI[] pResults);

		/// <summary>Identifies the remote computer for CoCreateInstanceEx; a null name is this computer.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct COSERVERINFO
		{
			public int dwReserved1;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pwszName;
			public IntPtr pAuthInfo;
			public int dwReserved2;
		}

		/// <summary>One interface requested from CoCreateInstanceEx, with its result.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct MULTI_QI
		{
			public IntPtr pIID;
			[MarshalAs(UnmanagedType.Interface)]
			public object pItf;
			public int hr;
		}

		/// <summary>The OLE class factory that creates instances under a runtime license key.</summary>
		[ComImport, Guid("B196B28F-BAB4-101A-B69C-00AA00341D07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IClassFactory2
		{
			void CreateInstance([MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, [In] ref Guid riid,
				[MarshalAs(UnmanagedType.IUnknown)] out object ppvObject);

			void LockServer([MarshalAs(UnmanagedType.Bool)] bool fLock);

			void GetLicInfo(IntPtr pLicInfo);

			void RequestLicKey(int dwReserved, [MarshalAs(UnmanagedType.BStr)] out string pBstrKey);

			void CreateInstanceLic([MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, [MarshalAs(UnmanagedType.IUnknown)] object pUnkReserved,
				[In] ref Guid riid, [MarshalAs(UnmanagedType.BStr)] string bstrKey, [MarshalAs(UnmanagedType.IUnknown)] out object ppvObj);
		}

		/// <summary>The DataSocket connection component.</summary>
		[ComImport, Guid(UnknownClassId)]
		public class AxDataSocket
		{
		}

		/// <summary>The DataSocket data component: a value with named attributes.</summary>
		[ComImport, Guid(UnknownClassId)]
		public class AxDataSocketData
		{
		}

		/// <summary>The DataSocket Server, a local server process.</summary>
		[ComImport, Guid(UnknownClassId)]
		public class AxDataSocketServer
		{
		}

		/// <summary>A connection to a data source or target, called by name through IDispatch.</summary>
		[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
		public interface IAxDataSocket
		{
			AccessMode AccessMode { get; set; }
			string ActualURL { get; }
			int ClientBufferMaxBytes { get; set; }
			int ClientBufferMaxPackets { get; set; }
			double ClientBufferUtilizationBytes { get; }
			double ClientBufferUtilizationPackets { get; }
			ConnectionStatus Status { get; }
			IAxDataSocketData Data { get; }
			bool DataUpdated { get; }
			bool StatusUpdated { get; }
			int LastError { get; }
			string LastMessage { get; }
			ReadMode ReadMode { get; set; }
			string Url { get; set; }
			void Connect();
			void ConnectTo(string url, AccessMode accessMode);
			bool SyncConnect(int timeout);
			bool SyncConnectTo(string url, AccessMode accessMode, int timeout);
			void Disconnect();
			bool SyncDisconnect(int timeout);
			bool SyncWrite(object data, int timeout);
			bool SyncRead(int timeout);
			void Update();
			void SelectURL(string startUrl, string title, SelectOptions options, string filter);
		}

		/// <summary>The events of a connection, which the native object calls through IDispatch.</summary>
		[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
		public interface IAxDataSocketEvents
		{
			void DataUpdated(IAxDataSocketData data);
			void StatusUpdated(int status, int error, string message);
		}

		/// <summary>A value with named attributes, each itself such a value.</summary>
		[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
		public interface IAxDataSocketData
		{
			object Value { get; set; }
			void Reset();
			bool HasAttribute(string name);
			IAxDataSocketData GetAttribute(string name, object defaultValue);
			object GetAttributeNames();
			void SetAttribute(string name, object value);
			void DeleteAttribute(string name);
		}

		/// <summary>The DataSocket Server process.</summary>
		[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
		public interface IAxDataSocketServer
		{
			void Show();
			void Hide();
			void Close();
		}
	}
}
