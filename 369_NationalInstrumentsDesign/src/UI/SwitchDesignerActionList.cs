/*
 * Builds the smart-tag items for switch controls: interaction mode, on and off colors, switch
 * style and value. The SwitchStyle property backs the style item by forwarding reads and writes to
 * the control member of that name.
 */
using System;
using System.ComponentModel;

using NationalInstruments.UI;

using WinForms = System.Windows.Forms;

namespace NationalInstruments.Design.UI
{
	internal class SwitchDesignerActionList<TControl, TService> : BooleanDesignerActionList<TControl, TService>
		where TControl : class, ISwitch
		where TService : IDesignerActionServiceProvider
	{
		/// <summary>
		/// Switch Style Designer Action property name.
		/// </summary>
		protected const string MemberNameSwitchStyle = "SwitchStyle";

		/// <summary>
		/// The Switch Style Designer Action Display Name
		/// </summary>
		protected const string DisplayNameSwitchStyle = "Switch Style";

		#region SwitchDesignerActionList

		public SwitchDesignerActionList(TControl target, TService designerService)
			: base(target, designerService)
		{ }

		protected override void AddActionItems()
		{
			// Windows Forms is checked first. A target of neither kind gets no interaction-mode
			// item, and the items after this use the overload with no category argument.
			if (Target is WinForms.Control)
			{
				AddPropertyItem(MemberNameWindowsInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
			}
			else if (NationalInstruments.Restricted.ControlBroker.IsWebForms(Target))
			{
				AddPropertyItem(MemberNameWebInteractionMode, DisplayNameInteractionMode, MemberNameInteractionMode, CategoryDefault);
			}
			AddPropertyItem(MemberNameOnColor, DisplayNameOnColor);
			AddPropertyItem(MemberNameOffColor, DisplayNameOffColor);
			
			AddPropertyItem(MemberNameSwitchStyle, DisplayNameSwitchStyle);
			// "Value" is passed directly as both the member name and the display name.
			AddPropertyItem("Value", "Value");
		}

		#endregion

		/// <summary>
		/// RefreshProperties.Repaint makes the property grid redraw after the style changes.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public SwitchStyle SwitchStyle
		{
			get { return GetPropertyValue<SwitchStyle>(MemberNameSwitchStyle); }
			set	{ SetPropertyValue(MemberNameSwitchStyle, value); }
		}
	}
}
