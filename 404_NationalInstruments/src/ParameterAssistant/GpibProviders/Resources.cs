using System;
using System.Drawing;
using NationalInstruments.VSDesigner;
using NationalInstruments.VSDesigner.DLLs;
using NationalInstruments.VSDesigner.ErrorHandling;

namespace NationalInstruments.ParameterAssistant.GpibProviders
{
	/// <summary>
	/// Central class for locating and accessing managed resources.
	/// Strings are accessed through nested classes named in the same fashion
	/// as the class that consumes them.
	/// Thus, if a String is needed by the class MStudio.Controls.DataGrid, then
	/// the String can be accessed by:
	/// MStudio.Resources.Strings.Controls.DataGrid.[StringName].
	/// </summary>
	internal sealed class Resources
	{
		private Resources()
		{
		}

		/// <summary>
		/// The ResourceManager for this assembly
		/// </summary>
		static private System.Resources.ResourceManager	_rm = null;

		/// <summary>
		/// Returns true if a ResourceManager instance has been created (either explicitly or
		/// implicitly by lazy loading).
		/// </summary>
		internal static bool IsLoaded
		{
			get
			{ 
				return (_rm != null);
			}
		}

		/// <summary> 
		/// Indicates that the ResourceManager for this assembly should be initialized now
		/// instead of waiting for it to be lazy loaded.
		/// </summary>
		internal static void LoadResourceManager()
		{
			// Not locked, so two threads can each create a manager; either one works because both
			// load the same resources.
			if (! IsLoaded)
			{
				// The resource base name is the full type name of Resources, looked up in this
				// assembly.
				_rm = new System.Resources.ResourceManager(typeof(Resources).ToString(), new Resources().GetType().Assembly);
			}
		}

		internal sealed class Strings
		{
			private Strings()
			{
			}

			internal static string Category
			{
				get
				{
					return GetString("Category");
				}
			}

			internal class GpibProvider
			{
				private GpibProvider()
				{
				}

				internal static string Description
				{
					get
					{
						return GetString("GpibProvider_Description");
					}
				}

				internal static string Name
				{
					get
					{
						return GetString("GpibProvider_Name");
					}
				}

				internal static string NoBoardsName
				{
					get
					{
						return GetString("GpibProvider_NoBoardsName");
					}
				}
				
				internal static string BoardDescription
				{
					get
					{
						return GetString("GpibProvider_BoardDescription");
					}
				}

				internal static string NoDevices
				{
					get
					{
						return GetString("GpibProvider_NoDevices");
					}
				}
			}

			internal sealed class Errors
			{
				private Errors()
				{
				}
				
				internal static string FindBoardsError
				{
					get
					{
						return GetString("Errors_FindBoardsError");
					}
				}

				internal static string DllNotFound
				{
					get
					{
						return GetString("Errors_DllNotFoundError");
					}
				}
				
				internal static string EntryNotFound
				{
					get
					{
						return GetString("Errors_EntryNotFoundError");
					}
				}
			}

		}

		/// <summary>
		/// Returns a string resource by name. Throws if it is not found.
		/// </summary>
		private static string GetString(string resource)
		{
			LoadResourceManager();

			// Missing names raise an exception rather than returning null, so callers never get a
			// null string.
			string t = _rm.GetString(resource);

			if (t == null)
			{
				throw(new MStudioException("String resource not found!", resource));
			}

			return t;
		}
		
		private static stdole.IPictureDisp GetBitmap(string resource)
		{
			LoadResourceManager();

			object t = _rm.GetObject(resource);

			if (t == null)
			{
				throw(new MStudioException("Bitmap resource not found!", resource));
			}

			// If the object is not a Bitmap, b is null and the next call throws.
			Bitmap b = t as Bitmap;
			
			IntPtr hBitmap = b.GetHbitmap();
			b.Dispose();

			if (hBitmap == IntPtr.Zero)
			{
				throw new System.ComponentModel.Win32Exception();
			}

   			// create a com IPictureDisp 
			Win32Dll.PICTDESC	pictdesc 	= new Win32Dll.PICTDESC();

			// 20 is the byte size of PICTDESC for a bitmap on a 32-bit process.
			pictdesc.cbSizeofStruct     	= 20;
			pictdesc.picType     			= (uint)Win32Dll.PictureType.PICTYPE_BITMAP;
			pictdesc.hImage      			= hBitmap;

			stdole.IPictureDisp pict		= null;

			// Passing true hands ownership of hBitmap to the picture object, which frees it on
			// release.
			int result = Win32Dll.OleCreatePictureIndirect(ref pictdesc, ref Win32Dll.IID_IPictureDisp, true, ref pict);

			// A negative HRESULT is a failure and is turned into an exception.
			if (result < 0)
			{
				throw new System.ComponentModel.Win32Exception(result);
			}

			return pict;
		}
	}
}
