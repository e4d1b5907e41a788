using System.ComponentModel.Design;
using NationalInstruments.Design.UI.WebForms;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI.WebForms
{
	/// <summary>
	/// NationalInstruments.UI.WebForms.Meter specific designer.
	/// </summary>
	internal class MeterDesigner : RadialNumericPointerDesigner
	{
		#region MeterDesigner Members

		/// <summary>
		/// Gets if the control supports autoformatting.
		/// </summary>
		public override bool SupportsAutoFormat
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		///  Returns an editor for AutoFormatting the control.
		/// </summary>
		/// <returns>
		/// Returns an editor for autoformatting the control.
		/// </returns>
		public override AutoFormatEditor CreateAutoFormatEditor()
		{
			// The editor is built for the MeterAutoFormat type and is given this designer's Site.
			return new MeterAutoFormatEditor(typeof(MeterAutoFormat), this.Site);
		}

		#endregion MeterDesigner Members

        #region DesignerActionList

        /// <summary>
        /// Returns DesignerActionList
        /// </summary>
        protected override DesignerActionList[] GetDesignerActionList()
        {
            // A new action list is built on every call rather than cached.
            Meter meter = Control as Meter;
            MeterDesignerActionList<Meter, MeterDesigner> actionList =
                new MeterDesignerActionList<Meter, MeterDesigner>(meter, this);
            return new DesignerActionList[] { actionList };
        }
        #endregion DesignerActionList
	}
}
