using System;
using System.ComponentModel.Design;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// Represents the designer for AutoRefresh controls.
	/// </summary>
	class AutoRefreshDesigner : AbstractControlDesigner
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the AutoRefreshDesigner class.
		/// </summary>
		public AutoRefreshDesigner()
		{
		}

		#endregion

		#region Display Methods

		/// <summary>
		/// Gets the design-time HTML.
		/// </summary>
		/// <returns>The design-time HTML.</returns>
		public override string GetDesignTimeHtml()
		{
			// The control has no visible output at run time, so the design surface always shows a
			// placeholder.
			return GetEmptyDesignTimeHtml();
		}

		/// <summary>
		/// Gets the HTML to display when the control has no content.
		/// </summary>
		/// <returns>The empty design-time HTML.</returns>
		protected override string GetEmptyDesignTimeHtml()
		{
			return CreatePlaceHolderDesignTimeHtml(string.Empty);
		}

		#endregion

		#region Action List

		/// <summary>
		/// Gets the design-time action items for this control.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Only the lists from GetDesignerActionList are returned, with auto-show turned
				// off so the panel does not pop open by itself.
				DesignerActionListCollection retColl = new DesignerActionListCollection();
				retColl.AddRange(GetDesignerActionList());
				foreach (DesignerActionList list in retColl)
				{
					list.AutoShow = false;
				}
				return retColl;
			}
		}

		/// <summary>
		/// Gets the designer action lists.
		/// </summary>
		/// <returns>The designer action lists.</returns>
		protected virtual DesignerActionList[] GetDesignerActionList()
		{
			// Subclasses override this method to supply lists for their own AutoRefresh types.
			NationalInstruments.UI.WebForms.AutoRefresh control = Component as NationalInstruments.UI.WebForms.AutoRefresh;
			AutoRefreshDesignerActionList<NationalInstruments.UI.WebForms.AutoRefresh> list = new AutoRefreshDesignerActionList<NationalInstruments.UI.WebForms.AutoRefresh>(control);
			return new DesignerActionList[] { list };
		}

		#endregion
	}
}
