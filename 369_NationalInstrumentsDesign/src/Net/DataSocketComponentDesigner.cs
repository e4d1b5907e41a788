/*
 * Adds a "Server Manager ..." verb to the designer; invoking it constructs an
 * AxDataSocketServerManager, and a COMException from that construction is rethrown as the
 * exception that ExceptionBuilder builds.
 */
using System;

using System.Runtime.InteropServices;
using System.ComponentModel.Design;

using NationalInstruments.Net;
using NationalInstruments.Design.Net;

namespace NationalInstruments.Design.Net
{	
	/// <summary>
	/// Designer for NationalInstruments.Net.DataSocketComponent.
	/// </summary>
	internal class DataSocketComponentDesigner : ComponentBaseDesigner
	{
		/// <summary>
		/// Initializes a new instance of DataSocketComponentDesigner class.
		/// </summary>
		public DataSocketComponentDesigner() : base()
		{
			// Inserting at index 0 puts this verb ahead of any verbs that the base constructor
			// already added.
			this.Verbs.Insert(0, new DesignerVerb("Server Manager ...", new EventHandler(OnServerManager)));
		}
       
		private void OnServerManager(object sender, EventArgs e)
		{
			try
			{
				// The new instance is not stored, so constructing it is the whole action.
				new Win32.AxDataSocketServerManager();
			}
			catch (COMException ex)
			{
				throw ExceptionBuilder.DataSocketServerManagerNotInstalled(ex);
			}
		}
	}
}
