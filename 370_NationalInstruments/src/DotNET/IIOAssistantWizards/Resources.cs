/*
 * Gives static access to strings and bitmaps stored in the assembly's embedded resources, through
 * nested classes whose properties each look up one fixed key. Every lookup goes through GetString
 * or GetBitmap, which first call LoadResourceManager, so one shared ResourceManager is created on
 * first use and reused afterwards. A missing key raises an MStudioException that carries the key,
 * instead of returning null. GetBitmap turns the stored bitmap into a GDI handle and wraps it in
 * an OLE IPictureDisp through OleCreatePictureIndirect.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace NationalInstruments.DotNET.IIOAssistantWizards
{
	/// <summary>
	/// This handles all resources.
	/// </summary>
	internal sealed class Resources
	{
		private Resources()
		{
		}
		
		/// <summary>
		/// Shared by every lookup; stays null until LoadResourceManager runs, and IsLoaded reports
		/// exactly that state.
		/// </summary>
		private	static ResourceManager	_rm			= null;
		private const string			GetStringError	= "String resource not found!";
		private const string			GetBitmapError	= "Bitmap resource not found!";
		private const int				StructSize		= 20; // sizeof(PICTDESC), used to create an IPictureDisp

		/// <summary>
		/// Provides access to the loaded bitmaps for all IVI Dotnet wizards.
		/// </summary>
		internal sealed class Bitmaps
		{
			private Bitmaps()
			{
			}
		}
		
		/// <summary>
		/// Provides access to the loaded strings for all IVI Dotnet wizards.
		/// </summary>
		internal sealed class Strings
		{
			private Strings()
			{
			}
			
			/// <summary>
			/// Each property does a fresh lookup on every read, so the text follows the current UI
			/// culture at the moment it is read.
			/// </summary>
			public static string UnknownError { get { return GetString( "UnknownError" ); } }
			public static string MeasurementStudio { get { return GetString( "MeasurementStudio" ); } }

			internal sealed class ToolboxItem
			{
				private ToolboxItem()
				{
				}

				public static string Brasarex2TaskToolboxName { get { return GetString( "Brasarex2TaskToolboxItemName" ); } }
				public static string VisaNSTaskToolboxName { get { return GetString( "VisaNSTaskToolboxItemName" ); } }
				public static string DAQTaskToolboxName { get { return GetString( "DAQTaskToolboxItemName" ); } }

				public static string ErrorCreateTaskInstance							{ get { return GetString( "ErrorCreateTaskInstance" ); } }
				public static string TaskToolboxDialogComboBox_NoItems					{ get { return GetString( "TaskToolboxDialogComboBox_NoItems" ); } }
				public static string ProjectTypeNotSupported							{ get { return GetString( "ProjectTypeNotSupported" ); } }
				public static string TypeDoesntExist									{ get { return GetString( "TypeDoesnExist" ); } }
				public static string UnableToDynamicallyCreateType						{ get { return GetString( "UnableToDynamicallyCreateType" ); } }
				public static string ProjectItemNameAlreadyExists						{ get { return GetString( "ProjectItemNameAlreadyExists" ); } }
			}

			internal sealed class AddItemWizardErrorMessage
			{
				private AddItemWizardErrorMessage()
				{
				}

				public static string AssemblyNotFound { get { return GetString( "AddItemWizardErrorMessage_AssemblyNotFound" ); } }
			}			
		}
		
		/// <summary>
		/// Returns true if the constant resource files are loaded.
		/// </summary>
		public static bool IsLoaded
		{
			get { return _rm != null; }
		}

		/// <summary>
		/// Loads the constant resource files.
		/// </summary>
		public static void LoadResourceManager()
		{
			// The base name is the full type name
			// NationalInstruments.DotNET.IIOAssistantWizards.Resources, so the embedded .resources
			// file in this assembly must carry that name.
			if (!IsLoaded)
				_rm = new ResourceManager( typeof( Resources ).ToString(), new Resources().GetType().Assembly );
		}		
		
		private static string GetString( string resource )
		{
			LoadResourceManager();  //this will take care of itself
			string s = _rm.GetString( resource );
			if( s == null )
				throw new NationalInstruments.VSDesigner.ErrorHandling.MStudioException( GetStringError, resource );
			return s;
		}
		private static stdole.IPictureDisp GetBitmap( string resource )
		{
			LoadResourceManager(); //this will take care of itself

			object b = _rm.GetObject( resource );
			if( b == null )
				throw new NationalInstruments.VSDesigner.ErrorHandling.MStudioException( GetBitmapError, resource );

			// The Bitmap is disposed once the HBITMAP has been copied out, because the handle is a
			// separate GDI object that stays valid on its own.
			Bitmap bmp = b as Bitmap;
			IntPtr handle = bmp.GetHbitmap();
			bmp.Dispose();
			
			if( handle == IntPtr.Zero )
				throw new Win32Exception();

			NationalInstruments.VSDesigner.DLLs.Win32Dll.PICTDESC pd;
			pd = new NationalInstruments.VSDesigner.DLLs.Win32Dll.PICTDESC();
			pd.cbSizeofStruct = ( uint ) StructSize;
			pd.picType = 1; //PICTYPE_BITMAP
			pd.hImage = handle;

			stdole.IPictureDisp pict = null;
			// Passing true gives the picture object ownership of the handle, so it frees the
			// HBITMAP when released, and the handle is not deleted here.
			int status = NationalInstruments.VSDesigner.DLLs.Win32Dll.OleCreatePictureIndirect( ref pd, ref NationalInstruments.VSDesigner.DLLs.Win32Dll.IID_IPictureDisp, true, ref pict ); // Use IDispatch
			// A negative HRESULT means failure, and its code is carried in the thrown
			// Win32Exception.
			if( status < 0 )
				throw new Win32Exception( status );

			return pict;
		}
	}
}
