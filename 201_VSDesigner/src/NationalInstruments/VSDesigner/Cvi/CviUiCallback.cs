using System;

namespace NationalInstruments.VSDesigner.Cvi
{
	/// <summary>
	/// Represents a callback referenced by a panel, control or menu bar of a UIR file.
	/// </summary>
	public class CviUiCallback
	{
		#region Constructors

		/// <summary>
		/// Constructs a UIR callback entry. The callback name is used to connect functions
		/// in C code or event methods in .NET library referring to those functions.
		/// </summary>
		/// <param name="callbackName">Name of the callback for the control</param>
		/// <param name="callbackType">Type of callback entry, valid values for this are:
		/// CallbackTypes.Panel, CallbackTypes.Control, CallbackTypes.MenuBar.
		/// </param>
		public CviUiCallback(string callbackName, CallbackTypes callbackType)
		{
			this.callbackName	= callbackName;
			this.callbackType	= callbackType; 
		}
		#endregion

		#region Member variables

		private string			callbackName;
		private CallbackTypes	callbackType;
		
		/// <summary>
		/// Valid callback types.
		/// </summary>
		public enum CallbackTypes
		{
			/// <summary>
			/// Resource callback type is a panel.
			/// </summary>
			Panel = 0,

			/// <summary>
			/// Resource callback type is is a dialog item.
			/// </summary>
			Control,

			/// <summary>
			/// Resource callback type is a menu item.
			/// </summary>
			MenuBar
		};
		#endregion

		#region Accessor functions
		
		/// <summary>
		/// The callback name.
		/// </summary>
		public string Name
		{
			get{ return callbackName; }
		}

		/// <summary>
		/// Type of control signified by the callback.
		/// </summary>
		public CallbackTypes CallbackType
		{
			get{ return callbackType; }
		}

		/// <summary>
		/// The C declaration of the callback, which depends on whether the callback
		/// belongs to a panel, a control or a menu item.
		/// </summary>
		public string Declaration
		{
			get
			{
				string declaration = string.Empty;

				switch (callbackType)
				{
					case (CallbackTypes.Panel):
						declaration = string.Format("int CVICALLBACK {0} (int panel, int event, void *callbackData, int eventData1, int eventData2);", callbackName);
					break;
					
					case (CallbackTypes.Control):
						declaration = string.Format("int CVICALLBACK {0} (int panel, int control, int event, void *callbackData, int eventData1, int eventData2);", callbackName);
					break;

					case (CallbackTypes.MenuBar):
						declaration = string.Format("void CVICALLBACK {0} (int menuBar, int menuItem, void *callbackData, int panel);", callbackName);
					break;
				}

				return declaration;
			}
		}
		#endregion
	}
}
