/*
 * Formats as its base does, then invalidates a control's parent and the parent's children, even
 * when formatting throws, so the new look is repainted.
 */
namespace NationalInstruments.Design.UI
{
	#region Using directives

	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Collections;

	#endregion

	internal abstract class ControlAutoFormat : ComponentAutoFormat
	{
		public override void Format(IComponent component, ICollection associatedComponents, IServiceProvider provider)
		{
			try
			{
				base.Format(component, associatedComponents, provider);
			}
			finally
			{
				Control c = component as Control;
				if(c != null && c.Parent != null)
					c.Parent.Invalidate(true);
			}
		}
	}
}
