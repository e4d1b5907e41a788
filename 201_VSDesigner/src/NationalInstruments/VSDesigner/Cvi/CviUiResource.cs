using System;
using System.IO;
using System.Text;

using NationalInstruments.VSDesigner;
using NationalInstruments.VSDesigner.Utilities;
using NationalInstruments.VSDesigner.ErrorHandling;

namespace NationalInstruments.VSDesigner.Cvi
{
	/// <summary>
	/// Provides methods for extracting the callbacks of UIR files and for writing
	/// the callback table of a project. All methods are static.
	/// </summary>
	public class CviUiResource
	{
		/// <summary>
		/// UIR callback file
		/// </summary>
		public const string	UirCallbackFile = "UIRCallbackTable.c";

		/// <summary>
		/// Gets all the callbacks from a UIR file.
		/// </summary>
		public static CviUiCallbackList GetCallbacks (string filename)
		{
			if (filename == null || filename == String.Empty || !File.Exists(filename))
			{
				throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text02);
			}

			CviUiCallbackList cbArr = new CviUiCallbackList();

			try
			{
				CviNative.SetPrimarySystemFlag (true);
				CviNative.SetSecondarySystemFlag (false);

				//scan the Ui file and get the callback names
				//and handle all the related data structures
				GetCallbacksPanels (filename, cbArr);
				GetCallbacksMenus (filename, cbArr);
			}
			catch (MStudioException)
			{
				throw;
			}
			catch (Exception x)
			{
				throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text10, x);
			}

			return cbArr;
		}

		/// <summary>
		/// Goes from panel -> dialog item(s)
		/// </summary>
		private static void GetCallbacksPanels (string filename, CviUiCallbackList cbArr)
		{				
			int panel;
			int controlIndex = 1;

			while ( (panel = CviNative.LoadPanel (0, filename, controlIndex)) > 0 )
			{
				string panelCallbackName;

				//window proc for the the panel
				if (CviNative.GetMenuBarName (panel, out panelCallbackName) && 
					!ContainsLike (cbArr, panelCallbackName))
				{
					cbArr.Add(new CviUiCallback(panelCallbackName, CviUiCallback.CallbackTypes.Panel));
				}

				int subLengthInner;
				
				for (int subIndex = 2; CviNative.GetControlIntAttribute (panel, subIndex, out subLengthInner); subIndex++)
				{
					//if length is zero, must have been a bad resource, just skip
					if (subLengthInner == 0)
					{
						continue;
					}

					string subPCallbackNameCtrl;

					if ( CviNative.GetControlStringAttribute (panel, subIndex, out subPCallbackNameCtrl, subLengthInner) &&
						!ContainsLike (cbArr, subPCallbackNameCtrl))
					{
						cbArr.Add(new CviUiCallback (subPCallbackNameCtrl, CviUiCallback.CallbackTypes.Control));
					}
				}

				CviNative.DiscardPanel (panel);
				
				controlIndex++;
			}
		}

		/// <summary>
		/// Goes from menubar -> menu item(s)
		/// </summary>
		private static void GetCallbacksMenus (string filename, CviUiCallbackList cbArr)
		{
			int controlIndex = 1;
			int menu;

			while ((menu = CviNative.LoadMenuBar (0, filename, controlIndex)) > 0)
			{
				int subMenuLength;
				string subMenuCbNameMenubar;

				//menu bar function
				if (CviNative.GetMenuBarIntAttribute (menu, 0, out subMenuLength) && 
					subMenuLength != 0 &&
					CviNative.GetMenuBarStringAttribute (menu, 0, out subMenuCbNameMenubar, subMenuLength) && 
					!ContainsLike (cbArr, subMenuCbNameMenubar))
				{
					cbArr.Add(new CviUiCallback (subMenuCbNameMenubar, CviUiCallback.CallbackTypes.MenuBar));
				}

				//get the menu items associated with this menu bar
				for (int menuIndex = 2; CviNative.GetMenuBarIntAttribute (menu, menuIndex, out subMenuLength); menuIndex++)
				{
					//if length is zero, must have been a bad resource, just skip
					if (subMenuLength == 0)
					{
						continue;
					}

					string subMenuCbNameMenu;
													
					if ( CviNative.GetMenuBarStringAttribute (menu, menuIndex, out subMenuCbNameMenu, subMenuLength) &&
							!ContainsLike (cbArr, subMenuCbNameMenu))
						{
							cbArr.Add(new CviUiCallback (subMenuCbNameMenu, CviUiCallback.CallbackTypes.MenuBar));
						}
				}

				CviNative.DiscardMenuBar (menu);

				controlIndex++;
			}
		}

		/// <summary>
		/// Determines if this cvi UIR callback list contains the key name.
		/// </summary>
		/// <param name="item">CVI UIR Callback Entry</param>
		/// <param name="key">Name of callback to be checked for containment in list</param>
		/// <returns>True if key element is contained in list, false otherwise.</returns>
		private static bool ContainsLike(CviUiCallbackList item, string key)
		{
			bool contains = false;

			foreach (CviUiCallback control in item)
			{
				if (control.Name == key)
				{
					contains = true;
					break;
				}
			}

			return contains;
		}

		/// <summary>
		/// Writes a .c file containing all known callbacks from the UIR files
		/// passed, in the order in which they are found.
		/// </summary>
		/// <param name="directoryName">The directory in which the callback file will be written.</param>
		/// <param name="uirFiles">Collection containing pathnames of all .UIR files in the project
		/// for which callbacks should be consolidated.</param>
		public static void WriteCallbackTable(System.Collections.Specialized.StringCollection uirFiles, string directoryName)
		{
			if (!Directory.Exists(directoryName))
			{
				throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text14);
			}
			string filename = StringUtil.EnsureTrailingBackslash(directoryName) + CviUiResource.UirCallbackFile;

			CviUiCallbackList callbacks = new CviUiCallbackList();
			foreach (string uirFile in uirFiles)
			{
				CviUiCallbackList list = GetCallbacks(uirFile);
				foreach (CviUiCallback callback in list)
				{
					callbacks.Add(callback);
				}
			}


            int count = callbacks.Count;
			try
			{
				using (System.IO.StreamWriter writer = new StreamWriter(filename, false))
            {
                // Write the consolidated header comments.
                    writer.WriteLine("/**************************************************************/");
                    writer.WriteLine("/*                                                            */");
                    writer.WriteLine("/*  DO NOT MODIFY THIS FILE! It is automatically generated    */");
                    writer.WriteLine("/*  and will be overwritten without warning. If you modify    */");
                    writer.WriteLine("/*  anything in this file, your changes will be lost.         */");
                    writer.WriteLine("/*                                                            */");
                    writer.WriteLine("/*  To regenerate this file, refresh the project by using      */");
                    writer.WriteLine("/*  menu Project -> Refresh <project name>                    */");
                    writer.WriteLine("/**************************************************************/");
                    writer.WriteLine();
                    
                // Write includes
                    writer.WriteLine("#include <userint.h>");
                    
				writer.WriteLine();
				writer.WriteLine(StringDecoder.Decode(".#*?>?<z).(/9."));
				writer.WriteLine(StringDecoder.Decode("!"));
				writer.WriteLine(StringDecoder.Decode(""));
				writer.WriteLine(StringDecoder.Decode(""));
				writer.WriteLine(StringDecoder.Decode(""));
				writer.WriteLine(StringDecoder.Decode(""));
				writer.WriteLine(StringDecoder.Decode("'z\u001F\"?\t#7856a"));
				writer.WriteLine();

				foreach (CviUiCallback cb in callbacks)
				{
					writer.WriteLine(cb.Declaration);
				}

				writer.WriteLine();
                writer.WriteLine("#define NUM_IMPORTED_CALLBACKS {0}", count);
				writer.WriteLine();
	
				if (count == 0)
				{
					writer.WriteLine("static void AllCallbackFunctionsThatCanHelpYouCutCodeAndSavedYouFromTheLabourOfConnectingAllTheseEvents (void);");
				}
				else
				{
				writer.WriteLine ("extern int UirCallbackTable[{0}]=", count);
				writer.WriteLine (StringDecoder.Decode("!"));

				StringBuilder str = new StringBuilder();
				foreach (CviUiCallback cb in callbacks)
				{
					str.AppendFormat("    {0}\"{1}\", {2}{3},\r\n", '{', cb.Name, cb.Name, '}');
				}

				if (str.Length > 3 && str[str.Length-3] == ',')
				{
					str.Remove (str.Length - 3, 3);
				}
																		
				writer.WriteLine (str.ToString());
				writer.WriteLine (StringDecoder.Decode("'a"));
			}
			writer.Close();
			}
			}
			catch (Exception ex)
			{
				throw new MStudioException(Resources2.RootKeys.NinthGroupKeys.Text14, ex);
			}
		}
	}
}
