using System;
using System.ComponentModel.Design;

namespace NationalInstruments.Design.NetworkVariable.WindowsForms
{
	/// <summary>
	/// Summary description for NetworkVariableBrowserDialogDesigner.
	/// </summary>
	internal class NetworkVariableBrowserDialogDesigner : ComponentDesigner 
	{
        /// <summary>
        /// Called when this component is dropped onto the design surface.
        /// </summary>
        [Obsolete]
		public override void OnSetComponentDefaults()
		{
		}
	}
}
