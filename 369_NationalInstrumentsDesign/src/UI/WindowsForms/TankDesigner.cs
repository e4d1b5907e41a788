/*
 * Designer for the Tank control that hides PointerColor from the design-time property list before
 * the base filtering runs. It also offers a single TankDesignerActionList bound to the tank and
 * this designer. GetDesignerActionList returns null until InitializeDesignerActionList has run.
 */
#region Using Directives

using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

#endregion Using Directives

namespace NationalInstruments.Design.UI.WindowsForms
{
	/// <summary>
	/// Represents a designer for a Tank control.
	/// </summary>
	internal class TankDesigner : LinearNumericPointerDesigner
	{
		private DesignerActionList[] _actionList;

		/// <inheritdoc/>
		protected override void PostFilterProperties(IDictionary properties)
		{
			properties.Remove("PointerColor");
			
			base.PostFilterProperties(properties);
		}

		/// <inheritdoc/>
		protected override void InitializeDesignerActionList()
		{
			// The as cast gives null when Control is not a Tank, and that null is passed into the
			// action list.
			NationalInstruments.UI.WindowsForms.Tank tank = Control as NationalInstruments.UI.WindowsForms.Tank;
			TankDesignerActionList<NationalInstruments.UI.WindowsForms.Tank, TankDesigner> designerActionList = 
				new TankDesignerActionList<NationalInstruments.UI.WindowsForms.Tank, TankDesigner> (tank, this);
			_actionList = new DesignerActionList[] { designerActionList };
		}

		/// <inheritdoc/>
		protected override DesignerActionList[] GetDesignerActionList()
		{
			return _actionList;
		}
	}
}
