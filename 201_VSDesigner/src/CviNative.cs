using System;
using System.Text;
using System.Runtime.InteropServices;

using NationalInstruments.VSDesigner;
using NationalInstruments.VSDesigner.Utilities;
using NationalInstruments.VSDesigner.ErrorHandling;

/// <summary>
/// This class provides methods for reading callback information from UIR files
/// through the CVI run-time engine. All methods are static.
/// </summary>
internal sealed class CviNative
{
	private CviNative()
	{
	}

	#region Pinvoke Methods
	
	private sealed class NativeMethods
	{
		[DllImport("cvirte.dll", CallingConvention=CallingConvention.Cdecl)]
		public static extern int SetSystemAttribute (int attribute, int attributeValue);
		
		[DllImport("cvirte.dll")]
		public static extern int LoadMenuBar (int resourceNum, string UIRFileName, int menuBarResourceID);

		[DllImport("cvirte.dll")]
		public static extern int LoadPanel (int resourceNum, string UIRFileName, int panelResourceID);
		
		[DllImport("cvirte.dll")]
		public static extern int DiscardMenuBar (int resourceNum);

		[DllImport("cvirte.dll")]
		public static extern int DiscardPanel (int resourceNum);

		[DllImport("cvirte.dll")]
		public static extern int GetCtrlAttribute (int resourceNum, int controlID, int attribute, ref int attributeValue);
		
		[DllImport("cvirte.dll")]
		public static extern int GetCtrlAttribute (int resourceNum, int controlID, int attribute, StringBuilder attributeValue);
		
		[DllImport("cvirte.dll")]
		public static extern int GetMenuBarAttribute (int resourceNum, int itemID, int attribute, ref int attributeValue);
		
		[DllImport("cvirte.dll")]
		public static extern int GetMenuBarAttribute (int resourceNum, int itemID, int attribute, StringBuilder attributeValue);
		
		[DllImport("cvirte.dll")]
		public static extern int GetPanelAttribute (int resourceNum, int attribute, ref int attributeValue);
		
		[DllImport("cvirte.dll")]
		public static extern int GetPanelAttribute (int resourceNum, int attribute, StringBuilder attributeValue);
	}
	#endregion

	#region Internal Constants

	//attributeValue = 0,1
	internal const int VAL_CODE_NO_GENERATION_MODE = 1410;

	//attributeValue = 0,1
	internal const int VAL_ALLOW_NULL_DATA_REFERENCES_AND_CB_POINTERS  = 1405;

	//GetPanelAttribute
	internal const int ATTR_PANEL_FUNCTION_NAME           = 511;

	//GetMenuBarAttribute, GetCtrlAttribute
	internal const int ATTR_CALLBACK_FUNCTION_NAME        = 511;

	// GetMenuBarAttribute, GetCtrlAttribute, GetPanelAttribute
	// This attribute must be accessed before the name one.
	internal const int ATTR_CALLBACK_NAME_LENGTH		  = 512;
	
	#endregion

	#region Internal Methods
	/// <summary>
	/// Sets the state of the Code Engine.
	/// </summary>
	/// <param name="noGeneration"></param>
	internal static void SetPrimarySystemFlag ( bool noGeneration )
	{
		try
		{
			NativeMethods.SetSystemAttribute( CviNative.VAL_CODE_NO_GENERATION_MODE, noGeneration ? 1: 0);
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}
	
	/// <summary>
	/// Sets the notion of fallback in the CVI runtime environment.
	/// </summary>
	/// <param name="item"></param>
	internal static void SetSecondarySystemFlag (bool item)
	{
		try
		{
			NativeMethods.SetSystemAttribute (CviNative.VAL_ALLOW_NULL_DATA_REFERENCES_AND_CB_POINTERS, item ? 1 : 0);
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}
	
	/// <summary>
	/// Loads an instance of a UIR panel into the CVI runtime. The control ID passed in this
	/// function is the control ID is the UIR file.
	/// </summary>
	internal static int LoadPanel (int controlID, string filePath, int resID)
	{
		if (filePath == null || filePath == String.Empty || !System.IO.File.Exists(filePath))
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text02);

		try
		{
			return NativeMethods.LoadPanel (controlID, filePath, resID);
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}			
	}

	/// <summary>
	/// Gets a UIR panel callback name.
	/// </summary>
	/// <param name="uirPanel">The panel number indexed in the live UIR instance in the CVI runtime.</param>
	/// <param name="callbackName">The callback name of the panel</param>
	internal static bool GetMenuBarName (int uirPanel, out string callbackName)
	{
		callbackName = String.Empty;

		try
		{			
			bool found = false;
			int attributeValue = 0;

			if (NativeMethods.GetPanelAttribute (uirPanel, CviNative.ATTR_CALLBACK_NAME_LENGTH, ref attributeValue) >= 0 && attributeValue > 0) 
			{
				StringBuilder attributeValueString = new StringBuilder (attributeValue + 1);

				if (NativeMethods.GetPanelAttribute (uirPanel, CviNative.ATTR_PANEL_FUNCTION_NAME, attributeValueString) >= 0)
				{
					StringUtil.TrimNullCharacters(attributeValueString);
					callbackName = attributeValueString.ToString();

					found = true;
				}
			}

			return found;
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}

	/// <summary>
	/// Gets the length of the callback name for a particular control
	/// </summary>
	/// <param name="uirPanel">The panel number indexed in the live UIR instance in the CVI runtime.</param>
	/// <param name="controlID">The control ID from the UIR file</param>
	/// <param name="length">Out: the length of the callback name, or 0 if it could not be read</param>
	internal static bool GetControlIntAttribute (int uirPanel, int controlID, out int length)
	{
		length = 0;

		int err = NativeMethods.GetCtrlAttribute (uirPanel, controlID, CviNative.ATTR_CALLBACK_NAME_LENGTH, ref length);
		
		if (err != 0)
		{
			length = 0;

			//if the control does not exist, that is a valid case,
			//it just ends the loop
			if (err != -13)
			{
				throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text05);
			}				
			
			return false;
		}

		return true;
	}

	/// <summary>
	/// Gets a callback name for a control.
	/// </summary>
	/// <param name="uirPanel">The panel number indexed in the live UIR instance in the CVI runtime.</param>
	/// <param name="controlID">The control ID from the UIR file</param>
	/// <param name="callbackName">The callback name of the control</param>
	/// <param name="length">The length of the callback name of the control</param>
	internal static bool GetControlStringAttribute (int uirPanel, int controlID, out string callbackName, int length)
	{
		callbackName = string.Empty;

		if (length <= 0)
		{
			return false;
		}

		try
		{
			StringBuilder attributeValueString = new StringBuilder (length+1);
			
			//if the string does not exist it does not really matter
			//there's nothing hindering the user's ability to write code
			//The data could have gone bad, thus just continue the loop
			if (NativeMethods.GetCtrlAttribute(uirPanel, controlID, CviNative.ATTR_CALLBACK_FUNCTION_NAME, attributeValueString) < 0 )
			{
				return false;
			}
			
			StringUtil.TrimNullCharacters(attributeValueString);
			callbackName = attributeValueString.ToString();

			return true;
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}
	
	/// <summary>
	/// Loads an instance of a UIR menu into the CVI runtime. The control ID passed in this
	/// function is the control ID is the UIR file.
	/// </summary>
	/// <param name="controlID"></param>
	/// <param name="filePath">The name of the UIR file from which resources are being loaded</param>
	/// <param name="resID">Menu bar number from the uir file</param>
	internal static int LoadMenuBar (int controlID, string filePath, int resID)
	{
		if (filePath == null || filePath == String.Empty || !System.IO.File.Exists(filePath))
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text02);

		try
		{
			return NativeMethods.LoadMenuBar (controlID, filePath, resID);
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}

	/// <summary>
	/// Gets the length of the callback name for a particular menu item
	/// </summary>
	/// <param name="uirPanel">The menu bar number indexed in the live UIR instance in the CVI runtime.</param>
	/// <param name="controlID">The menu item ID from the UIR file</param>
	/// <param name="length">Out: the length of the callback name, or 0 if it could not be read</param>
	internal static bool GetMenuBarIntAttribute (int uirPanel, int controlID, out int length)
	{
		length = 0;

		int err = NativeMethods.GetMenuBarAttribute (uirPanel, controlID, CviNative.ATTR_CALLBACK_NAME_LENGTH, ref length);
		
		if (err != 0)
		{
			length = 0;
			
			// It's possible the attribute just didn't exist.
			if (controlID != 0 && err != -13)
			{
				throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text05);
			}

			return false;
		}

		return true;
	}

	/// <summary>
	/// Gets a callback name for a menu item.
	/// </summary>
	/// <param name="uirPanel">The menu bar number indexed in the live UIR instance in the CVI runtime.</param>
	/// <param name="controlID">The menu item ID from the UIR file</param>
	/// <param name="callbackName">The callback name of the menu item</param>
	/// <param name="length">The length of the callback name of the menu item</param>
	internal static bool GetMenuBarStringAttribute (int uirPanel, int controlID, out string callbackName, int length)
	{
		callbackName = string.Empty;

		if (length <= 0)
		{
			return false;
		}

		try
		{
			StringBuilder attributeValueString = new StringBuilder (length+1);
			
			//if the string does not exist it does not really matter
			//there's nothing hindering the user's ability to write code
			//The data could have gone bad, thus just continue the loop
			if (NativeMethods.GetMenuBarAttribute(uirPanel, controlID, CviNative.ATTR_CALLBACK_FUNCTION_NAME, attributeValueString) < 0 )
			{
				return false;
			}
			
			StringUtil.TrimNullCharacters(attributeValueString);
			callbackName = attributeValueString.ToString();

			return true;
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}

	/// <summary>
	/// Discards the Menu from the CVI runtime if it exists.
	/// </summary>
	/// <param name="uirMenu">Menu bar number from the CVI runtime</param>
	internal static void DiscardMenuBar (int uirMenu)
	{
		try
		{
			if (NativeMethods.DiscardMenuBar (uirMenu) < 0)
			{
				throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text04);
			}
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}

	/// <summary>
	/// Discards the panel from the CVI runtime if it exists.
	/// </summary>
	/// <param name="uirPanel">Panel number from the CVI runtime</param>
	internal static void DiscardPanel(int uirPanel)
	{
		try
		{
			if (NativeMethods.DiscardPanel ( uirPanel ) < 0)
			{
				throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text03);
			}
		}
		catch (DllNotFoundException x)
		{
			throw new MStudioException(Resources2.RootKeys.TenthGroupKeys.Text01, x);
		}
	}

	#endregion
}
