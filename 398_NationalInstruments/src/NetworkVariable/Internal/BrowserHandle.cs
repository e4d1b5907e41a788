/*
 * Wraps a native browser handle and turns its cursor-style walk into arrays of BrowserItem.
 * GetSubItems points the cursor at a location with Browse, then pulls items through GetNext and
 * NextItem until the native call reports none left. A lock shared by every instance keeps each
 * Browse-then-iterate sequence from interleaving with another. Begin/EndGetSubItems run the same
 * walk through a delegate, and the static registration calls go straight to the native library.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.NetworkVariable.Internal;
using System.Runtime.InteropServices;
namespace NationalInstruments.NetworkVariable.Internal
{
	internal class BrowserHandle : SafeHandle
	{
		delegate BrowserItem[] GetSubItemsCallback(BrowserItem parent);
		static readonly Object syncObject = new Object();
		GetSubItemsCallback getSubItemsCallback;
		/// <summary>
		/// The interop marshaler creates handles through this parameterless constructor when
		/// CNVCreateBrowser fills its out parameter, and ownsHandle true makes ReleaseHandle run on
		/// disposal or finalization.
		/// </summary>
		BrowserHandle() : base(IntPtr.Zero, true)
		{
			getSubItemsCallback = GetSubItemsDelegate;
		}
		public static BrowserHandle Create()
		{
			BrowserHandle handle;
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateBrowser(out handle));
			return handle;
		}
		void Browse(String machine)
		{
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVBrowse(this, machine));
		}
		private StringHandle NextItem(out bool isLeaf, out BrowserItemType itemType, out Type dataType, out int status)
		{
			DataHandle typeDescription;
			StringHandle result;
			// The status is handed back unchecked for GetNext to judge. The data type stays Object
			// when no description arrives or it can't be converted.
			status = NetworkVariableDll.CNVBrowseNextItem(this, out result, out isLeaf, out itemType, out typeDescription);
			dataType = typeof(Object);
			try
			{
				if (!typeDescription.IsInvalid)
				{
					dataType = typeDescription.ToType();
				}
			}
			catch
			{
				// This is thrown when it's a variable type that is not supported in the .NET API, so ignore.
			}
			typeDescription.Dispose();
			return result;
		}
		bool GetNext(BrowserItem parent, out BrowserItem next)
		{
			next = null;
			String name = String.Empty;
			bool isLeaf;
			BrowserItemType itemType;
			Type dataType;
			int status;
			using (StringHandle stringHandle = NextItem(out isLeaf, out itemType, out dataType, out status))
			{
				// A zero status means the cursor has no further item, which ends the loop in
				// GetSubItems.
				if (status == 0)
				{
					return false;
				}
				name = stringHandle.ToStringFromAnsi();
			}
			string[] registeredMachines = new string[] { };
			// Registered machines are looked up only for top-level and machine items, so other
			// children are never marked registered. The match is exact: with {"labpc"} registered,
			// "labpc" counts but "LabPC" does not.
			if (parent == null || itemType == BrowserItemType.Machine)
			{
				registeredMachines = GetRegisteredMachines();
			}
			bool isRegistered = Array.IndexOf(registeredMachines, name) >= 0;
			next = new BrowserItem(name, parent, itemType, isLeaf, isRegistered, dataType);
			return true;
		}
		public BrowserItem[] GetSubItems(BrowserItem parent)
		{
			lock (syncObject)
			{
				List<BrowserItem> subItems = new List<BrowserItem>();
				if (parent == null)
				{
					Browse(null);
				}
				else
				{
					Browse(parent.Path);
				}
				// A leaf parent is still passed to Browse but yields an empty array, since no
				// items are pulled.
				if (parent == null || !parent.IsLeaf)
				{
					BrowserItem child;
					while (GetNext(parent, out child))
					{
						subItems.Add(child);
					}
				}
				return subItems.ToArray();
			}
		}
		public IAsyncResult BeginGetSubItems(BrowserItem parent, AsyncCallback callback, Object state)
		{
			return getSubItemsCallback.BeginInvoke(parent, callback, state);
		}
		public BrowserItem[] EndGetSubItems(IAsyncResult result)
		{
			return getSubItemsCallback.EndInvoke(result);
		}
		BrowserItem[] GetSubItemsDelegate(BrowserItem parent)
		{
			return GetSubItems(parent);
		}
		public static BrowserItem GetLocalMachine()
		{
			return new BrowserItem("localhost", null, BrowserItemType.Undefined, false, false);
		}
		public BrowserItem[] GetNetworkMachines()
		{
			return GetSubItems(null);
		}
		public static void RegisterMachine(String machine)
		{
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVRegisterMachine(machine));
		}
		public static void UnregisterMachine(String machine)
		{
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVUnregisterMachine(machine));
		}
		public static String[] GetRegisteredMachines()
		{
			uint count = 0;
			IntPtr handle;
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetRegisteredMachines(out handle, out count));
			IntPtr[] stringHandles = new IntPtr[count];
			string[] result = new string[count];
			// With zero registered machines the string conversion call is skipped and empty arrays
			// are returned.
			if (count > 0)
			{
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVHandleToStrings(handle, stringHandles, count));
			}
			for (int i = 0; i < stringHandles.Length; i++)
			{
				using (StringHandle stringHandle = StringHandle.FromHandle(stringHandles[i]))
				{
					result[i] = stringHandle.ToStringFromAnsi();
				}
			}
			return result;
		}
		public override bool IsInvalid
		{
			get
			{
				return this.handle == IntPtr.Zero;
			}
		}
		protected override bool ReleaseHandle()
		{
			int status = NetworkVariableDll.CNVDisposeBrowser(handle);
			// A negative native status reports a failed release to the SafeHandle machinery by
			// returning false.
			return status >= 0;
		}
	}
}
